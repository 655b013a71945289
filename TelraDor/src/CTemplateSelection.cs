/*
 * Finds the document templates in a folder, records which template file each kind of document
 * uses, and saves the company's template display options. CTemplateManager reads the folder's file
 * names once, when it is built, so files added later are not seen by that instance.
 * CTemplateSelection keeps one file name per kind in a dictionary. It fills it either by a default
 * name-prefix match against that sorted list, or from an XML element or data row under
 * "<Kind>Template", and writes it back under the same names. CDBTemplateOptions moves its flags
 * through reflection by property name, and DateExpander replaces the date tokens of an e-mail text
 * with formatted dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;

namespace TelraDor
{
	/// <summary>
	/// The document templates: the files of the templates folder.
	/// </summary>
	public sealed class CTemplateManager
	{
		private CTemplateFiles m_TemplateFiles;

		public CTemplateManager(string Folder)
		{
			m_TemplateFiles = new CTemplateFiles(Folder);
		}

		public CTemplateFiles TemplateFiles
		{
			get { return m_TemplateFiles; }
		}
	}

	public sealed class CTemplateFiles
	{
		private List<string> m_Templates = new List<string>();

		/// <summary>
		/// The file names of the folder's templates, in name order; none when there is no folder.
		/// </summary>
		public CTemplateFiles(string Folder)
		{
			// A missing folder leaves the list empty, so every default lookup then fails and every
			// kind stays unset.
			if (Directory.Exists(Folder))
			{
				// GetFiles returns only the folder's own files, not those of subfolders; each path
				// is cut to the bare file name, which is what selections store and what OpenForm
				// compares.
				foreach (string FileName in Directory.GetFiles(Folder))
					m_Templates.Add(Path.GetFileName(FileName));
				// Sorting without regard to case decides which file wins a prefix match: with
				// "invoiceB.rtf" and "Invoice.rtf", "Invoice.rtf" sorts first because '.' comes
				// before 'B'.
				m_Templates.Sort(StringComparer.OrdinalIgnoreCase);
			}
		}

		public List<string> Templates
		{
			get { return m_Templates; }
		}
	}

	/// <summary>
	/// The template files chosen for each kind of document.
	/// </summary>
	public sealed class CTemplateSelection
	{
		/// <summary>
		/// Each entry is both a dictionary key and the stem of the saved name, so "Quote" is kept
		/// as "QuoteTemplate"; a kind added here needs that element or column in the stored data.
		/// </summary>
		private static readonly string[] KINDS = { "Invoice", "CreditNote", "DeliveryNote", "Receipt", "Quote", "Order", "Statement" };

		private Dictionary<string, string> m_Files = new Dictionary<string, string>();

		public CTemplateSelection()
		{
			// Every kind starts as the empty string, which TemplateFilesSet counts as not chosen;
			// this also lets the properties below index the dictionary without a missing-key
			// error.
			foreach (string Kind in KINDS)
				m_Files[Kind] = "";
		}

		/// <summary>
		/// The company's selection, which a contact's selection falls back to.
		/// </summary>
		public CTemplateSelection(bool Company)
			: this()
		{
		}

		public string TemplateFileName
		{
			get { return m_Files["Invoice"]; }
			set { m_Files["Invoice"] = value; }
		}

		public string CreditNoteTemplateFileName
		{
			get { return m_Files["CreditNote"]; }
			set { m_Files["CreditNote"] = value; }
		}

		public string DeliveryNoteTemplateFileName
		{
			get { return m_Files["DeliveryNote"]; }
			set { m_Files["DeliveryNote"] = value; }
		}

		public string ReceiptTemplateFileName
		{
			get { return m_Files["Receipt"]; }
		}

		public string QuoteTemplateFileName
		{
			get { return m_Files["Quote"]; }
			set { m_Files["Quote"] = value; }
		}

		public string OrderTemplateFileName
		{
			get { return m_Files["Order"]; }
			set { m_Files["Order"] = value; }
		}

		public string StatementTemplateFileName
		{
			get { return m_Files["Statement"]; }
			set { m_Files["Statement"] = value; }
		}

		/// <summary>
		/// True when every kind has its template.
		/// </summary>
		public bool TemplateFilesSet
		{
			// A single empty name among the seven kinds makes this false.
			get { return !m_Files.ContainsValue(""); }
		}

		/// <summary>
		/// The form of a template that the manager holds, or null.
		/// </summary>
		public static TalsaRia.CParentForm OpenForm(string TemplateFile, CTemplateManager Manager)
		{
			// List.Contains compares with case, so a stored name must match the folder's file name
			// letter for letter; an empty or unknown name gives null rather than a form.
			if (string.IsNullOrEmpty(TemplateFile) || !Manager.TemplateFiles.Templates.Contains(TemplateFile))
				return null;
			TalsaRia.CParentForm Form = new TalsaRia.CParentForm();
			// The form is titled with the bare name: "Invoice2.rtf" gives "Invoice2".
			Form.Text = Path.GetFileNameWithoutExtension(TemplateFile);
			return Form;
		}

		// A kind's default template is the first whose file name starts with the kind's name.
		private bool LoadDefault(string Kind, string TemplatePrefix, List<string> Templates)
		{
			// The prefix match ignores case and takes the first hit in list order; with
			// ["CreditNote.rtf", "Invoice.rtf", "InvoiceB.rtf"] and prefix "Invoice" it finds
			// "Invoice.rtf". When nothing matches, the kind keeps its previous file.
			string Found = Templates.Find(delegate (string T) { return T.StartsWith(TemplatePrefix, StringComparison.OrdinalIgnoreCase); });
			if (Found == null)
				return false;
			m_Files[Kind] = Found;
			return true;
		}

		public bool LoadDefaultInvoiceTemplateSelection(List<string> Templates, CTemplateManager Manager)
		{
			return LoadDefault("Invoice", "Invoice", Templates);
		}

		public bool LoadDefaultDeliveryNoteTemplateSelection(List<string> Templates, CTemplateManager Manager)
		{
			return LoadDefault("DeliveryNote", "DeliveryNote", Templates);
		}

		public bool LoadDefaultReceiptTemplateSelection(List<string> Templates, CTemplateManager Manager)
		{
			return LoadDefault("Receipt", "Receipt", Templates);
		}

		public bool LoadDefaultCreditNoteTemplateSelection(List<string> Templates, CTemplateManager Manager)
		{
			return LoadDefault("CreditNote", "CreditNote", Templates);
		}

		public bool LoadDefaultQuoteTemplateSelection(List<string> Templates, CTemplateManager Manager)
		{
			return LoadDefault("Quote", "Quote", Templates);
		}

		public bool LoadDefaultPurchaseOrderTemplateSelection(List<string> Templates, CTemplateManager Manager)
		{
			// The order kind is filled from files whose names start with "PurchaseOrder", not
			// "Order".
			return LoadDefault("Order", "PurchaseOrder", Templates);
		}

		public bool LoadDefaultStatementTemplateSelection(List<string> Templates, CTemplateManager Manager)
		{
			return LoadDefault("Statement", "Statement", Templates);
		}

		public bool LoadFromData(CSimpleXmlElement Element)
		{
			foreach (string Kind in KINDS)
				m_Files[Kind] = Element.GetElement(Kind + "Template", "");
			return true;
		}

		public bool AddToData(CSimpleXmlElement Element)
		{
			foreach (string Kind in KINDS)
				Element.AddChildElement(Kind + "Template", m_Files[Kind]);
			return true;
		}

		public bool LoadFromData(DataRow Row)
		{
			foreach (string Kind in KINDS)
				m_Files[Kind] = DataGetterSetters.GetString(Kind + "Template", Row);
			return true;
		}

		public bool AddToData(DataRow Row)
		{
			foreach (string Kind in KINDS)
				Row[Kind + "Template"] = m_Files[Kind];
			return true;
		}
	}

	/// <summary>
	/// The company's template options, saved with the company data.
	/// </summary>
	public sealed class CDBTemplateOptions : TalsaRia.CTemplateOptions
	{
		public CDBTemplateOptions()
		{
			WatermarkColor = Color.LightGray;
		}

		/// <summary>
		/// Each name must be a bool property of this type or its base, because the indexer looks it
		/// up by name; the same names are the XML elements and row columns.
		/// </summary>
		private static readonly string[] FLAGS = { "ShowGrossAmountInTotal", "ShowTaxRateColumn", "ShowTaxValueColumn", "ShowPaidWatermark", "ShowReceiptWatermark", "ProductInvoice", "AlwaysShowPageNumbers" };

		private bool this[string Flag]
		{
			// GetProperty finds public properties only; a name with no such property returns null,
			// and the call on it throws.
			get { return (bool)GetType().GetProperty(Flag).GetValue(this, null); }
			set { GetType().GetProperty(Flag).SetValue(this, value, null); }
		}

		public bool LoadFromData(CSimpleXmlElement Element)
		{
			foreach (string Flag in FLAGS)
				this[Flag] = Element.GetElementAsInt(Flag, 0) == 1;
			// The colour is kept as its 32-bit ARGB integer; with no element it falls back to
			// light grey, the constructor's default.
			WatermarkColor = Color.FromArgb(Element.GetElementAsInt("WatermarkColor", Color.LightGray.ToArgb()));
			AddressNameOption = (T_ADDRESS_NAME_OPTIONS)Element.GetElementAsInt("AddressNameOption", 0);
			return true;
		}

		public bool AddToData(CSimpleXmlElement Element)
		{
			foreach (string Flag in FLAGS)
				Element.AddChildElement(Flag, this[Flag] ? "1" : "0");
			Element.AddChildElement("WatermarkColor", WatermarkColor.ToArgb().ToString());
			Element.AddChildElement("AddressNameOption", ((int)AddressNameOption).ToString());
			return true;
		}

		public bool LoadFromRow(DataRow Row)
		{
			foreach (string Flag in FLAGS)
				this[Flag] = DataGetterSetters.GetBool(Flag, Row);
			WatermarkColor = Color.FromArgb(DataGetterSetters.GetInt32("WatermarkColor", Row));
			AddressNameOption = (T_ADDRESS_NAME_OPTIONS)DataGetterSetters.GetInt32("AddressNameOption", Row);
			return true;
		}

		public bool AddToRow(DataRow Row)
		{
			foreach (string Flag in FLAGS)
				Row[Flag] = this[Flag];
			Row["WatermarkColor"] = WatermarkColor.ToArgb();
			Row["AddressNameOption"] = (int)AddressNameOption;
			return true;
		}
	}

	/// <summary>
	/// Puts dates in place of the date tokens of an e-mail text: the document's date and the dates
	/// 7, 14, 21, 28, 30 and 60 days after it.
	/// </summary>
	public static class DateExpander
	{
		private static readonly string[] TOKENS =
		{
			CEmailFieldNames.DATE_EXPANSION_1_VALUE, CEmailFieldNames.DATE_EXPANSION_2_VALUE, CEmailFieldNames.DATE_EXPANSION_3_VALUE,
			CEmailFieldNames.DATE_EXPANSION_4_VALUE, CEmailFieldNames.DATE_EXPANSION_5_VALUE, CEmailFieldNames.DATE_EXPANSION_6_VALUE,
			CEmailFieldNames.DATE_EXPANSION_7_VALUE
		};
		private static readonly int[] DAYS = { 0, 7, 14, 21, 28, 30, 60 };

		public static string ExpandString(CDataAccess DataAccess, DateTime Date, string Text)
		{
			for (int i = 0; i < TOKENS.Length; i++)
				Text = Text.Replace(TOKENS[i], CDateFormatter.DateToString(DataAccess.CompanyData.DateFormat, Date.AddDays(DAYS[i])));
			return Text;
		}
	}
}
