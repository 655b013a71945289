/*
 * Holds one company's settings (contact details, VAT number, e-mail texts, SMTP settings,
 * numbering counters, report start date and chosen document templates) and moves them between two
 * stores: an XML element through LoadFromData and AddToData, and a database row through GetFromRow
 * and AddToRow. The two stores carry different sets of values, so a round trip through one leaves
 * the values it does not carry unchanged. Most display flags are not kept here but forwarded to
 * one CDBTemplateOptions object. Template file names live in a CTemplateSelection, which the *Form
 * methods use to open document forms, falling back once to a default selection.
 */
using System;
using PelviMexUtilities;
using TelraDor;
using PelviMexDatabaseUtilities;
using Localization;

namespace TelraDor
{
	public sealed class CCompanyData: ICloneable, InterfaceData
	{
		public static readonly string FILE_NAME = "Company";

		/// <summary>
		/// Every text value starts as an empty string, not null, except the salutation and subject,
		/// which start from DefaultEmailTexts. Default() puts those two back to the same texts.
		/// </summary>
		string
			_Name = "",
			_Address = "",
			_Town = "",
			_County = "",
			_PostCode = "",
			_PhoneNumber = "",
			_MobileNumber = "",
			_FaxNumber = "",
			_EmailAddress = "",
			_VATNumber = "",
			_Comments = "",
			_Salutation = DefaultEmailTexts.SALUTATION_EMAIL_HELLO,
			_Subject = DefaultEmailTexts.INVOICE_FROM_SUBJECT,
			_LogoName = "",
			_Notes = "",
			_Website = "",
			_SMTPServer = "",
			_SMTPFromEmailAddress = "",
			SMTPCredentialsUserName = "",
			SMTPCredentialsPassword = "";
		/// <summary>
		/// PrintAutoInvoices and ConfirmAutoInvoices start true, and LoadFromData also treats them
		/// as true when their elements are missing. Every other flag starts false.
		/// </summary>
		bool
			_RoundUp = false,
			_NewModel = false,
			_NewModelCheckDone = false,
			_PrintAutoInvoices = true,
			_ConfirmAutoInvoices = true,
			_UseSMTP = false,
			_UseOutlook = false,
			_UseSSL = false,
			_TaxInclusivePrices = false,
			_SMTPReadReceipt = false;
		int
			_DateFormat = 0,
			_SMTPPort = 25,
			NextInitialInvoiceNumber = 0,
			NextInitialQuoteNumber = 0,
			NextInitialOrderNumber = 0,
			NextInitialCustomerNumber = 0,
			ID;
		/// <summary>
		/// This start value applies only until a load. LoadFromData replaces it with its own fixed
		/// fallback date when the stored text does not parse.
		/// </summary>
		DateTime _StartReportDate = new DateTime(2007, 1, 1);
		CTemplateSelection
			_TemplateSelection = new CTemplateSelection(true);

		/// <summary>
		/// ID starts at -1. It changes only through SetID, the private _ID property or GetFromRow,
		/// because neither XML method touches it.
		/// </summary>
		public CCompanyData()
		{
			ID = -1;
		}

		int _ID
		{
			get { return ID; }
			set { ID = value; }
		}

		public CTemplateSelection TemplateSelection
		{
			get { return _TemplateSelection; }
			set { _TemplateSelection = value; }
		}

		public bool TaxInclusivePrices
		{
			set { _TaxInclusivePrices = value; }
			get { return _TaxInclusivePrices; }
		}

		public bool SMTPReadReceipt
		{
			set { _SMTPReadReceipt = value; }
			get { return _SMTPReadReceipt; }
		}

		/// <summary>
		/// Tries the invoice template currently selected. If OpenForm returns null, it asks
		/// TemplateSelection to load the default invoice selection from the template manager's
		/// list, then opens whatever TemplateFileName holds afterwards. The second attempt can
		/// still return null, and the bool from the default load is not consulted.
		/// </summary>
		public TalsaRia.CParentForm InvoiceForm(CDataAccess DataAccess)
		{
			TalsaRia.CParentForm
				Form = CTemplateSelection.OpenForm(TemplateSelection.TemplateFileName, DataAccess.TemplateManager);
			if (Form != null) return Form;

			bool
				result = TemplateSelection.LoadDefaultInvoiceTemplateSelection(
					DataAccess.TemplateManager.TemplateFiles.Templates,
					DataAccess.TemplateManager);
			return CTemplateSelection.OpenForm(TemplateSelection.TemplateFileName, DataAccess.TemplateManager);
		}

