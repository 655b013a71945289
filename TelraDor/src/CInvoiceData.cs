using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using PelviMexDatabaseUtilities;

namespace TelraDor
{
	/// <summary>
	/// An invoice, quote, purchase order or recurring transaction, with its items and payments.
	/// The customer is stored by its unique ID.
	/// </summary>
	public sealed class CInvoiceData : StoredData
	{
		public enum T_KIND
		{
			INVOICE,
			QUOTE,
			PURCHASE_ORDER,
			RECURRING
		}

		public static readonly string FILE_NAME = "Invoices";
		public static readonly string QUOTE_FILE_NAME = "Quotes";
		public static readonly string ORDER_FILE_NAME = "Orders";
		public static readonly string RECURRING_FILE_NAME = "RecurringTransactions";

		private string m_CustomerUniqueID = "";
		private CCustomerData m_CustomerData;
		private CDataAccess m_DataAccess;
		private ArrayList m_Items = new ArrayList();
		private ArrayList m_Payments = new ArrayList();

		public CInvoiceData()
		{
			UniqueID = Guid.NewGuid().ToString();
			InvoiceID = "";
			Notes = "";
			QuoteTerm = "";
			Date = DateTime.Today;
			DueDate = DateTime.Today;
		}

		public T_KIND Kind { get; set; }

		public bool IsQuote
		{
			get { return Kind == T_KIND.QUOTE; }
		}

		public bool IsOrder
		{
			get { return Kind == T_KIND.PURCHASE_ORDER; }
		}

		public bool IsRecurring
		{
			get { return Kind == T_KIND.RECURRING; }
		}

		public string UniqueID { get; set; }

		public string InvoiceID { get; set; }

		public DateTime Date { get; set; }

		public DateTime DueDate { get; set; }

		public string Notes { get; set; }

		public string QuoteTerm { get; set; }

		public int TermType { get; set; }

		public int PaymentTerm { get; set; }

		public CDataAccess DataAccess
		{
			set { m_DataAccess = value; }
		}

		/// <summary>
		/// The contact that was set; for an invoice read from its table, the contact of the data's
		/// cached list with the stored unique ID: a supplier for a purchase order, else a customer.
		/// </summary>
		public CCustomerData CustomerData
		{
			get
			{
				if (m_CustomerData != null || m_DataAccess == null)
					return m_CustomerData;
				return m_DataAccess.ContactsList(IsOrder ? CCustomerData.T_TYPE.Suppliers : CCustomerData.T_TYPE.Customers).ContactWithUniqueID(m_CustomerUniqueID);
			}
			set
			{
				m_CustomerData = value;
				m_CustomerUniqueID = value == null ? "" : value.UniqueID;
			}
		}

		public ArrayList Items
		{
			get { return m_Items; }
		}

		public ArrayList Payments
		{
			get { return m_Payments; }
		}

		public override bool GetFromRow(DataRow Row)
		{
			UniqueID = DataGetterSetters.GetString("UniqueID", Row);
			Kind = (T_KIND)DataGetterSetters.GetInt32("Kind", Row);
			m_CustomerUniqueID = DataGetterSetters.GetString("CustomerUniqueID", Row);
			m_CustomerData = null;
			InvoiceID = DataGetterSetters.GetString("InvoiceID", Row);
			Date = DataGetterSetters.GetDateTime("Date", Row);
			DueDate = DataGetterSetters.GetDateTime("DueDate", Row);
			Notes = DataGetterSetters.GetString("Notes", Row);
			QuoteTerm = DataGetterSetters.GetString("QuoteTerm", Row);
			TermType = DataGetterSetters.GetInt32("TermType", Row);
			PaymentTerm = DataGetterSetters.GetInt32("PaymentTerm", Row);
			return true;
		}

		public override bool AddToRow(DataRow Row)
		{
			Row["UniqueID"] = UniqueID;
			Row["Kind"] = (int)Kind;
			Row["CustomerUniqueID"] = m_CustomerUniqueID;
			Row["InvoiceID"] = InvoiceID;
			Row["Date"] = Date;
			Row["DueDate"] = DueDate;
			Row["Notes"] = Notes;
			Row["QuoteTerm"] = QuoteTerm;
			Row["TermType"] = TermType;
			Row["PaymentTerm"] = PaymentTerm;
			return true;
		}
	}

	/// <summary>
	/// The invoices (or quotes, or orders) of one table.
	/// </summary>
	public sealed class CInvoiceDataList
	{
		private List<CInvoiceData> m_Invoices;

		public CInvoiceDataList(List<CInvoiceData> Invoices)
		{
			m_Invoices = Invoices;
		}

		public List<CInvoiceData> Invoices
		{
			get { return m_Invoices; }
		}

		public CInvoiceData InvoiceWithUniqueID(string UniqueID)
		{
			return m_Invoices.Find(delegate (CInvoiceData I) { return I.UniqueID == UniqueID; });
		}
	}

	/// <summary>
	/// A row that belongs to an invoice, quote or order: its parent is the invoice's unique ID.
	/// </summary>
	public abstract class CInvoiceChildData : StoredData
	{
		// The column that holds the parent invoice's unique ID.
		protected const string PARENT_COLUMN = "parentuniqueid";

		public string UniqueParentID { get; set; }

		public override bool GetFromRow(DataRow Row)
		{
			UniqueParentID = DataGetterSetters.GetString(PARENT_COLUMN, Row);
			return true;
		}

		public override bool AddToRow(DataRow Row)
		{
			Row[PARENT_COLUMN] = UniqueParentID;
			return true;
		}
	}

	/// <summary>
	/// A line of an invoice, quote or order.
	/// </summary>
	public sealed class CInvoiceItem : CInvoiceChildData
	{
		public static readonly string FILE_NAME = "InvoiceItems";
		public static readonly string ID = PARENT_COLUMN;

		private CDataAccess m_DataAccess;

		public CDataAccess DataAccess
		{
			set { m_DataAccess = value; }
		}
	}

	/// <summary>
	/// A payment against an invoice.
	/// </summary>
	public sealed class CPayment : CInvoiceChildData
	{
		public static readonly string FILE_NAME = "Payments";
		public static readonly string ID = PARENT_COLUMN;
	}
}
