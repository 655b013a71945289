/*
 * Holds the fixed strings that stored data and e-mail templates are keyed by. CompanyDataNames
 * gives the element and column names under which company settings are saved, plus the texts
 * written for yes and no. CEmailFieldNames pairs a name shown to the user with the bracketed token
 * that stands for its value in a template's text. PelviMexFieldNames names the columns of the
 * e-mail template table. Changing any value changes what saved data or templates are matched
 * against, so existing data would no longer be found under the new text.
 */
namespace TelraDor
{
    /// <summary>
    /// The names that the company data is saved under: XML element names, column names of the
    /// company table, and the texts of a saved yes and no.
    /// </summary>
    public static class CompanyDataNames
    {
        public const string ADDRESS_DATA = "Address";
        /// <summary>
        /// The key column is the lower-case "id", the same text as ID_NAME of the e-mail template
        /// table.
        /// </summary>
        public const string COMPANY_ID = "id";
        public const string COMPANY_START_REPORT_DATE_DATA = "StartReportDate";
        public const string COMPANY_TAX_INCL_PRICES_DATA = "TaxInclPrices";
        public const string CONFIRM_NEW_INVOICE_PRINT_DATA = "ConfirmNewInvoicePrint";
        public const string COUNTY_DATA = "County";
        public const string CO_COMMENTS_DATA = "Comments";
        public const string CO_DETAILS_DATA = "CompanyDetails";
        /// <summary>
        /// CO_NAME_DATA and NAME_DATA hold the same text "Name"; changing one does not change the
        /// other.
        /// </summary>
        public const string CO_NAME_DATA = "Name";
        public const string CO_NOTES_DATA = "Notes";
        /// <summary>
        /// The _COLUMN and _DATA pairs here and for NewModel and NewModelCheckDone hold the same
        /// text, so each of these settings has one name both as a table column and as an XML
        /// element; change them together to keep it so.
        /// </summary>
        public const string CO_ROUND_UP_TOTAL_COLUMN = "RoundUpTotal";
        public const string CO_ROUND_UP_TOTAL_DATA = "RoundUpTotal";
        public const string CO_VAT_NUMBER_DATA = "VatNumber";
        public const string DATE_FORMAT_DATA = "DateFormat";
        public const string DEFAULT_EMAIL_SALUTATION_DATA = "DefaultEmailSalutation";
        public const string DEFAULT_EMAIL_SUBJECT_DATA = "DefaultEmailSubject";
        public const string EMAIL_ADDRESS_DATA = "EmailAddress";
        public const string FAX_DATA = "Fax";
        public const string LOGO_NAME_DATA = "LogoName";
        public const string MOBILE_DATA = "Mobile";
        public const string NAME_DATA = "Name";
        public const string NEW_MODEL_CHECK_DONE_COLUMN = "NewModelCheckDone";
        public const string NEW_MODEL_CHECK_DONE_DATA = "NewModelCheckDone";
        public const string NEW_MODEL_COLUMN = "NewModel";
        public const string NEW_MODEL_DATA = "NewModel";
        /// <summary>
        /// The four NextInitial names key one starting number each, for customers, invoices, orders
        /// and quotes.
        /// </summary>
        public const string NEXT_INITIAL_CUSTOMER_NUMBER_DATA = "NextInitialCustomerNumber";
        public const string NEXT_INITIAL_INVOICE_NUMBER_DATA = "NextInitialInvoiceNumber";
        public const string NEXT_INITIAL_ORDER_NUMBER_DATA = "NextInitialOrderNumber";
        public const string NEXT_INITIAL_QUOTE_NUMBER_DATA = "NextInitialQuoteNumber";
        /// <summary>
        /// NO_VALUE and YES_VALUE are "0" and "1", the same texts that the template options and
        /// customer messages write for their flags in XML.
        /// </summary>
        public const string NO_VALUE = "0";
        public const string POST_CODE_DATA = "PostCode";
        public const string PRINT_NEW_INVOICES_DATA = "PrintNewInvoices";
        public const string SMTP_FROM_EMAIL_ADDRESS_DATA = "SmtpFromEmailAddress";
        public const string SMTP_FROM_NAME_DATA = "SmtpFromName";
        /// <summary>
        /// The Smtp names key the outgoing mail settings: server, port, sender name and address,
        /// password, and whether SSL and read receipts are used.
        /// </summary>
        public const string SMTP_PASSWORD_DATA = "SmtpPassword";
        public const string SMTP_PORT_DATA = "SmtpPort";
        public const string SMTP_READ_RECEIPT_DATA = "SmtpReadReceipt";
        public const string SMTP_SERVER_DATA = "SmtpServer";
        public const string SMTP_SSL_DATA = "SmtpSsl";
        public const string TELEPHONE_DATA = "Telephone";
        public const string TOWN_DATA = "Town";
        public const string USE_OUTLOOK_DATA = "UseOutlook";
        public const string USE_SMTP_DATA = "UseSmtp";
        public const string WEBSITE_DATA = "Website";
        public const string YES_VALUE = "1";
    }