		/// <summary>
		/// Same two-step fallback as InvoiceForm, using the delivery note file name. The second
		/// OpenForm alone decides the result.
		/// </summary>
		public TalsaRia.CParentForm DeliveryNoteForm(CDataAccess DataAccess)
		{
			TalsaRia.CParentForm
				Form = CTemplateSelection.OpenForm(TemplateSelection.DeliveryNoteTemplateFileName, DataAccess.TemplateManager);
			if (Form != null) return Form;

			TemplateSelection.LoadDefaultDeliveryNoteTemplateSelection(DataAccess.TemplateManager.TemplateFiles.Templates,
			                                                           DataAccess.TemplateManager);
			return
				CTemplateSelection.OpenForm(TemplateSelection.DeliveryNoteTemplateFileName, DataAccess.TemplateManager);
		}

		/// <summary>
		/// Same two-step fallback as InvoiceForm, using the receipt file name and default receipt
		/// selection.
		/// </summary>
		public TalsaRia.CParentForm ReceiptForm(CDataAccess DataAccess)
		{
			TalsaRia.CParentForm
				Form = CTemplateSelection.OpenForm(TemplateSelection.ReceiptTemplateFileName, DataAccess.TemplateManager);
			if (Form != null) return Form;

			bool
				result = TemplateSelection.LoadDefaultReceiptTemplateSelection(
					DataAccess.TemplateManager.TemplateFiles.Templates,
					DataAccess.TemplateManager);
			return CTemplateSelection.OpenForm(TemplateSelection.ReceiptTemplateFileName, DataAccess.TemplateManager);
		}

		/// <summary>
		/// Same fallback as InvoiceForm for credit notes. The second attempt reads the file name
		/// from DataAccess.CompanyData's TemplateSelection, not from this instance, so it matches
		/// this object's selection only when the two are the same object.
		/// </summary>
		public TalsaRia.CParentForm CreditNoteForm(CDataAccess DataAccess)
		{
			TalsaRia.CParentForm
				Form = CTemplateSelection.OpenForm(TemplateSelection.CreditNoteTemplateFileName, DataAccess.TemplateManager);
			if (Form != null) return Form;

			bool
				result =
					TemplateSelection.LoadDefaultCreditNoteTemplateSelection(
						DataAccess.TemplateManager.TemplateFiles.Templates,
						DataAccess.TemplateManager);
			return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.CreditNoteTemplateFileName,
			                                   DataAccess.TemplateManager);
		}

