/*
 * Holds payment terms and VAT rates. Each item can be read from or written to a database row, and
 * the payment terms also to and from XML elements. CPaymentTerms and CVATRates replace their whole
 * content on every LoadFromData call, either from items already read from rows or by building new
 * items from XML children. CVATRates also keeps a default index, which DefaultRate checks against
 * the list's bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;

namespace TelraDor
{
	/// <summary>
	/// How a payment term is given: a number of days.
	/// </summary>
	public enum EPaymentTermType
	{
		/// <summary>
		/// TermType holds this as an int, and 0 is also the value it takes when the XML has no
		/// TermType element.
		/// </summary>
		EPT_TERM_DAYS = 0
	}

	/// <summary>
	/// A payment term: its kind, its number of days and the message printed with it.
	/// </summary>
	public sealed class CPaymentTerm : StoredData
	{
		public static readonly string FILE_NAME = "PaymentTerms";

		public CPaymentTerm()
		{
			Message = "";
		}

		public int TermType { get; set; }

		public int Term { get; set; }

		public string Message { get; set; }

		public CPaymentTerm Copy()
		{
			// A shallow copy is enough here, because the fields are two ints and an immutable
			// string.
			return (CPaymentTerm)MemberwiseClone();
		}

		public override bool Equals(object obj)
		{
			CPaymentTerm Other = obj as CPaymentTerm;
			// Compares all three fields, so a null or an object of another type gives false.
			return Other != null && TermType == Other.TermType && Term == Other.Term && Message == Other.Message;
		}

		public override int GetHashCode()
		{
			// Only Term is hashed. Terms that are equal always share it, but terms that differ
			// only in type or message share a hash too.
			return Term;
		}

		public bool LoadFromData(CSimpleXmlElement Element)
		{
			TermType = Element.GetElementAsInt("TermType", 0);
			Term = Element.GetElementAsInt("Term", 0);
			// The XML element is named TermMessage, while the row column is named Message.
			Message = Element.GetElement("TermMessage", "");
			return true;
		}

		public bool AddToData(CSimpleXmlElement Element)
		{
			// Invariant culture keeps the digits readable by GetElementAsInt on any locale.
			Element.AddChildElement("TermType", TermType.ToString(CultureInfo.InvariantCulture));
			Element.AddChildElement("Term", Term.ToString(CultureInfo.InvariantCulture));
			Element.AddChildElement("TermMessage", Message);
			return true;
		}

		public override bool GetFromRow(DataRow Row)
		{
			TermType = DataGetterSetters.GetInt32("TermType", Row);
			Term = DataGetterSetters.GetInt32("Term", Row);
			Message = DataGetterSetters.GetString("Message", Row);
			return true;
		}

		public override bool AddToRow(DataRow Row)
		{
			Row["TermType"] = TermType;
			Row["Term"] = Term;
			Row["Message"] = Message;
			return true;
		}
	}

	/// <summary>
	/// The payment terms that the user chooses from, in order.
	/// </summary>
	public sealed class CPaymentTerms
	{
		public static readonly string FILE_NAME = "PaymentTerms";

		private ArrayList m_Terms = new ArrayList();

		public int Count
		{
			get { return m_Terms.Count; }
		}

		public object this[int Index]
		{
			get { return m_Terms[Index]; }
		}

		public void LoadFromData(List<CPaymentTerm> Terms)
		{
			// The ArrayList copies the references, so the caller's list is not kept, but the term
			// objects are shared with it.
			m_Terms.Clear();
			m_Terms.AddRange(Terms);
		}

		public void LoadFromData(CSimpleXmlElement Element)
		{
			m_Terms.Clear();
			// Children are read in document order, and an element with none leaves the list empty.
			foreach (CSimpleXmlElement TermElement in Element.GetSimpleXmlElements("PaymentTerm"))
			{
				CPaymentTerm Term = new CPaymentTerm();
				Term.LoadFromData(TermElement);
				m_Terms.Add(Term);
			}
		}
	}

	/// <summary>
	/// A VAT rate, as a percentage.
	/// </summary>
	public sealed class CVATRate : StoredData
	{
		public static readonly string FILE_NAME = "VATRates";

		public decimal Rate { get; set; }

		public override bool GetFromRow(DataRow Row)
		{
			Rate = DataGetterSetters.GetDecimal("Rate", Row, 0m);
			return true;
		}

		public override bool AddToRow(DataRow Row)
		{
			Row["Rate"] = Rate;
			return true;
		}
	}

	/// <summary>
	/// The VAT rates and which of them is the default.
	/// </summary>
	public sealed class CVATRates
	{
		public static readonly string FILE_NAME = "VATRates";

		private List<CVATRate> m_Rates = new List<CVATRate>();
		private int m_DefaultRateIndex;

		public List<CVATRate> Rates
		{
			get { return m_Rates; }
		}

		/// <summary>
		/// The rate at the default index, or null when there is none there.
		/// </summary>
		public CVATRate DefaultRate
		{
			// With three rates, index 3 or -1 gives null rather than throwing.
			get { return m_DefaultRateIndex >= 0 && m_DefaultRateIndex < m_Rates.Count ? m_Rates[m_DefaultRateIndex] : null; }
		}

		public void LoadFromData(List<CVATRate> Rates, int DefaultRateIndex)
		{
			// Keeps the caller's list itself, so later changes to it show through Rates.
			m_Rates = Rates;
			m_DefaultRateIndex = DefaultRateIndex;
		}

		public void LoadFromData(CSimpleXmlElement Element)
		{
			// A new list rather than a cleared one, so a list handed out earlier by Rates keeps
			// its old content.
			m_Rates = new List<CVATRate>();
			foreach (CSimpleXmlElement RateElement in Element.GetSimpleXmlElements("Rate"))
			{
				CVATRate Rate = new CVATRate();
				Rate.Rate = RateElement.GetElementAsDecimal("Value", 0m);
				m_Rates.Add(Rate);
			}
			// With no DefaultRateIndex element this is 0, which still gives null when no rates
			// were read.
			m_DefaultRateIndex = Element.GetElementAsInt("DefaultRateIndex", 0);
		}
	}
}