    /// <summary>
    /// The fields of an e-mail template: each name that the user picks from, and the token that
    /// stands for its value in the template's text.
    /// </summary>
    public static class CEmailFieldNames
    {
        /// <summary>
        /// Every token is upper-case and enclosed in square brackets; the closing bracket keeps a
        /// short token such as "[CUSTOMER_CONTACT]" from matching inside a longer one such as
        /// "[CUSTOMER_CONTACT_FIRSTNAME]" when text is replaced.
        /// </summary>
        public const string COMPANY_ADDRESS_NAME = "Company address";
        public const string COMPANY_ADDRESS_VALUE = "[COMPANY_ADDRESS]";
        public const string COMPANY_EMAIL_NAME = "Company email";
        public const string COMPANY_EMAIL_VALUE = "[COMPANY_EMAIL]";
        public const string COMPANY_FAX_NAME = "Company fax";
        public const string COMPANY_FAX_VALUE = "[COMPANY_FAX]";
        public const string COMPANY_MOBILE_NAME = "Company mobile";
        public const string COMPANY_MOBILE_VALUE = "[COMPANY_MOBILE]";
        public const string COMPANY_PHONE_NAME = "Company phone";
        public const string COMPANY_PHONE_VALUE = "[COMPANY_PHONE]";
        public const string COMPANY_WEBSITE_NAME = "Company website";
        public const string COMPANY_WEBSITE_VALUE = "[COMPANY_WEBSITE]";
        public const string CUSTOMER_COMPANY_ADDRESS = "Customer company address";
        public const string CUSTOMER_COMPANY_ADDRESS_VALUE = "[CUSTOMER_COMPANY_ADDRESS]";
        public const string CUSTOMER_COMPANY_NAME = "Customer company name";
        public const string CUSTOMER_COMPANY_VALUE = "[CUSTOMER_COMPANY]";
        public const string CUSTOMER_CONTACT_FIRSTNAME = "Customer contact firstname";
        public const string CUSTOMER_CONTACT_FIRSTNAME_VALUE = "[CUSTOMER_CONTACT_FIRSTNAME]";
        public const string CUSTOMER_CONTACT_LASTNAME = "Customer contact lastname";
        public const string CUSTOMER_CONTACT_LASTNAME_VALUE = "[CUSTOMER_CONTACT_LASTNAME]";
        /// <summary>
        /// The token for CUSTOMER_CONTACT_NAME is CUSTOMER_CONTACT_VALUE, and CUSTOMER_COMPANY_NAME
        /// pairs with CUSTOMER_COMPANY_VALUE, so the pairs don't always share a full stem.
        /// </summary>
        public const string CUSTOMER_CONTACT_NAME = "Customer contact name";
        public const string CUSTOMER_CONTACT_TITLE = "Customer contact title";
        public const string CUSTOMER_CONTACT_TITLE_VALUE = "[CUSTOMER_CONTACT_TITLE]";
        public const string CUSTOMER_CONTACT_VALUE = "[CUSTOMER_CONTACT]";
        /// <summary>
        /// DateExpander reads the seven date tokens in this order against offsets of 0, 7, 14, 21,
        /// 28, 30 and 60 days; the number in each token and name must stay equal to the offset at
        /// the same place.
        /// </summary>
        public const string DATE_EXPANSION_1_NAME = "Date + 0 days";
        public const string DATE_EXPANSION_1_VALUE = "[DATE+0]";
        public const string DATE_EXPANSION_2_NAME = "Date + 7 days";
        public const string DATE_EXPANSION_2_VALUE = "[DATE+7]";
        public const string DATE_EXPANSION_3_NAME = "Date + 14 days";
        public const string DATE_EXPANSION_3_VALUE = "[DATE+14]";
        public const string DATE_EXPANSION_4_NAME = "Date + 21 days";
        public const string DATE_EXPANSION_4_VALUE = "[DATE+21]";
        public const string DATE_EXPANSION_5_NAME = "Date + 28 days";
        public const string DATE_EXPANSION_5_VALUE = "[DATE+28]";
        public const string DATE_EXPANSION_6_NAME = "Date + 30 days";
        public const string DATE_EXPANSION_6_VALUE = "[DATE+30]";
        public const string DATE_EXPANSION_7_NAME = "Date + 60 days";
        public const string DATE_EXPANSION_7_VALUE = "[DATE+60]";
        public const string DUE_DATE_NAME = "Due date";
        public const string DUE_DATE_VALUE = "[DUE_DATE]";
        public const string INVOICE_DATE_NAME = "Invoice date";
        public const string INVOICE_DATE_VALUE = "[INVOICE_DATE]";
        public const string INVOICE_ID_NAME = "Invoice id";
        public const string INVOICE_ID_VALUE = "[INVOICE_ID]";
        /// <summary>
        /// The four outstanding names for invoice, order, quote and receipt have no token of their
        /// own; OUTSTANDING_VALUE is the only outstanding token here.
        /// </summary>
        public const string INVOICE_OUTSTANDING_NAME = "Invoice outstanding";
        public const string NOTES_NAME = "Notes";
        public const string NOTES_VALUE = "[NOTES]";
        public const string ORDER_DATE_NAME = "Order date";
        public const string ORDER_DATE_VALUE = "[ORDER_DATE]";
        public const string ORDER_ID_NAME = "Order id";
        public const string ORDER_ID_VALUE = "[ORDER_ID]";
        public const string ORDER_OUTSTANDING_NAME = "Order outstanding";
        public const string OUTSTANDING_VALUE = "[OUTSTANDING]";
        public const string PAYMENT_TERM_NAME = "Payment term";
        public const string PAYMENT_TERM_VALUE = "[PAYMENT_TERM]";
        /// <summary>
        /// The PROFORMA fields mirror the CUSTOMER fields one for one, each with its own token.
        /// </summary>
        public const string PROFORMA_COMPANY_ADDRESS = "Proforma company address";
        public const string PROFORMA_COMPANY_ADDRESS_VALUE = "[PROFORMA_COMPANY_ADDRESS]";
        public const string PROFORMA_COMPANY_NAME = "Proforma company name";
        public const string PROFORMA_COMPANY_VALUE = "[PROFORMA_COMPANY]";
        public const string PROFORMA_CONTACT_FIRSTNAME = "Proforma contact firstname";
        public const string PROFORMA_CONTACT_FIRSTNAME_VALUE = "[PROFORMA_CONTACT_FIRSTNAME]";
        public const string PROFORMA_CONTACT_LASTNAME = "Proforma contact lastname";
        public const string PROFORMA_CONTACT_LASTNAME_VALUE = "[PROFORMA_CONTACT_LASTNAME]";
        public const string PROFORMA_CONTACT_NAME = "Proforma contact name";
        public const string PROFORMA_CONTACT_TITLE = "Proforma contact title";
        public const string PROFORMA_CONTACT_TITLE_VALUE = "[PROFORMA_CONTACT_TITLE]";
        public const string PROFORMA_CONTACT_VALUE = "[PROFORMA_CONTACT]";
        public const string QUOTE_DATE_NAME = "Quote date";
        public const string QUOTE_DATE_VALUE = "[QUOTE_DATE]";
        public const string QUOTE_ID_NAME = "Quote id";
        public const string QUOTE_ID_VALUE = "[QUOTE_ID]";
        public const string QUOTE_OUTSTANDING_NAME = "Quote outstanding";
        public const string RECEIPT_DATE_NAME = "Receipt date";
        public const string RECEIPT_DATE_VALUE = "[RECEIPT_DATE]";
        public const string RECEIPT_ID_NAME = "Receipt id";
        public const string RECEIPT_ID_VALUE = "[RECEIPT_ID]";
        public const string RECEIPT_OUTSTANDING_NAME = "Receipt outstanding";
        /// <summary>
        /// This name also has no token of its own; TOTAL_EX_PAYMENTS_VALUE is the only token for
        /// that value.
        /// </summary>
        public const string RECEIPT_TOTAL_EX_PAYMENTS_NAME = "Receipt total ex payments";
        public const string SOURCE_COMPANY_NAME_NAME = "Your company name";
        public const string SOURCE_COMPANY_NAME_VALUE = "[SOURCE_COMPANY_NAME]";
        public const string STATEMENT_DATE_NAME = "Statement date";
        public const string STATEMENT_DATE_VALUE = "[STATEMENT_DATE]";
        public const string TOTAL_EX_PAYMENTS_VALUE = "[TOTAL_EX_PAYMENTS]";
    }

    /// <summary>
    /// The columns of an e-mail template's table.
    /// </summary>
    public static class PelviMexFieldNames
    {
        /// <summary>
        /// A template keeps a plain Body and an HtmlBody in separate columns, with HtmlEnabled as
        /// its own column beside them.
        /// </summary>
        public const string ID_NAME = "id";
        public const string CC_NAME = "CC";
        public const string BCC_NAME = "BCC";
        public const string BODY_NAME = "Body";
        public const string HTML_BODY_NAME = "HtmlBody";
        public const string HTML_ENABLED_NAME = "HtmlEnabled";
        public const string SUBJECT_NAME = "Subject";
        public const string ATTACHMENT_NAME = "Attachment";
    }
}