		/// <summary>
		/// Quote fallback. As with CreditNoteForm, the retry takes the file name from
		/// DataAccess.CompanyData rather than from this instance.
		/// </summary>
		public TalsaRia.CParentForm QuoteForm(CDataAccess DataAccess)
		{
			TalsaRia.CParentForm
				Form = CTemplateSelection.OpenForm(TemplateSelection.QuoteTemplateFileName, DataAccess.TemplateManager);
			if (Form != null) return Form;
			TemplateSelection.LoadDefaultQuoteTemplateSelection(DataAccess.TemplateManager.TemplateFiles.Templates,
			                                                    DataAccess.TemplateManager);
			return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.QuoteTemplateFileName,
			                                   DataAccess.TemplateManager);
		}

		/// <summary>
		/// Order fallback, loading the default purchase order selection. The retry reads
		/// DataAccess.CompanyData's OrderTemplateFileName.
		/// </summary>
		public TalsaRia.CParentForm OrderForm(CDataAccess DataAccess)
		{
			TalsaRia.CParentForm
				Form = CTemplateSelection.OpenForm(TemplateSelection.OrderTemplateFileName, DataAccess.TemplateManager);
			if (Form != null) return Form;

			bool
				result =
					TemplateSelection.LoadDefaultPurchaseOrderTemplateSelection(
						DataAccess.TemplateManager.TemplateFiles.Templates, DataAccess.TemplateManager);
			return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.OrderTemplateFileName,
			                                   DataAccess.TemplateManager);
		}

		/// <summary>
		/// Statement fallback. The retry reads DataAccess.CompanyData's StatementTemplateFileName.
		/// </summary>
		public TalsaRia.CParentForm StatementForm(CDataAccess DataAccess)
		{
			TalsaRia.CParentForm
				Form = CTemplateSelection.OpenForm(TemplateSelection.StatementTemplateFileName, DataAccess.TemplateManager);
			if (Form != null) return Form;
			TemplateSelection.LoadDefaultStatementTemplateSelection(DataAccess.TemplateManager.TemplateFiles.Templates,
			                                                        DataAccess.TemplateManager);
			return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.StatementTemplateFileName,
			                                   DataAccess.TemplateManager);
		}

		public int DateFormat
		{
			set { _DateFormat = value; }
			get { return _DateFormat; }
		}

		/// <summary>
		/// Chooses a number from a proposed PossibleNumber and the text of an existing number. With
		/// Data null, UseDefaultScheme off or non-numeric text, the result is PossibleNumber.
		/// Otherwise, with PossibleNumber 10: "7" gives 9 (one below the proposal), "10" gives 10,
		/// and "12" gives 12, because no branch changes a parsed value above the proposal.
		/// </summary>
		public static int NextNumber(PrefixData Data, int PossibleNumber, string ActualNumber)
		{
			int
				TempInt = 0;
			bool
				good = int.TryParse(ActualNumber, out TempInt);
			if ((Data == null) || !Data.UseDefaultScheme || !good) TempInt = PossibleNumber;
			else if (TempInt < PossibleNumber) TempInt = PossibleNumber - 1;
			else if (TempInt == PossibleNumber) TempInt = PossibleNumber;

			return TempInt;
		}

		/// <summary>
		/// The getter returns the stored counter plus one, but the setter stores the value
		/// unchanged. Setting 100 therefore reads back as 101, unlike InitialInvoiceNumber, which
		/// subtracts one on set. The quote and order properties below behave the same way.
		/// </summary>
		public int NextInvoiceNumber
		{
			get
			{
				int
					value = NextInitialInvoiceNumber + 1;
				return value;
			}
			set { NextInitialInvoiceNumber = value; }
		}

		public int NextQuoteNumber
		{
			get
			{
				int
					value = NextInitialQuoteNumber + 1;
				return value;
			}
			set { NextInitialQuoteNumber = value; }
		}

		public int NextOrderNumber
		{
			get
			{
				int
					value = NextInitialOrderNumber + 1;
				return value;
			}
			set { NextInitialOrderNumber = value; }
		}

		/// <summary>
		/// Unlike the invoice, quote and order counters, the customer counter is read and written
		/// with no offset.
		/// </summary>
		public int InitialCustomerNumber
		{
			get
			{
				int
					value = NextInitialCustomerNumber;
				return value;
			}
			set { NextInitialCustomerNumber = value; }
		}

		/// <summary>
		/// The inverse pair of NextInvoiceNumber over the same counter. Setting 100 stores 99, and
		/// both this getter and NextInvoiceNumber then return 100.
		/// </summary>
		public int InitialInvoiceNumber
		{
			get { return NextInitialInvoiceNumber + 1; }
			set { NextInitialInvoiceNumber = value - 1; }
		}

		public int InitialQuoteNumber
		{
			get { return NextInitialQuoteNumber + 1; }
			set { NextInitialQuoteNumber = value - 1; }
		}

		public int InitialOrderNumber
		{
			get { return NextInitialOrderNumber + 1; }
			set { NextInitialOrderNumber = value - 1; }
		}

		public DateTime StartReportDate
		{
			get { return _StartReportDate; }
			set { _StartReportDate = value; }
		}

		/// <summary>
		/// Forwards to _TemplateOptions. That field is declared further down, but field
		/// initializers run before any constructor body, so the object already exists here.
		/// </summary>
		public bool ShowGrossAmountInTotal
		{
			set { _TemplateOptions.ShowGrossAmountInTotal = value; }
			get { return _TemplateOptions.ShowGrossAmountInTotal; }
		}

		public bool RoundUp
		{
			set { _RoundUp = value; }
			get { return _RoundUp; }
		}

		public bool NewModel
		{
			set { _NewModel = value; }
			get { return _NewModel; }
		}

		public bool NewModelCheckDone
		{
			set { _NewModelCheckDone = value; }
			get { return _NewModelCheckDone; }
		}

		CDBTemplateOptions _TemplateOptions = new CDBTemplateOptions();

		/// <summary>
		/// Getter only, but it hands out the live object, so callers can change every option
		/// through it. The forwarding properties in this class read and write that same object.
		/// </summary>
		public CDBTemplateOptions TemplateOptions
		{
			get { return _TemplateOptions; }
		}

		public bool ShowTaxRateColumn
		{
			set { _TemplateOptions.ShowTaxRateColumn = value; }
			get { return _TemplateOptions.ShowTaxRateColumn; }
		}

		public bool ShowTaxValueColumn
		{
			set { _TemplateOptions.ShowTaxValueColumn = value; }
			get { return _TemplateOptions.ShowTaxValueColumn; }
		}

		public bool UseSMTP
		{
			set { _UseSMTP = value; }
			get { return _UseSMTP; }
		}

		public bool UseSSL
		{
			set { _UseSSL = value; }
			get { return _UseSSL; }
		}

		public bool UseOutlook
		{
			set { _UseOutlook = value; }
			get { return _UseOutlook; }
		}

		public string SMTPServer
		{
			set { _SMTPServer = value; }
			get { return _SMTPServer; }
		}

		public int SMTPPort
		{
			set { _SMTPPort = value; }
			get { return _SMTPPort; }
		}

		public string SMTPFromEmailAddress
		{
			set { _SMTPFromEmailAddress = value; }
			get { return _SMTPFromEmailAddress; }
		}

		/// <summary>
		/// Backed by SMTPCredentialsUserName, which both stores save under the SMTP_FROM_NAME_DATA
		/// key.
		/// </summary>
		public string SMTPUserName
		{
			set { SMTPCredentialsUserName = value; }
			get { return SMTPCredentialsUserName; }
		}

		public string SMTPPassword
		{
			set { SMTPCredentialsPassword = value; }
			get { return SMTPCredentialsPassword; }
		}

		public TalsaRia.CTemplateOptions.T_ADDRESS_NAME_OPTIONS AddressNameOption
		{
			set { _TemplateOptions.AddressNameOption = value; }
			get { return _TemplateOptions.AddressNameOption; }
		}

		public bool PrintAutoInvoices
		{
			set { _PrintAutoInvoices = value; }
			get { return _PrintAutoInvoices; }
		}

		public bool ConfirmAutoInvoices
		{
			set { _ConfirmAutoInvoices = value; }
			get { return _ConfirmAutoInvoices; }
		}

		public string Comments
		{
			set { _Comments = value; }
			get { return _Comments; }
		}

		public string Notes
		{
			set { _Notes = value; }
			get { return _Notes; }
		}

		public string LogoName
		{
			set { _LogoName = value; }
			get { return _LogoName; }
		}

		public string Salutation
		{
			set { _Salutation = value; }
			get { return _Salutation; }
		}

		public string Subject
		{
			set { _Subject = value; }
			get { return _Subject; }
		}

		/// <summary>
		/// MemberwiseClone copies field values only. The clone therefore shares the same
		/// CTemplateSelection and CDBTemplateOptions objects with the original, and changes to
		/// either show in both. Use CopyInto for a copy made through the XML values.
		/// </summary>
		public object Clone()
		{
			CCompanyData
				ClonedData = (CCompanyData) MemberwiseClone();

			return ClonedData;
		}

		public string Name
		{
			set { _Name = value; }
			get { return _Name; }
		}

		public string Address
		{
			set { _Address = value; }
			get { return _Address; }
		}

		public string Town
		{
			set { _Town = value; }
			get { return _Town; }
		}

		public string Website
		{
			set { _Website = value; }
			get { return _Website; }
		}

		public string County
		{
			set { _County = value; }
			get { return _County; }
		}

		public string PostCode
		{
			set { _PostCode = value; }
			get { return _PostCode; }
		}

		public string PhoneNumber
		{
			set { _PhoneNumber = value; }
			get { return _PhoneNumber; }
		}

		public string MobileNumber
		{
			set { _MobileNumber = value; }
			get { return _MobileNumber; }
		}

		public string FaxNumber
		{
			set { _FaxNumber = value; }
			get { return _FaxNumber; }
		}

		public string EmailAddress
		{
			set { _EmailAddress = value; }
			get { return _EmailAddress; }
		}

		/// <summary>
		/// True when the VAT number has any non-blank character. It trims again itself because the
		/// load methods assign _VATNumber directly, without the setter's trimming.
		/// </summary>
		public bool VATRegistered
		{
			get { return _VATNumber.Trim() != ""; }
		}

		/// <summary>
		/// Trims on set, so " GB123 " is stored as "GB123". A null value throws
		/// NullReferenceException from Trim.
		/// </summary>
		public string VATNumber
		{
			set { _VATNumber = value.Trim(); }
			get { return _VATNumber; }
		}

		public bool ShowPaidWatermark
		{
			set { _TemplateOptions.ShowPaidWatermark = value; }
			get { return _TemplateOptions.ShowPaidWatermark; }
		}

		public bool ShowReceiptWatermark
		{
			set { _TemplateOptions.ShowReceiptWatermark = value; }
			get { return _TemplateOptions.ShowReceiptWatermark; }
		}

		public bool ProductInvoice
		{
			set { _TemplateOptions.ProductInvoice = value; }
			get { return _TemplateOptions.ProductInvoice; }
		}

		public bool AlwaysShowPageNumbers
		{
			set { _TemplateOptions.AlwaysShowPageNumbers = value; }
			get { return _TemplateOptions.AlwaysShowPageNumbers; }
		}

		public string TheInvoiceTemplateFileName
		{
			get { return TemplateSelection.TemplateFileName; }
		}

		public string TheCreditNoteTemplateFileName
		{
			get { return TemplateSelection.CreditNoteTemplateFileName; }
		}

		public string TheDeliveryNoteTemplateFileName
		{
			get { return TemplateSelection.DeliveryNoteTemplateFileName; }
		}

		public string TheReceiptTemplateFileName
		{
			get { return TemplateSelection.ReceiptTemplateFileName; }
		}

		public System.Drawing.Color WatermarkColor
		{
			set { _TemplateOptions.WatermarkColor = value; }
			get { return _TemplateOptions.WatermarkColor; }
		}

		public string TheQuoteTemplateFileName
		{
			get { return TemplateSelection.QuoteTemplateFileName; }
		}

		/// <summary>
		/// Reads the XML form written by AddToData. Booleans are stored as numbers where only 1
		/// means true, and each missing value falls to the default given in its call. Town, County
		/// and PostCode are read here but not in GetFromRow. ID, the numbering counters,
		/// SMTPReadReceipt and TemplateSelection are not read here, so they keep their current
		/// values.
		/// </summary>
		public bool LoadFromData(CSimpleXmlElement Element)
		{
			_Name = Element.GetElement(CompanyDataNames.CO_NAME_DATA);
			_Address = Element.GetElement(CompanyDataNames.ADDRESS_DATA);
			_Town = Element.GetElement(CompanyDataNames.TOWN_DATA);
			_County = Element.GetElement(CompanyDataNames.COUNTY_DATA);
			_PostCode = Element.GetElement(CompanyDataNames.POST_CODE_DATA);
			_PhoneNumber = Element.GetElement(CompanyDataNames.TELEPHONE_DATA);
			_MobileNumber = Element.GetElement(CompanyDataNames.MOBILE_DATA);
			FaxNumber = Element.GetElement(CompanyDataNames.FAX_DATA);
			_EmailAddress = Element.GetElement(CompanyDataNames.EMAIL_ADDRESS_DATA);
			Website = Element.GetElement(CompanyDataNames.WEBSITE_DATA);
			// Assigned to the field directly, so the text is not trimmed the way the VATNumber
			// setter would trim it.
			_VATNumber = Element.GetElement(CompanyDataNames.CO_VAT_NUMBER_DATA);
			Comments = Element.GetElement(CompanyDataNames.CO_COMMENTS_DATA);
			Notes = Element.GetElement(CompanyDataNames.CO_NOTES_DATA);
			_LogoName = Element.GetElement(CompanyDataNames.LOGO_NAME_DATA);
			Salutation = Element.GetElement(CompanyDataNames.DEFAULT_EMAIL_SALUTATION_DATA);
			Subject = Element.GetElement(CompanyDataNames.DEFAULT_EMAIL_SUBJECT_DATA);

			// Template options are read from this same element, matching AddToData, which writes
			// them into it.
			_TemplateOptions.LoadFromData(Element);

			// These two default to 1 (true) when absent. The other flags default to 0 (false).
			PrintAutoInvoices = (Element.GetElementAsInt(CompanyDataNames.PRINT_NEW_INVOICES_DATA, 1) == 1);
			ConfirmAutoInvoices = Element.GetElementAsInt(CompanyDataNames.CONFIRM_NEW_INVOICE_PRINT_DATA, 1) == 1;
			RoundUp = Element.GetElementAsInt(CompanyDataNames.CO_ROUND_UP_TOTAL_DATA, 0) == 1;
			NewModel = Element.GetElementAsInt(CompanyDataNames.NEW_MODEL_DATA, 0) == 1;
			NewModelCheckDone = Element.GetElementAsInt(CompanyDataNames.NEW_MODEL_CHECK_DONE_DATA, 0) == 1;
			DateFormat = Element.GetElementAsInt(CompanyDataNames.DATE_FORMAT_DATA, 0);
			SMTPFromEmailAddress = Element.GetElement(CompanyDataNames.SMTP_FROM_EMAIL_ADDRESS_DATA, "");
			// Falls back to 25 when the port element is missing.
			SMTPPort = Element.GetElementAsInt(CompanyDataNames.SMTP_PORT_DATA, 25);
			UseSSL = Element.GetElementAsInt(CompanyDataNames.SMTP_SSL_DATA, 0) == 1;
			SMTPServer = Element.GetElement(CompanyDataNames.SMTP_SERVER_DATA, "");
			SMTPPassword = Element.GetElement(CompanyDataNames.SMTP_PASSWORD_DATA, "");
			SMTPUserName = Element.GetElement(CompanyDataNames.SMTP_FROM_NAME_DATA, "");
			UseSMTP = (Element.GetElementAsInt(CompanyDataNames.USE_SMTP_DATA, 0) == 1);
			UseOutlook = Element.GetElementAsInt(CompanyDataNames.USE_OUTLOOK_DATA, 0) == 1;
			TaxInclusivePrices = Element.GetElementAsInt(CompanyDataNames.COMPANY_TAX_INCL_PRICES_DATA, 0) == 1;

			string
				DateText = Element.GetElement(CompanyDataNames.COMPANY_START_REPORT_DATE_DATA, "");
			// Convert.ToDateTime parses with the current culture, matching the ToString used in
			// AddToData. An empty or unparseable text throws, and the catch substitutes a fixed
			// fallback date instead of failing the load.
			try
			{
				StartReportDate = Convert.ToDateTime(DateText);
			}
			catch (Exception)
			{
				StartReportDate = new DateTime(2009, 1, 1);
			}

			// Always reports success, because no step above returns early and the one throwing
			// case is caught.
			return true;
		}

		/// <summary>
		/// Writes the same set of values that LoadFromData reads, so any field added to one method
		/// must be added to the other. Booleans are written as CompanyDataNames.YES_VALUE or CompanyDataNames.NO_VALUE and read
		/// back by comparing the value as an integer to 1.
		/// </summary>
		public bool AddToData(CSimpleXmlElement Element)
		{
			Element.AddChildElement(CompanyDataNames.CO_NAME_DATA, _Name);
			Element.AddChildElement(CompanyDataNames.ADDRESS_DATA, _Address);
			Element.AddChildElement(CompanyDataNames.TOWN_DATA, _Town);
			Element.AddChildElement(CompanyDataNames.COUNTY_DATA, _County);
			Element.AddChildElement(CompanyDataNames.POST_CODE_DATA, _PostCode);
			Element.AddChildElement(CompanyDataNames.TELEPHONE_DATA, _PhoneNumber);
			Element.AddChildElement(CompanyDataNames.MOBILE_DATA, _MobileNumber);
			Element.AddChildElement(CompanyDataNames.FAX_DATA, FaxNumber);
			Element.AddChildElement(CompanyDataNames.EMAIL_ADDRESS_DATA, _EmailAddress);
			Element.AddChildElement(CompanyDataNames.CO_VAT_NUMBER_DATA, _VATNumber);
			Element.AddChildElement(CompanyDataNames.CO_COMMENTS_DATA, Comments);
			Element.AddChildElement(CompanyDataNames.CO_NOTES_DATA, Notes);
			Element.AddChildElement(CompanyDataNames.LOGO_NAME_DATA, _LogoName);
			Element.AddChildElement(CompanyDataNames.DEFAULT_EMAIL_SUBJECT_DATA, Subject);
			Element.AddChildElement(CompanyDataNames.WEBSITE_DATA, Website);
			Element.AddChildElement(CompanyDataNames.DEFAULT_EMAIL_SALUTATION_DATA, Salutation);

			Element.AddChildElement(CompanyDataNames.PRINT_NEW_INVOICES_DATA, PrintAutoInvoices ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);
			Element.AddChildElement(CompanyDataNames.CONFIRM_NEW_INVOICE_PRINT_DATA,
			                                      ConfirmAutoInvoices ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);
			Element.AddChildElement(CompanyDataNames.SMTP_SSL_DATA, UseSSL ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);
			Element.AddChildElement(CompanyDataNames.CO_ROUND_UP_TOTAL_DATA, RoundUp ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);
			Element.AddChildElement(CompanyDataNames.NEW_MODEL_DATA, NewModel ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);
			Element.AddChildElement(CompanyDataNames.NEW_MODEL_CHECK_DONE_DATA, NewModelCheckDone ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);

			// Written with the current culture's default format, which LoadFromData parses back.
			// Text written under one culture may not parse under another, in which case the load
			// falls back to its fixed date.
			Element.AddChildElement(CompanyDataNames.COMPANY_START_REPORT_DATE_DATA, StartReportDate.ToString());
			Element.AddChildElement(CompanyDataNames.DATE_FORMAT_DATA, DateFormat.ToString());
			Element.AddChildElement(CompanyDataNames.SMTP_FROM_EMAIL_ADDRESS_DATA, SMTPFromEmailAddress);
			Element.AddChildElement(CompanyDataNames.SMTP_PORT_DATA, SMTPPort.ToString());
			Element.AddChildElement(CompanyDataNames.SMTP_SERVER_DATA, SMTPServer);
			// Writes the credential backing fields directly. These hold the same values that
			// SMTPPassword and SMTPUserName return.
			Element.AddChildElement(CompanyDataNames.SMTP_PASSWORD_DATA, SMTPCredentialsPassword);
			Element.AddChildElement(CompanyDataNames.SMTP_FROM_NAME_DATA, SMTPCredentialsUserName);
			Element.AddChildElement(CompanyDataNames.USE_SMTP_DATA, UseSMTP ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);
			Element.AddChildElement(CompanyDataNames.USE_OUTLOOK_DATA, UseOutlook ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);
			Element.AddChildElement(CompanyDataNames.COMPANY_TAX_INCL_PRICES_DATA, TaxInclusivePrices ? CompanyDataNames.YES_VALUE : CompanyDataNames.NO_VALUE);

			// Options are added last but into the same element, which LoadFromData hands whole to
			// _TemplateOptions.LoadFromData.
			_TemplateOptions.AddToData(Element);

			return true;
		}

		/// <summary>
		/// Copies by writing this object into a fresh XML element and loading that element into
		/// IntoData. Only the values that AddToData writes travel, while IntoData's ID, counters,
		/// SMTPReadReceipt and TemplateSelection stay as they were. The load's result is not
		/// checked.
		/// </summary>
		public void CopyInto(CCompanyData IntoData)
		{
			CSimpleXmlElement
				Element = new CSimpleXmlElement(CompanyDataNames.CO_DETAILS_DATA);

			AddToData(Element);
			bool
				result = IntoData.LoadFromData(Element);
		}

		/// <summary>
		/// Resets only the e-mail salutation and subject and turns on the tax rate column. Every
		/// other value is left as it is.
		/// </summary>
		public void Default()
		{
			Salutation = DefaultEmailTexts.SALUTATION_EMAIL_HELLO;
			Subject = DefaultEmailTexts.INVOICE_FROM_SUBJECT;
			ShowTaxRateColumn = true;
		}

		public bool TemplatesFilesSet
		{
			get { return TemplateSelection.TemplateFilesSet; }
		}

		/// <summary>
		/// Loads the database form. Town, County, PostCode, Salutation and Subject are not in the
		/// row and keep their current values. The numbering counters, ID, SMTPReadReceipt and
		/// TemplateSelection come only from here.
		/// </summary>
		public bool GetFromRow(System.Data.DataRow Row)
		{
			ID = DataGetterSetters.GetInt32(CompanyDataNames.COMPANY_ID, Row);
			// The row uses NAME_DATA for the name, while the XML store uses CO_NAME_DATA.
			_Name = DataGetterSetters.GetString(CompanyDataNames.NAME_DATA, Row);
			_Address = DataGetterSetters.GetString(CompanyDataNames.ADDRESS_DATA, Row);
			_PhoneNumber = DataGetterSetters.GetString(CompanyDataNames.TELEPHONE_DATA, Row);
			_MobileNumber = DataGetterSetters.GetString(CompanyDataNames.MOBILE_DATA, Row);
			FaxNumber = DataGetterSetters.GetString(CompanyDataNames.FAX_DATA, Row);
			EmailAddress = DataGetterSetters.GetString(CompanyDataNames.EMAIL_ADDRESS_DATA, Row);
			Website = DataGetterSetters.GetString(CompanyDataNames.WEBSITE_DATA, Row);
			_VATNumber = DataGetterSetters.GetString(CompanyDataNames.CO_VAT_NUMBER_DATA, Row);
			Comments = DataGetterSetters.GetString(CompanyDataNames.CO_COMMENTS_DATA, Row);
			Notes = DataGetterSetters.GetString(CompanyDataNames.CO_NOTES_DATA, Row);
			LogoName = DataGetterSetters.GetString(CompanyDataNames.LOGO_NAME_DATA, Row);

			// Template options are filled from the row before the company's own flags. Their
			// result is not checked, and the method still returns true.
			bool
				result = TemplateOptions.LoadFromRow(Row);

			PrintAutoInvoices = DataGetterSetters.GetBool(CompanyDataNames.PRINT_NEW_INVOICES_DATA, Row);
			ConfirmAutoInvoices = DataGetterSetters.GetBool(CompanyDataNames.CONFIRM_NEW_INVOICE_PRINT_DATA, Row);
			NextInitialInvoiceNumber = DataGetterSetters.GetInt32(CompanyDataNames.NEXT_INITIAL_INVOICE_NUMBER_DATA, Row);
			NextInitialQuoteNumber = DataGetterSetters.GetInt32(CompanyDataNames.NEXT_INITIAL_QUOTE_NUMBER_DATA, Row);
			NextInitialOrderNumber = DataGetterSetters.GetInt32(CompanyDataNames.NEXT_INITIAL_ORDER_NUMBER_DATA, Row);
			NextInitialCustomerNumber = DataGetterSetters.GetInt32(CompanyDataNames.NEXT_INITIAL_CUSTOMER_NUMBER_DATA, Row);
			RoundUp = DataGetterSetters.GetBool(CompanyDataNames.CO_ROUND_UP_TOTAL_COLUMN, Row);
			NewModel = DataGetterSetters.GetBool(CompanyDataNames.NEW_MODEL_COLUMN, Row);
			NewModelCheckDone = DataGetterSetters.GetBool(CompanyDataNames.NEW_MODEL_CHECK_DONE_COLUMN, Row);
			StartReportDate = DataGetterSetters.GetDateTime(CompanyDataNames.COMPANY_START_REPORT_DATE_DATA, Row);
			DateFormat = DataGetterSetters.GetInt32(CompanyDataNames.DATE_FORMAT_DATA, Row);
			SMTPFromEmailAddress = DataGetterSetters.GetString(CompanyDataNames.SMTP_FROM_EMAIL_ADDRESS_DATA, Row);
			SMTPPort = DataGetterSetters.GetInt32(CompanyDataNames.SMTP_PORT_DATA, Row);
			SMTPServer = DataGetterSetters.GetString(CompanyDataNames.SMTP_SERVER_DATA, Row);
			UseSMTP = DataGetterSetters.GetBool(CompanyDataNames.USE_SMTP_DATA, Row);
			UseSSL = DataGetterSetters.GetBool(CompanyDataNames.SMTP_SSL_DATA, Row);
			SMTPPassword = DataGetterSetters.GetString(CompanyDataNames.SMTP_PASSWORD_DATA, Row);
			SMTPUserName = DataGetterSetters.GetString(CompanyDataNames.SMTP_FROM_NAME_DATA, Row);
			UseOutlook = DataGetterSetters.GetBool(CompanyDataNames.USE_OUTLOOK_DATA, Row, false);
			TaxInclusivePrices = DataGetterSetters.GetBool(CompanyDataNames.COMPANY_TAX_INCL_PRICES_DATA, Row);
			// SMTPReadReceipt exists only in the row store, because the XML methods neither read
			// nor write it.
			SMTPReadReceipt = DataGetterSetters.GetBool(CompanyDataNames.SMTP_READ_RECEIPT_DATA, Row, false);

			// A stored port of 0 becomes 25, so an unset column does not leave the port at zero.
			// Any other value, such as 587, is kept.
			if (SMTPPort == 0) SMTPPort = 25;

			// The template selection is read last. Only the row store carries it.
			TemplateSelection.LoadFromData(Row);

			return true;
		}

		/// <summary>
		/// Writes the same columns GetFromRow reads, except ID, which is not written back. The
		/// DataRow string indexer throws ArgumentException if any named column is missing from the
		/// row's table.
		/// </summary>
		public bool AddToRow(System.Data.DataRow Row)
		{
			Row[CompanyDataNames.NAME_DATA] = _Name;
			Row[CompanyDataNames.ADDRESS_DATA] = _Address;
			Row[CompanyDataNames.TELEPHONE_DATA] = _PhoneNumber;
			Row[CompanyDataNames.MOBILE_DATA] = _MobileNumber;
			Row[CompanyDataNames.FAX_DATA] = FaxNumber;
			Row[CompanyDataNames.EMAIL_ADDRESS_DATA] = _EmailAddress;
			Row[CompanyDataNames.CO_VAT_NUMBER_DATA] = _VATNumber;
			Row[CompanyDataNames.CO_COMMENTS_DATA] = Comments;
			Row[CompanyDataNames.CO_NOTES_DATA] = Notes;
			Row[CompanyDataNames.LOGO_NAME_DATA] = _LogoName;
			Row[CompanyDataNames.WEBSITE_DATA] = Website;

			TemplateOptions.AddToRow(Row);

			Row[CompanyDataNames.PRINT_NEW_INVOICES_DATA] = PrintAutoInvoices;
			Row[CompanyDataNames.CONFIRM_NEW_INVOICE_PRINT_DATA] = ConfirmAutoInvoices;
			Row[CompanyDataNames.NEXT_INITIAL_INVOICE_NUMBER_DATA] = NextInitialInvoiceNumber;
			Row[CompanyDataNames.NEXT_INITIAL_QUOTE_NUMBER_DATA] = NextInitialQuoteNumber;
			Row[CompanyDataNames.NEXT_INITIAL_ORDER_NUMBER_DATA] = NextInitialOrderNumber;
			Row[CompanyDataNames.NEXT_INITIAL_CUSTOMER_NUMBER_DATA] = NextInitialCustomerNumber;
			Row[CompanyDataNames.CO_ROUND_UP_TOTAL_COLUMN] = RoundUp;
			Row[CompanyDataNames.NEW_MODEL_COLUMN] = NewModel;
			Row[CompanyDataNames.NEW_MODEL_CHECK_DONE_COLUMN] = NewModelCheckDone;
			Row[CompanyDataNames.COMPANY_START_REPORT_DATE_DATA] = StartReportDate;
			Row[CompanyDataNames.DATE_FORMAT_DATA] = DateFormat;
			Row[CompanyDataNames.SMTP_FROM_EMAIL_ADDRESS_DATA] = SMTPFromEmailAddress;
			Row[CompanyDataNames.SMTP_PORT_DATA] = SMTPPort;
			Row[CompanyDataNames.SMTP_SERVER_DATA] = SMTPServer;
			Row[CompanyDataNames.SMTP_PASSWORD_DATA] = SMTPCredentialsPassword;
			Row[CompanyDataNames.SMTP_FROM_NAME_DATA] = SMTPCredentialsUserName;
			Row[CompanyDataNames.SMTP_SSL_DATA] = UseSSL;
			Row[CompanyDataNames.USE_SMTP_DATA] = UseSMTP;
			Row[CompanyDataNames.USE_OUTLOOK_DATA] = UseOutlook;
			Row[CompanyDataNames.COMPANY_TAX_INCL_PRICES_DATA] = TaxInclusivePrices;
			Row[CompanyDataNames.SMTP_READ_RECEIPT_DATA] = SMTPReadReceipt;

			// The template selection goes into the row last, mirroring the order in GetFromRow.
			TemplateSelection.AddToData(Row);

			return true;
		}

		/// <summary>
		/// Sets the value that GetID returns and that the constructor starts at -1.
		/// </summary>
		public void SetID(int TheID)
		{
			ID = TheID;
		}

		public int GetID()
		{
			return ID;
		}
	}
}
