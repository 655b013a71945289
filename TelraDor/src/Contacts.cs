using System;
using System.Collections.Generic;
using System.Data;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;

namespace TelraDor
{
	/// <summary>
	/// The kinds of contact that a message goes to, as a mask.
	/// </summary>
	[Flags]
	public enum EContactTypes
	{
		ECT_GENERAL = 1
	}

	/// <summary>
	/// A message printed on a customer's or supplier's documents, and whether it is the default
	/// one for invoices, quotes or credit notes.
	/// </summary>
	public sealed class CCustomerMessage : StoredData
	{
		public static readonly string FILE_NAME = "CustomerMessages";
		public static readonly string SUPPLIER_FILE_NAME = "SupplierMessages";

		public CCustomerMessage()
		{
			Message = "";
		}

		public int ID
		{
			get { return GetID(); }
		}

		public string Message { get; set; }

		public bool Default { get; set; }

		public bool DefaultQuote { get; set; }

		public bool DefaultCreditNote { get; set; }

		public bool LoadFromData(CSimpleXmlElement Element)
		{
			SetID(Element.GetElementAsInt("ID", -1));
			Message = Element.GetElement("Message", "");
			Default = Element.GetElementAsInt("Default", 0) == 1;
			DefaultQuote = Element.GetElementAsInt("DefaultQuote", 0) == 1;
			DefaultCreditNote = Element.GetElementAsInt("DefaultCreditNote", 0) == 1;
			return true;
		}

		public bool AddToData(CSimpleXmlElement Element)
		{
			Element.AddChildElement("ID", ID.ToString());
			Element.AddChildElement("Message", Message);
			Element.AddChildElement("Default", Default ? "1" : "0");
			Element.AddChildElement("DefaultQuote", DefaultQuote ? "1" : "0");
			Element.AddChildElement("DefaultCreditNote", DefaultCreditNote ? "1" : "0");
			return true;
		}

		public override bool GetFromRow(DataRow Row)
		{
			Message = DataGetterSetters.GetString("Message", Row);
			Default = DataGetterSetters.GetBool("IsDefault", Row);
			DefaultQuote = DataGetterSetters.GetBool("DefaultQuote", Row);
			DefaultCreditNote = DataGetterSetters.GetBool("DefaultCreditNote", Row);
			return true;
		}

		public override bool AddToRow(DataRow Row)
		{
			Row["Message"] = Message;
			Row["IsDefault"] = Default;
			Row["DefaultQuote"] = DefaultQuote;
			Row["DefaultCreditNote"] = DefaultCreditNote;
			return true;
		}
	}

	/// <summary>
	/// The customers or the suppliers.
	/// </summary>
	public sealed class CCustomerDataList
	{
		private CCustomerData.T_TYPE m_DataType;
		private List<CCustomerData> m_Contacts = new List<CCustomerData>();

		public CCustomerDataList(CCustomerData.T_TYPE DataType)
		{
			m_DataType = DataType;
		}

		public List<CCustomerData> Contacts
		{
			get { return m_Contacts; }
		}

		/// <summary>
		/// Takes the stored contacts, which are all of this list's type.
		/// </summary>
		public void LoadFromData(List<CCustomerData> Contacts)
		{
			m_Contacts = Contacts;
			foreach (CCustomerData Contact in m_Contacts)
			{
				Contact.DataType = m_DataType;
			}
		}

		/// <summary>
		/// Reads the contacts of the XML store: one "Customer" child each.
		/// </summary>
		public void LoadFromData(CSimpleXmlElement Element, bool Suppliers)
		{
			m_Contacts = new List<CCustomerData>();
			foreach (CSimpleXmlElement ContactElement in Element.GetSimpleXmlElements("Customer"))
			{
				CCustomerData Contact = new CCustomerData();
				Contact.LoadFromData(ContactElement);
				Contact.DataType = Suppliers ? CCustomerData.T_TYPE.Suppliers : CCustomerData.T_TYPE.Customers;
				m_Contacts.Add(Contact);
			}
		}

		public string UniqueCustomerID()
		{
			return Guid.NewGuid().ToString();
		}

		public CCustomerData ContactWithUniqueID(string UniqueID)
		{
			return m_Contacts.Find(delegate (CCustomerData C) { return C.UniqueID == UniqueID; });
		}
	}

	/// <summary>
	/// A person to contact at a customer or supplier.
	/// </summary>
	public sealed class ContactDetail
	{
		public ContactDetail()
		{
			EmailAddress = FirstName = LastName = MobileNumber = PhoneNumber = Title = "";
		}

		public bool Customer { get; set; }

		public string EmailAddress { get; set; }

		public string FirstName { get; set; }

		public string LastName { get; set; }

		public string MobileNumber { get; set; }

		public string PhoneNumber { get; set; }

		public string Title { get; set; }

		/// <summary>
		/// Title, first name and last name, those that are given, with a space between.
		/// </summary>
		public string ContactName
		{
			get
			{
				List<string> Parts = new List<string>();
				foreach (string Part in new string[] { Title, FirstName, LastName })
				{
					if (Part != "")
						Parts.Add(Part);
				}
				return string.Join(CGlobalVariables.SPACE, Parts.ToArray());
			}
		}
	}

	/// <summary>
	/// The contacts of a customer or supplier. It holds the primary contact, the one that the
	/// customer's own details give.
	/// </summary>
	public sealed class ContactDetailList
	{
		private List<ContactDetail> m_Contacts = new List<ContactDetail>();

		public ContactDetailList(CDataAccess DataAccess, CCustomerData Customer)
		{
			m_Contacts.Add(Customer.PrimaryContact);
		}

		/// <summary>
		/// The first contact for the mask; every contact here is a general one.
		/// </summary>
		public ContactDetail TopContactFor(int Mask)
		{
			return m_Contacts[0];
		}

		public List<string> EmailAddressesFor(int Mask, bool IncludePrimary)
		{
			List<string> Addresses = new List<string>();
			if (IncludePrimary && m_Contacts[0].EmailAddress != "")
				Addresses.Add(m_Contacts[0].EmailAddress);
			return Addresses;
		}
	}

	/// <summary>
	/// A customer's statement up to a date.
	/// </summary>
	public sealed class CCustomerStatement
	{
		public DateTime StatementDate { get; set; }
	}

	/// <summary>
	/// A customer's statement for a range of dates, dated at its end.
	/// </summary>
	public sealed class CCustomerStatementDateRange
	{
		public DateTime StatementDate { get; set; }
	}

	/// <summary>
	/// Whether document numbers follow the default numbering scheme.
	/// </summary>
	public sealed class PrefixData
	{
		public bool UseDefaultScheme { get; set; }
	}

	/// <summary>
	/// The file-name prefix settings of one kind of document.
	/// </summary>
	public sealed class FileNamePrefixData
	{
		public enum T_FILE_KIND
		{
			INVOICE,
			QUOTE,
			ORDER,
			CREDIT_NOTE,
			STATEMENT
		}

		public T_FILE_KIND FileKind { get; set; }

		public void Default(T_FILE_KIND Kind)
		{
			FileKind = Kind;
		}
	}
}
