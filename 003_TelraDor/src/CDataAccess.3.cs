using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;

namespace TelraDor
{
	/// <summary>
	/// The opening and closing of the program's data: an SQLite database file, or the XML store
	/// when the path names an XML file.
	/// </summary>
	public sealed partial class CDataAccess
	{
		private string dataPath;
		private DbConnection databaseConnection;
		private CSimpleXmlElement rootElement;
		private CTemplateManager templateManager;

		private CSliQInvoicingOptions invoicingOptions;
		private CCompanyData companyData;
		private CVATRates vatRates;
		private CAppConfiguration appConfiguration;
		private CManagement managementData;
		private CControlData controlData;
		private CPaymentTerms paymentTerms;
		private CCustomerDataList customerDataList;
		private CCustomerDataList supplierDataList;
		private CCustomerMessageList customerMessageList;
		private CCustomerMessageList supplierMessageList;
		private CInvoiceDataList invoiceDataList;
		private CInvoiceDataList quoteDataList;
		private CInvoiceDataList orderDataList;
		private bool itemsAndPaymentsLoaded;

		/// <summary>
		/// Opens the data at the path. A database gets the program's tables that it lacks, and
		/// its invoices, quotes and orders are loaded with their items and payments.
		/// </summary>
		public CDataAccess(string DataPath)
		{
			dataPath = DataPath;
			rootElement = new CSimpleXmlElement("Data");
			if (string.Equals(Path.GetExtension(DataPath), ".xml", StringComparison.OrdinalIgnoreCase))
			{
				if (File.Exists(DataPath))
					rootElement = CSimpleXmlElement.LoadXml(File.ReadAllText(DataPath)) ?? rootElement;
				invoiceDataList = quoteDataList = orderDataList = new CInvoiceDataList(new List<CInvoiceData>());
				return;
			}

			databaseConnection = new SqliteConnection("Data Source=" + DataPath + ";Version=3");
			databaseConnection.Open();
			using (DbCommand Command = databaseConnection.CreateCommand())
			using (StreamReader Schema = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("TelraDor.Schema.sql")))
			{
				Command.CommandText = Schema.ReadToEnd();
				Command.ExecuteNonQuery();
			}

			invoiceDataList = LoadInvoices(CInvoiceData.FILE_NAME);
			quoteDataList = LoadInvoices(CInvoiceData.QUOTE_FILE_NAME);
			orderDataList = LoadInvoices(CInvoiceData.ORDER_FILE_NAME);
			AttachPaymentsAndItems();
			itemsAndPaymentsLoaded = true;
		}

		private CInvoiceDataList LoadInvoices(string Table)
		{
			List<CInvoiceData> Invoices = new TableData<CInvoiceData>(databaseConnection, Table, "").GetItems();
			foreach (CInvoiceData Invoice in Invoices)
				Invoice.DataAccess = this;
			return new CInvoiceDataList(Invoices);
		}

		public bool UsingADO
		{
			get { return databaseConnection != null; }
		}

		/// <summary>
		/// The root element of the XML store; empty for a database.
		/// </summary>
		public CSimpleXmlElement RootElement
		{
			get { return rootElement; }
		}

		public CInvoiceDataList InvoiceDataList
		{
			get { return invoiceDataList; }
		}

		public CInvoiceDataList QuoteDataList
		{
			get { return quoteDataList; }
		}

		public CInvoiceDataList OrderDataList
		{
			get { return orderDataList; }
		}

		/// <summary>
		/// The templates of the "Templates" folder beside the data file.
		/// </summary>
		public CTemplateManager TemplateManager
		{
			get
			{
				if (templateManager == null)
					templateManager = new CTemplateManager(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataPath)), "Templates"));
				return templateManager;
			}
		}

		public PriceBands PriceBands
		{
			get { return new PriceBands(GetPriceBands()); }
		}

		public void Save(LogosData Data)
		{
			TableData<LogosData> Table = new TableData<LogosData>(databaseConnection, LogosData.FILE_NAME, "");
			Table.SaveItem(Data);
		}

		/// <summary>
		/// Trims each line of a multi-line text and drops the empty lines.
		/// </summary>
		public static void TrimMultiLineString(ref string Text)
		{
			List<string> Lines = new List<string>();
			foreach (string Line in (Text ?? "").Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
			{
				if (Line.Trim() != "")
					Lines.Add(Line.Trim());
			}
			Text = string.Join("\r\n", Lines.ToArray());
		}

		public void Dispose()
		{
			if (databaseConnection != null)
			{
				databaseConnection.Dispose();
				databaseConnection = null;
			}
		}
	}
}
