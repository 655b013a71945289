/*
 * Stores and loads the program's business records, such as invoices, quotes, orders, recurring
 * transactions, customers, suppliers, messages, invoice lines, payments, price bands, logos,
 * report and list definitions, and settings. Each call opens a new TableData<T> on the shared
 * databaseConnection, naming the table through the record type's FILE_NAME constant. Some records
 * have more than one table, such as quotes, orders and recurring transactions, or customers and
 * suppliers, and the record's own flags decide which table a method uses. Settings and lists are
 * properties that load once into private fields while those fields are null. When UsingADO is true
 * they read from tables; otherwise several read XML elements under RootElement. Invoice lines and
 * payments point to their parent through a parent unique ID, which AttachPaymentsAndItems uses to
 * join them onto the loaded invoice, quote and order lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;
using Localization;



namespace TelraDor
{
	public sealed partial class CDataAccess : IDisposable
	{
		#region Public Method


		public void SaveItemAsFirstEntry(CSliQInvoicingOptions Data)
		{
			// Writes the options as the first row of their table, which is the row the
			// SliQInvoicingOptions property reads back.
			TableData<CSliQInvoicingOptions> Table = new TableData<CSliQInvoicingOptions>(databaseConnection, CSliQInvoicingOptions.FILE_NAME, "");
			Table.SaveItemAsFirstEntry(Data);
		}


		public Image Logo()
		{
			TableData<LogosData> Table = new TableData<LogosData>(databaseConnection, LogosData.FILE_NAME, "");
			// The first row holds the logo; any later rows are ignored.
			List<LogosData> Logos = Table.GetItems();

			// A null result or an empty table both mean no logo, so callers must handle a null
			// Image.
			if (Logos == null || Logos.Count == 0)
				return null;			

			return Logos[0].TheImage;
		}


		public bool SaveLogo(string FileName)
		{
			// Any exception, whether from building LogosData from the file or from saving it, is
			// turned into a false result instead of being passed up.
			try
			{
				LogosData Logo = new LogosData(FileName);

				// Every saved logo gets this same fixed name.
				Logo.Name = "SliQInvoices";
				Save(Logo);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}


		public bool DeleteLogo()
		{
			try
			{
				TableData<LogosData> Table = new TableData<LogosData>(databaseConnection, LogosData.FILE_NAME, "");
				// Removes every row in the logo table, so Logo returns null afterwards.
				Table.DeleteAllItems();					
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}


		public void Save(ProductData Data)
		{			
			TableData<ProductData> Table = new TableData<ProductData>(databaseConnection, ProductData.FILE_NAME, "");
			Table.SaveItem(Data);
		}


		public void AddProducts(List<ProductData> Data)
		{
			// Adds the whole list in one AddItems call, unlike the single-row SaveItem used by
			// Save.
			TableData<ProductData> Table = new TableData<ProductData>(databaseConnection, ProductData.FILE_NAME, "");
			Table.AddItems(Data);
		}


		public void Delete(AddressData Data)
		{
			TableData<AddressData> Table = new TableData<AddressData>(databaseConnection, AddressData.FILE_NAME, "");
			Table.DeleteItem(Data);
		}


		public void Delete(ProductData Data)
		{
			TableData<ProductData> Table = new TableData<ProductData>(databaseConnection, ProductData.FILE_NAME, "");
			Table.DeleteItem(Data);
		}


		public void Delete(List<ProductData> Data)
		{
			TableData<ProductData> Table = new TableData<ProductData>(databaseConnection, ProductData.FILE_NAME, "");
			// Deletes one row at a time through a single table object; an empty list deletes
			// nothing.
			foreach (ProductData PD in Data)
			{
				Table.DeleteItem(PD);
			}
		}


		public void Reload(CPayment Data)
		{			
			TableData<CPayment> Table = new TableData<CPayment>(databaseConnection, CPayment.FILE_NAME, "");
			// GetItem is given the caller's object and the method returns nothing, so any reload
			// takes effect on Data itself.
			Table.GetItem(Data);
		}


		public void Delete(CPayment Data)
		{			
			TableData<CPayment> Table = new TableData<CPayment>(databaseConnection, CPayment.FILE_NAME, "");
			Table.DeleteItem(Data);
		}


		public void Save(CInvoiceItem Data)
		{			
			TableData<CInvoiceItem> Table = new TableData<CInvoiceItem>(databaseConnection, CInvoiceItem.FILE_NAME, "");
			Table.SaveItem(Data);
		}


		public void AddData(List<CInvoiceItem> Data)
		{			
			TableData<CInvoiceItem> Table = new TableData<CInvoiceItem>(databaseConnection, CInvoiceItem.FILE_NAME, "");
			Table.AddItems(Data);
		}


		public void DeleteItemsForParentID(string ParentID)
		{
			TableData<CInvoiceItem> Table = new TableData<CInvoiceItem>(databaseConnection, CInvoiceItem.FILE_NAME, "");
			// Deletes every invoice line whose parentuniqueid matches. A null ID becomes an empty
			// string, and each single quote is doubled so it stays inside the quoted literal; for
			// example, A'B becomes where parentuniqueid = 'A''B'.
			Table.DeleteItems(" where parentuniqueid = '" + (ParentID ?? "").Replace("'", "''") + "' ");
		}


		public void ReplaceItemsForParentID(string ParentID, List<CInvoiceItem> NewItems)
		{
			TableData<CInvoiceItem> Table = new TableData<CInvoiceItem>(databaseConnection, CInvoiceItem.FILE_NAME, "");
			// Passes the new lines together with the same escaped parent filter, so Replace can
			// act on just that parent's rows.
			Table.Replace(NewItems, " where parentuniqueid = '" + (ParentID ?? "").Replace("'", "''") + "' ");
		}


		public void Save(CCustomerData Data)
		{
			// Any DataType other than Customers, suppliers included, is written to the supplier
			// table.
			if (Data.DataType == CCustomerData.T_TYPE.Customers)
			{
				TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.FILE_NAME, "");
				Table.SaveItem(Data);
			}
			else
			{
				TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.SUPPLIER_FILE_NAME, "");
				Table.SaveItem(Data);
			}
		}


		public void DeleteAllCustomers()
		{
			TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.FILE_NAME, "");
			Table.DeleteAllItems();
		}


		public void DeleteAllSuppliers()
		{
			TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.SUPPLIER_FILE_NAME, "");
			Table.DeleteAllItems();
		}


		public void AddCustomers(List<CCustomerData> Data)
		{
			// An empty list writes nothing. Otherwise the first element's DataType picks the table
			// for the whole list, so a list that mixes customers and suppliers lands in one table.
			if (Data.Count > 0)
			{
				if (Data[0].DataType == CCustomerData.T_TYPE.Customers)
				{
					TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.FILE_NAME, "");
					Table.AddItems(Data);
				}
				else
				{
					TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.SUPPLIER_FILE_NAME, "");
					Table.AddItems(Data);
				}
			}
		}


		public void SaveCustomerMessage(CCustomerMessage Data)
		{			
			TableData<CCustomerMessage> Table = new TableData<CCustomerMessage>(databaseConnection, CCustomerMessage.FILE_NAME, "");
			Table.SaveItem(Data);
		}

		
		public void AddCustomerMessages(List<CCustomerMessage> Data)
		{			
			TableData<CCustomerMessage> Table = new TableData<CCustomerMessage>(databaseConnection, CCustomerMessage.FILE_NAME, "");
			Table.AddItems(Data);
		}


		/// <summary>
		/// Supplier messages share the CCustomerMessage type and differ only in using the
		/// SUPPLIER_FILE_NAME table.
		/// </summary>
		public void SaveSupplierMessage(CCustomerMessage Data)
		{			
			TableData<CCustomerMessage> Table = new TableData<CCustomerMessage>(databaseConnection, CCustomerMessage.SUPPLIER_FILE_NAME, "");
			Table.SaveItem(Data);
		}

		
		public void AddSupplierMessages(List<CCustomerMessage> Data)
		{			
			TableData<CCustomerMessage> Table = new TableData<CCustomerMessage>(databaseConnection, CCustomerMessage.SUPPLIER_FILE_NAME, "");
			Table.AddItems(Data);
		}


		public List<PriceBand> GetPriceBands()
		{
			// Unlike most tables here, price band tables are opened with PriceBand.ID as the third
			// constructor argument rather than an empty string.
			TableData<PriceBand> Table = new TableData<PriceBand>(databaseConnection, PriceBand.FILE_NAME, PriceBand.ID);			
			return Table.GetItems();			
		}


		public void DeletePriceBand(PriceBand PB)
		{
			TableData<PriceBand> Table = new TableData<PriceBand>(databaseConnection, PriceBand.FILE_NAME, PriceBand.ID);			
			Table.DeleteItem(PB);			
		}


		public void SavePriceBand(PriceBand PB)
		{
			TableData<PriceBand> Table = new TableData<PriceBand>(databaseConnection, PriceBand.FILE_NAME, PriceBand.ID);			
			Table.SaveItem(PB);			
		}


		public void SaveRecurringTransaction(CInvoiceData Data)
		{			
			TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.RECURRING_FILE_NAME, "");
			Table.SaveItem(Data);		
		}


		public void DeleteRecurringTransaction(CInvoiceData Data)
		{			
			TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.RECURRING_FILE_NAME, "");
			Table.DeleteItem(Data);		
		}


		public void AddRecurringTransactions(List<CInvoiceData> Data)
		{			
			TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.RECURRING_FILE_NAME, "");
			Table.AddItems(Data);		
		}


		public bool RecurringInvoiceForCustomer(CCustomerData Customer)
		{
			// Loads every recurring transaction from the table on each call and reports whether
			// any of them has this customer.
			return (GetInvoiceWithCustomer(GetRecurringTransactions(), Customer) != null);
		}



		public static CInvoiceData GetInvoiceWithCustomer(List<CInvoiceData> Invoices, CCustomerData Customer)
		{
			// Uses the == operator on CCustomerData, so matching follows however that type defines
			// equality. The first match in list order is returned, or null when none match.
			foreach	(CInvoiceData I in Invoices)
			{
				if (I.CustomerData == Customer)
				{
					return I;
				}
			}

			return null;
		}




		public List<CInvoiceData> GetRecurringTransactions()
		{			
			TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.RECURRING_FILE_NAME, "");
			List<CInvoiceData> Items = Table.GetItems();

			if (Items != null)
			{
				// Each loaded record gets a reference back to this object so it can make its own
				// data calls.
				foreach (CInvoiceData ID in Items)
				{
					ID.DataAccess = this;
				}
			}

			return Items;
		}


		public void SaveInvoice(CInvoiceData Data)
		{
			// Quote is checked first, then order, then recurring, so a record flagged as more than
			// one goes to the first table that matches; anything else goes to the main invoice
			// table.
			if (Data.IsQuote)
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.QUOTE_FILE_NAME, "");
				Table.SaveItem(Data);
			}
			else if (Data.IsOrder)
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.ORDER_FILE_NAME, "");
				Table.SaveItem(Data);
			}
			else if (Data.IsRecurring)
			{
				SaveRecurringTransaction(Data);
			}
			else
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.FILE_NAME, "");
				Table.SaveItem(Data);
			}
		}

		public void AddInvoices(List<CInvoiceData> Data)
		{			
			// Always writes to the main invoice table whatever flags the records carry.
			TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.FILE_NAME, "");
			Table.AddItems(Data);
		}



		public void AddQuotes(List<CInvoiceData> Data)
		{			
			TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.QUOTE_FILE_NAME, "");
			Table.AddItems(Data);
		}



		/// <summary>
		/// Saves the data specified
		/// </summary>
		/// <param name="Data"></param>
		public void Save(CInvoiceData Data)
		{
			// Routes by Kind, while SaveInvoice routes by IsQuote and IsOrder; recurring records
			// and plain invoices are handled the same way in both.
			if (Data.Kind == CInvoiceData.T_KIND.QUOTE)
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.QUOTE_FILE_NAME, "");
				Table.SaveItem(Data);
			}
			else if (Data.Kind == CInvoiceData.T_KIND.PURCHASE_ORDER)
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.ORDER_FILE_NAME, "");
				Table.SaveItem(Data);
			}
			else if (Data.IsRecurring)
			{
				SaveRecurringTransaction(Data);
			}
			else
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.FILE_NAME, "");
				Table.SaveItem(Data);
			}
		}


		public void Reload(CInvoiceItem Data)
		{			
			TableData<CInvoiceItem> Table = new TableData<CInvoiceItem>(databaseConnection, CInvoiceItem.FILE_NAME, "");
			Table.GetItem(Data);
		}


		public void ReloadInvoice(CInvoiceData Data)
		{			
			// Reads only from the main invoice table, whatever the record's kind.
			TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.FILE_NAME, "");
			Table.GetItem(Data);
		}


		/// <summary>
		/// Delete the data specified
		/// </summary>
		/// <param name="Data"></param>
		public void Delete(CInvoiceItem Data)
		{			
			TableData<CInvoiceItem> Table = new TableData<CInvoiceItem>(databaseConnection, CInvoiceItem.FILE_NAME, "");
			Table.DeleteItem(Data);
		}


		/// <summary>
		/// Delete the data specified
		/// </summary>
		/// <param name="Data"></param>
		public void DeleteCustomerMessage(CCustomerMessage Data)
		{			
			TableData<CCustomerMessage> Table = new TableData<CCustomerMessage>(databaseConnection, CCustomerMessage.FILE_NAME, "");
			Table.DeleteItem(Data);
		}


		public void DeleteSupplierMessage(CCustomerMessage Data)
		{			
			TableData<CCustomerMessage> Table = new TableData<CCustomerMessage>(databaseConnection, CCustomerMessage.SUPPLIER_FILE_NAME, "");
			Table.DeleteItem(Data);
		}


		/// <summary>
		/// Delete the data specified
		/// </summary>
		/// <param name="Data"></param>
		public void Delete(CInvoiceData Data)
		{
			// Uses the same order of checks as SaveInvoice, so a record is deleted from the table
			// it would have been saved to.
			if (Data.IsQuote)
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.QUOTE_FILE_NAME, "");
				Table.DeleteItem(Data);
			}
			else if (Data.IsOrder)
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.ORDER_FILE_NAME, "");
				Table.DeleteItem(Data);
			}
			else if (Data.IsRecurring)
			{
				DeleteRecurringTransaction(Data);
			}
			else
			{
				TableData<CInvoiceData> Table = new TableData<CInvoiceData>(databaseConnection, CInvoiceData.FILE_NAME, "");
				Table.DeleteItem(Data);
			}			
		}


		/// <summary>
		/// Delete the data specified
		/// </summary>
		/// <param name="Data"></param>
		public void Delete(CCustomerData Data)
		{
			// As in Save, any type other than Customers is removed from the supplier table.
			if (Data.DataType == CCustomerData.T_TYPE.Customers)
			{
				TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.FILE_NAME, "");
				Table.DeleteItem(Data);
			}
			else
			{
				TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.SUPPLIER_FILE_NAME, "");
				Table.DeleteItem(Data);
			}
		}


		/// <summary>
		/// Saves the company data
		/// </summary>
		public void Save(CCompanyData Data)
		{			
			TableData<CCompanyData> Table = new TableData<CCompanyData>(databaseConnection, CCompanyData.FILE_NAME, "");
			Table.SaveItem(Data);		
		}


		public void SaveItemAsFirstEntry(CCompanyData Data)
		{
			TableData<CCompanyData> Table = new TableData<CCompanyData>(databaseConnection, CCompanyData.FILE_NAME, "");
			Table.SaveItemAsFirstEntry(Data);		
		}

				
		public void SaveItemAsFirstEntry(CControlData Data)
		{
			TableData<CControlData> Table = new TableData<CControlData>(databaseConnection, CControlData.FILE_NAME, "");
			Table.SaveItemAsFirstEntry(Data);		
		}

				
		/// <summary>
		/// The caller chooses the table, so templates for different purposes can live in separate
		/// tables that share this record type.
		/// </summary>
		public void SaveItemAsFirstEntry(CPelviMexEmailTemplate Data, String TableName)
		{
			TableData<CPelviMexEmailTemplate> Table = new TableData<CPelviMexEmailTemplate>(databaseConnection, TableName, "");
			Table.SaveItemAsFirstEntry(Data);		
		}

		public void GetFirstEntry(CPelviMexEmailTemplate Data, String TableName)
		{
			TableData<CPelviMexEmailTemplate> Table = new TableData<CPelviMexEmailTemplate>(databaseConnection, TableName, "");
			// GetFirstItem fills the caller's template object; nothing is returned.
			Table.GetFirstItem(Data);		
		}

			
		/// <summary>
		/// Saves the control data
		/// </summary>
		public void Save(CControlData Data)
		{		
			TableData<CControlData> Table = new TableData<CControlData>(databaseConnection, CControlData.FILE_NAME, "");
			Table.SaveItem(Data);		
		}
		#endregion


		#region Properties
		
		/// <summary>
		/// Gets the invoicing options
		/// </summary>
		public CSliQInvoicingOptions SliQInvoicingOptions
		{
			get
			{
				// Loaded once; later calls return the cached object even if the options were saved
				// again in between.
				if (invoicingOptions == null)
				{
					// This default stays in place when UsingADO is false or the table has no rows.
					invoicingOptions = new CSliQInvoicingOptions();

					if (UsingADO)
					{
						TableData<CSliQInvoicingOptions> Table = new TableData<CSliQInvoicingOptions>(databaseConnection, CSliQInvoicingOptions.FILE_NAME, "");
						List<CSliQInvoicingOptions> InvoicingOptions = Table.GetItems();

						if (InvoicingOptions.Count >= 1)
						{
							invoicingOptions = InvoicingOptions[0];
						}
					}					
				}

				return invoicingOptions;
			}
		}


		
		public List<DatabaseReportDefinition> DatabaseReports
		{
			get
			{			
				TableData<DatabaseReportDefinition> Table = new TableData<DatabaseReportDefinition>(databaseConnection, DatabaseReportDefinition.FILE_NAME, "");
				// Reads the table again on every access; this property is not cached.
				return Table.GetItems();
			}
		}

		
		public void SaveReport(DatabaseReportDefinition Report)
		{
			TableData<DatabaseReportDefinition> Table = new TableData<DatabaseReportDefinition>(databaseConnection, DatabaseReportDefinition.FILE_NAME, "");
			Table.SaveItem(Report);
		}

		
		
		public List<DatabaseListDefinition> DatabaseLists
		{
			get
			{			
				TableData<DatabaseListDefinition> Table = new TableData<DatabaseListDefinition>(databaseConnection, DatabaseListDefinition.FILE_NAME, "");
				// Reads the table on every access, like DatabaseReports.
				return Table.GetItems();
			}
		}

		
		public void SaveList(DatabaseListDefinition TheList)
		{
			TableData<DatabaseListDefinition> Table = new TableData<DatabaseListDefinition>(databaseConnection, DatabaseListDefinition.FILE_NAME, "");
			Table.SaveItem(TheList);
		}

		

		public void DeleteReport(DatabaseReportDefinition Report)
		{
			TableData<DatabaseReportDefinition> Table = new TableData<DatabaseReportDefinition>(databaseConnection, DatabaseReportDefinition.FILE_NAME, "");
			Table.DeleteItem(Report);
		}

		/// <summary>
		/// Gets the company data details
		/// </summary>
		public CCompanyData CompanyData
		{
			get
			{
				// The first access builds defaults and turns ShowTaxRateColumn on before trying
				// any stored data.
				if (companyData == null)
				{
					companyData = new CCompanyData();
					companyData.Default();			
					companyData.ShowTaxRateColumn = true;
					
					if (UsingADO)
					{
						// With a database, the first stored row replaces the defaulted object
						// entirely and the rounding mode is left as it was.
						TableData<CCompanyData> Table = new TableData<CCompanyData>(databaseConnection, CCompanyData.FILE_NAME, "");
						List<CCompanyData> Company = Table.GetItems();

						if (Company.Count >= 1)
						{
							companyData = Company[0];
						}
					}
					else
					{
						// Without a database, stored values load into the defaulted object, and
						// its RoundUp value sets NumericConversions between rounding up and
						// rounding to even.
						CSimpleXmlElement Element = RootElement.GetSimpleXmlElement(CCompanyData.FILE_NAME);

						if (Element != null)
						{
							companyData.LoadFromData(Element);
							if (companyData.RoundUp)
								NumericConversions.SetRoundUp();
							else
								NumericConversions.SetRoundEven();
						}
						else
						{
							// With no stored company element the defaults are kept, with rounding
							// up chosen explicitly.
							companyData.ShowTaxRateColumn = true;
							companyData.RoundUp = true;
							NumericConversions.SetRoundUp();
						}
					}
				}

				return companyData;
			}
			set
			{
				// Setting replaces the cached object directly; nothing is written to storage.
				companyData = value;
			}
		}



		/// <summary>
		/// Gets the VAT rates
		/// </summary>
		public CVATRates VATRates
		{
			get
			{
				if (vatRates == null)
				{
					vatRates = new CVATRates();
					if (UsingADO)
					{
						// Reading ControlData here may itself load control data from its table,
						// because DefaultRateIndex is needed to mark the default rate.
						CControlData TheControlData = ControlData;
						TableData<CVATRate> Table = new TableData<CVATRate>(databaseConnection, CVATRate.FILE_NAME, "");
						vatRates.LoadFromData(Table.GetItems(), TheControlData.DefaultRateIndex);
					}
					else
					{
						CSimpleXmlElement Element = RootElement.GetSimpleXmlElement(CVATRates.FILE_NAME);
						if (Element != null)
							vatRates.LoadFromData(Element);
					}
				}


				return vatRates;
			}
		}

		public CAppConfiguration AppConfiguration
		{
			get
			{
				if (appConfiguration == null)
				{
					appConfiguration = new CAppConfiguration();
					// Always read from the XML root, even in database mode. A missing element
					// leaves a default configuration.
					CSimpleXmlElement Element = RootElement.GetSimpleXmlElement(DatabaseData.FILE_NAME);
					if (Element != null)
						appConfiguration.LoadFromData(Element);
				}

				return appConfiguration;
			}
		}


		public CManagement ManagementData
		{
			get
			{
                if (managementData == null)
                {
                    // Always read from its table with no UsingADO check. The first row is used, or
                    // a new CManagement when the table is null or empty.
                    TableData<CManagement> Table = new TableData<CManagement>(databaseConnection, CManagement.FILE_NAME, "");
                    List<CManagement> Managements = Table.GetItems();
                    if (Managements != null && Managements.Count > 0)
                        managementData = Managements[0];

                    if (managementData == null)
                        managementData = new CManagement();
                }

				return managementData;
			}
		}


		/// <summary>
		/// Gets the control data
		/// </summary>
		public CControlData ControlData
		{
			get
			{
				if (controlData == null)
				{
					controlData = new CControlData();										
					// Read from the table whatever UsingADO says. A null or empty result keeps the
					// new CControlData made just above.
					TableData<CControlData> Table = new TableData<CControlData>(databaseConnection, CControlData.FILE_NAME, "");
					List<CControlData> Controls = Table.GetItems();

					if (Controls != null && Controls.Count > 0)
						controlData = Controls[0];										
				}

				return controlData;
			}
		}


		/// <summary>
		/// Gets the default payment term
		/// </summary>
		public CPaymentTerm DefaultPaymentTerm
		{
			get
			{
				CPaymentTerms ThePaymentTerms = PaymentTerms;
				// With no terms at all, a new blank term is returned and nothing is cached.
				if (ThePaymentTerms.Count == 0)
					return new CPaymentTerm();

				int DefaultTermIndex = SliQInvoicingOptions.DefaultPaymentTermIndex;

				// The stored default index counts from 1. For example, with 3 terms, index 2 picks
				// ThePaymentTerms[1], while 0 or 4 falls back to the first term.
				if (DefaultTermIndex < 1 || DefaultTermIndex > ThePaymentTerms.Count)
					return (ThePaymentTerms[0] as CPaymentTerm).Copy();

				// The result of Copy is returned, not the list entry itself.
				return (ThePaymentTerms[DefaultTermIndex - 1] as CPaymentTerm).Copy();				
			}
		}


		/// <summary>
		/// Gets the payment terms
		/// </summary>
		public CPaymentTerms PaymentTerms
		{
			get
			{
				if (paymentTerms == null)
				{
					paymentTerms = new CPaymentTerms();
					if (UsingADO)
					{
						TableData<CPaymentTerm> Table = new TableData<CPaymentTerm>(databaseConnection, CPaymentTerm.FILE_NAME, "");
						paymentTerms.LoadFromData(Table.GetItems());						
					}
					else
					{
						CSimpleXmlElement Element = RootElement.GetSimpleXmlElement(CPaymentTerms.FILE_NAME);

						if (Element != null)
						{
							paymentTerms.LoadFromData(Element);
						}
					}
				}

				return paymentTerms;
			}
		}

		/// <summary>
		/// Gets the customer list from the appropriate list
		/// </summary>
		/// <param name="DataType"></param>
		/// <returns></returns>
		public CCustomerDataList ContactsList(CCustomerData.T_TYPE DataType)
		{
			// Any type other than Customers returns the supplier list.
			if (DataType == CCustomerData.T_TYPE.Customers)
				return CustomerDataList;
			else
				return SupplierDataList;
		}


		/// <summary>
		/// Gets the customers list from the database, or
		/// from the XML data when no database is used
		/// </summary>
		public CCustomerDataList CustomerDataList
		{
			get
			{
				if (customerDataList == null)
				{
					customerDataList = new CCustomerDataList(CCustomerData.T_TYPE.Customers);
					if (UsingADO)
					{
						TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.FILE_NAME, "");
						// In database mode the customer table fills the list; otherwise the
						// matching XML element does, if it exists.
						customerDataList.LoadFromData(Table.GetItems());
					}
					else
					{
						CSimpleXmlElement Element = RootElement.GetSimpleXmlElement(CCustomerData.FILE_NAME);

						if (Element != null)
						{
							customerDataList.LoadFromData(Element, false);
						}
					}
				}

				return customerDataList;
			}
		}


		/// <summary>
		/// Gets the suppliers list
		/// </summary>
		public CCustomerDataList SupplierDataList
		{
			get
			{
				if (supplierDataList == null)
				{
					supplierDataList = new CCustomerDataList(CCustomerData.T_TYPE.Suppliers);
					// Suppliers are always read from their table, with no XML branch.
					TableData<CCustomerData> Table = new TableData<CCustomerData>(databaseConnection, CCustomerData.SUPPLIER_FILE_NAME, "");
					supplierDataList.LoadFromData(Table.GetItems());
				}

				return supplierDataList;
			}
		}


		/// <summary>
		/// Gets the customer messages list, adding a basic
		/// message when there are none
		/// </summary>
		public CCustomerMessageList CustomerMessageList
		{
			get
			{
				if (customerMessageList == null)
				{
					customerMessageList = new CCustomerMessageList();
					if (UsingADO)
					{
						TableData<CCustomerMessage> Table = new TableData<CCustomerMessage>(databaseConnection, CCustomerMessage.FILE_NAME, "");
						customerMessageList.LoadFromData(Table.GetItems());						
					}
					else
					{
						CSimpleXmlElement Element = RootElement.GetSimpleXmlElement(CCustomerMessageList.FILE_NAME);

						if (Element != null)
						{
							customerMessageList.LoadFromData(Element);
						}
					}

					// After loading, an empty list gets one basic message. It is written to the
					// table only in database mode but is added to the in-memory list in both
					// modes.
					if (customerMessageList.NumberOfMessages == 0)
					{
						CCustomerMessage NewMessage = new CCustomerMessage();
						NewMessage.Message = DefaultEmailTexts.BASIC_CUSTOMER_MESSAGE;

						if (UsingADO)
							SaveCustomerMessage(NewMessage);

						customerMessageList.Add(NewMessage);
					}
				}

				return customerMessageList;
			}
		}


		/// <summary>
		/// Gets the supplier messages list
		/// </summary>
		public CCustomerMessageList SupplierMessageList
		{
			get
			{
				if (supplierMessageList == null)
				{
					supplierMessageList = new CCustomerMessageList();

					// Without a database the supplier message list stays empty.
					if (UsingADO)
					{
						TableData<CCustomerMessage> Table = new TableData<CCustomerMessage>(databaseConnection, CCustomerMessage.SUPPLIER_FILE_NAME, "");
						supplierMessageList.LoadFromData(Table.GetItems());						
					}
				}

				return supplierMessageList;
			}
		}


		public ArrayList LoadItemsForInvoice(CInvoiceData Data)
		{
			// An empty UniqueID returns an empty list without querying, since no stored line can
			// point to that parent.
			if (Data.UniqueID != "")
			{
				TableData<CInvoiceItem> Table = new TableData<CInvoiceItem>(databaseConnection, CInvoiceItem.FILE_NAME, "");
				// Selects the lines whose CInvoiceItem.ID column equals the invoice's unique ID.
				List<CInvoiceItem> Items = Table.GetItems(CInvoiceItem.ID, Data.UniqueID);

				if (Items != null)
				{
					foreach (CInvoiceItem Item in Items)
					{
						// Each line gets a reference back to this object so it can make its own
						// data calls.
						Item.DataAccess = this;
					}
				}
			

				ArrayList List = new ArrayList();				
				// A null result gives an empty ArrayList instead of null.
				if (Items != null)
				{
					List.AddRange(Items);
				}

				return List;
			}
			else
				return new ArrayList();
		}


		public ArrayList LoadPaymentsForInvoice(CInvoiceData Data)
		{
			// As with items, an empty UniqueID returns an empty list without querying.
			if (Data.UniqueID != "")
			{
				TableData<CPayment> Table = new TableData<CPayment>(databaseConnection, CPayment.FILE_NAME, "");
				// Selects the payments whose CPayment.ID column equals the invoice's unique ID.
				List<CPayment> Payments = Table.GetItems(CPayment.ID, Data.UniqueID);

				ArrayList List = new ArrayList();
				List.AddRange(Payments);

				return List;
			}
			else
				return new ArrayList();
		}


		/// <summary>
		/// Load the payments and items from the database and attach them to their parents
		/// </summary>
		void AttachPaymentsAndItems()
		{
			// Load all payments
			TableData<CPayment> Payments = new TableData<CPayment>(databaseConnection, CPayment.FILE_NAME, "");
			// Reads every payment in one query. invoiceDataList, quoteDataList and orderDataList
			// must already be loaded before this runs.
			List<CPayment> TheList = Payments.GetItems();

			if (TheList != null)
			{
				foreach (CPayment TheItem in TheList)
				{
					string ParentID = TheItem.UniqueParentID;
					// Payments are matched only against invoiceDataList; a payment whose parent is
					// not there is dropped.
					CInvoiceData Data = invoiceDataList.InvoiceWithUniqueID(ParentID);

					if (Data != null)
					{
						Data.Payments.Add(TheItem);
					}
				}
			}

			// Load all invoice items
			TableData<CInvoiceItem> Table = new TableData<CInvoiceItem>(databaseConnection, CInvoiceItem.FILE_NAME, "");
			// Reads every invoice line in one query and sends each to its parent.
			List<CInvoiceItem> ItemList = Table.GetItems();

			foreach (CInvoiceItem TheItem in ItemList)
			{
				string ParentID = TheItem.UniqueParentID;
				// Each line gets a reference back to this object whether or not a parent is found.
				TheItem.DataAccess = this;

				// The parent is looked up in invoices, then quotes, then orders, and the first
				// list that has the ID takes the line. A line with no parent in any list is not
				// attached.
				CInvoiceData Data = invoiceDataList.InvoiceWithUniqueID(ParentID);

				if (Data != null)
				{
					Data.Items.Add(TheItem);
				}
				else
				{
					Data = quoteDataList.InvoiceWithUniqueID(ParentID);

					if (Data != null)
					{
						Data.Items.Add(TheItem);
					}
					else
					{
						Data = orderDataList.InvoiceWithUniqueID(ParentID);

						if (Data != null)
						{
							Data.Items.Add(TheItem);
						}
					}
				}
			}
		}

		public bool InvoiceItemsAndPaymentsLoaded
		{
			// Returns the itemsAndPaymentsLoaded field as it stands.
			get { return itemsAndPaymentsLoaded; }
		}


		#endregion
	}
}
