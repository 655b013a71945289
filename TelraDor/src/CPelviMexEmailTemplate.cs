/*
 * Holds one email template (CC, BCC, subject, plain body, HTML body, attachment and an HTML flag)
 * and fills its placeholders with data from an invoice-style document or a customer statement. A
 * static Template method builds an instance from a default template and a table name, loads the
 * stored row through LoadData, which reaches GetFromRow, and then calls ReplaceFields.
 * ReplaceFields runs each of the five texts through a ReplaceStrings overload, which walks a field
 * set and switches on each placeholder token to pick the value to insert. The field-set builders
 * decide which tokens a document kind accepts, and only the HTML body gets the extra escaping from
 * HtmlSafe. CC and BCC are kept raw and are normalised to semicolon-separated lists each time they
 * are read.
 */
#region

using System;
using System.Data;
using System.Net;
using System.Security;
using Localization;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;

#endregion

namespace TelraDor
{
    /// <summary>
    /// All state sits in the private fields below, and LoadData and ReplaceFields change one
    /// instance in place, so a filled instance has lost its placeholders and cannot be filled again
    /// for another document.
    /// </summary>
    public sealed class CPelviMexEmailTemplate : IEmailTemplate, InterfaceData
    {
        #region Private Member Variables

        /// <summary>
        /// Kept for the object's lifetime, but the third constructor copies the default's values at
        /// construction time, so later changes to the default do not reach this template's fields.
        /// </summary>
        private readonly IEmailTemplate m_DefaultEmailTemplate;

        // string fields
        private string m_CC = "";
        /// <summary>
        /// CC and BCC are stored exactly as set or loaded; GetCC and GetBCC normalise them on every
        /// read, so the raw field and the getter can differ.
        /// </summary>
        private string m_BCC = "";
        private string m_Subject = "";
        /// <summary>
        /// The plain-text body; CreateHtmlEmailBody also uses it as the source whenever an HTML
        /// body has to be rebuilt.
        /// </summary>
        private string m_Body = "";
        /// <summary>
        /// Holds the XML text produced by CreateHtmlEmailBody or read from the table, not raw HTML,
        /// which is why values inserted into it go through HtmlSafe with a second escape.
        /// </summary>
        private string m_HtmlBody = "";

        /// <summary>
        /// ReplaceFields never touches this value, so placeholders in the attachment text are left
        /// as they are.
        /// </summary>
        private string m_Attachment = "";

        /// <summary>
        /// Only the third constructor assigns a table name from its argument; the other two leave
        /// it empty, and SaveData and LoadData pass whatever is here to CDataAccess.
        /// </summary>
        private string m_DataTableName = "";
        /// <summary>
        /// Stays false unless the first constructor is given true, SetHtmlEnabled is called, or
        /// GetFromRow reads it from the row.
        /// </summary>
        private bool m_HtmlEnabled;
        /// <summary>
        /// Starts at zero in the first constructor and at -1 in the other two, until GetFromRow or
        /// SetID assigns it.
        /// </summary>
        private int m_ID;

        #endregion

        #region Constructors

        // no default template specified
        public CPelviMexEmailTemplate(string CC, string BCC, string Subject, string Body, bool HtmlEnabled = false)
        {
            m_DefaultEmailTemplate = null;

            m_CC = CC;
            m_BCC = BCC;
            m_Subject = Subject;
            m_Body = Body;
            // The HTML body is built once here from the Body argument, so Body must not be null
            // because CreateHtmlEmailBody calls Replace on it. For example, a body of "Hi <b>"
            // becomes "<p>Hi &lt;b&gt;</p>" inside the HTML wrapper before the conversion to XML.
            m_HtmlBody = CreateHtmlEmailBody(Body);
            // The optional argument defaults to false, so every Default...Template factory below
            // produces a template with HTML turned off.
            m_HtmlEnabled = HtmlEnabled;
            // An empty table name means SaveData and LoadData on this instance pass an empty name
            // to CDataAccess unless the object is rebuilt with the table-name constructor.
            m_DataTableName = "";
            m_Attachment = "";
        }

        // for loading from database only
        public CPelviMexEmailTemplate()
        {
            // Every string field keeps its empty initial value, and HtmlEnabled stays false until
            // GetFromRow fills them from a row.
            m_DefaultEmailTemplate = null;
            // Assigned through the property, -1 here marks an instance that has not yet been given
            // an ID from a row.
            ID = -1;
        }

        /// <summary>
        /// Starts from a copy of the given default's addresses, texts and attachment, then points
        /// at TableName. LoadData later overwrites these values from the stored row. HtmlEnabled is
        /// not copied and stays false. With a null default, only the table name is set.
        /// </summary>
        public CPelviMexEmailTemplate(CPelviMexEmailTemplate DefaultEmailTemplate, string TableName)
        {
            m_DefaultEmailTemplate = DefaultEmailTemplate;
            ID = -1;
            // With a null default every text field keeps its empty initial value until LoadData
            // runs.
            if (m_DefaultEmailTemplate != null)
            {
                // GetCC and GetBCC return normalised lists, so the copied CC and BCC are already
                // in semicolon form rather than the default's raw text.
                m_CC = m_DefaultEmailTemplate.GetCC();
                m_BCC = m_DefaultEmailTemplate.GetBCC();
                m_Body = m_DefaultEmailTemplate.GetBody();
                // The default's HTML body is copied as it stands and is not rebuilt from the
                // copied plain body.
                m_HtmlBody = m_DefaultEmailTemplate.GetHtmlBody();
                m_Subject = m_DefaultEmailTemplate.GetSubject();
                m_Attachment = m_DefaultEmailTemplate.GetAttachment();
            }
            // The table name is set whether or not a default was given.
            m_DataTableName = TableName;
        }

        #endregion

        #region Property Overides

        /// <summary>
        /// Plain backing for m_ID; SetID, GetID and GetFromRow all read or write the ID through
        /// this property.
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        #endregion

        #region Private Member Functions

        /// <summary>
        /// Replaces Pattern with With only when With does not already occur anywhere in Copy,
        /// compared case-insensitively. For example, "a\nb" becomes "a&lt;br /&gt;b", but "x&lt;BR
        /// /&gt;\ny" is returned unchanged because "&lt;br /&gt;" is already present.
        /// </summary>
        private string ReplaceNotIn(string Copy, string Pattern, string With)
        {
            var FoundIndex = Copy.ToLower().IndexOf(With.ToLower());
            if (FoundIndex == -1)
            {
                // String.Replace swaps every "\n", so a Windows line ending "\r\n" becomes "\r<br
                // />" because only the line-feed character is matched.
                Copy = Copy.Replace(Pattern, With);
            }
            return Copy;
        }


        /// <summary>
        /// Only the HTML body passes true. That body is HTML kept as text inside XML (see
        /// HtmlToXmlEmbedded.HtmlToXml), so the value is escaped as HTML text, line breaks inside
        /// it become "&lt;br /&gt;" so that they show up in the rendered mail, and the result is
        /// escaped again for the XML. The subject, CC, BCC and plain body keep their values as
        /// they are.
        /// </summary>
        private string HtmlSafe(string Copy, bool FormatAsHtml)
        {
            // Worked trace for "A & B\nC" with FormatAsHtml true: HtmlEncode gives "A &amp; B\nC",
            // the newline becomes "<br />" to give "A &amp; B<br />C", and SecurityElement.Escape
            // gives "A &amp;amp; B&lt;br /&gt;C". Because HtmlEncode has already turned every "<"
            // into "&lt;", the "<br />" check in ReplaceNotIn cannot match here and every newline
            // is converted.
            return FormatAsHtml ? SecurityElement.Escape(ReplaceNotIn(WebUtility.HtmlEncode(Copy), "\n", "<br />")) : Copy;
        }

        private string ReplaceStrings(string EmailText, CInvoiceData InvoiceData, string BalanceOutstanding,
            string TotalExPayments, ContactDetail ContactDetail, CDataAccess DataAccess,
            EmailFields TemplateFields, bool FormatAsHtml = false)
        {
            // This must stay ahead of the field loop. Moving it after would also expand date
            // tokens that happen to appear inside substituted customer or company data.
            EmailText = DateExpander.ExpandString(DataAccess, InvoiceData.Date, EmailText);

            // Each replacement works on the output of the previous one, so a substituted value
            // that itself contains a placeholder handled later in the loop will be expanded as
            // well.
            foreach (var key in TemplateFields.Keys)
            {
                // The key is only the field's name; the value is the placeholder token that is
                // searched for in the text and that the switch dispatches on.
                var value = TemplateFields[key];
                // If building one value throws, that field is skipped and its placeholder stays in
                // the text. The loop then moves on to the remaining fields, so one bad value
                // cannot stop the whole template from filling.
                try
                {
                    // A token that matches none of the cases falls through with no change, so
                    // tokens in the set that are handled elsewhere, or not at all, leave the text
                    // as it is.
                    switch (value)
                    {
                        case CEmailFieldNames.OUTSTANDING_VALUE:
                            // The outstanding balance and the total before payments are inserted
                            // exactly as passed, without HtmlSafe, even when the HTML body is
                            // being filled.
                            EmailText = EmailText.Replace(value, BalanceOutstanding);
                            break;
                        case CEmailFieldNames.TOTAL_EX_PAYMENTS_VALUE:
                            EmailText = EmailText.Replace(value, TotalExPayments);
                            break;
                        case CEmailFieldNames.SOURCE_COMPANY_NAME_VALUE:
                            // Text values such as the company name go through HtmlSafe, so they
                            // are escaped only when the HTML body is filled and are inserted
                            // unchanged into the subject, CC, BCC and plain body.
                            EmailText = EmailText.Replace(value, HtmlSafe(DataAccess.CompanyData.Name, FormatAsHtml));
                            break;
                        case CEmailFieldNames.INVOICE_DATE_VALUE:
                        case CEmailFieldNames.QUOTE_DATE_VALUE:
                        case CEmailFieldNames.RECEIPT_DATE_VALUE:
                        case CEmailFieldNames.ORDER_DATE_VALUE:
                            // These four placeholders share the document date, so a single case
                            // serves every document kind. The same goes for the ID group below it.
                            EmailText = EmailText.Replace(value,
                                CDateFormatter.DateToString(DataAccess.CompanyData.DateFormat, InvoiceData.Date));
                            break;
                        case CEmailFieldNames.INVOICE_ID_VALUE:
                        case CEmailFieldNames.RECEIPT_ID_VALUE:
                        case CEmailFieldNames.QUOTE_ID_VALUE:
                        case CEmailFieldNames.ORDER_ID_VALUE:
                            // All four ID tokens receive the same InvoiceID, so which token a
                            // template uses depends only on the field set chosen for the document
                            // kind.
                            EmailText = EmailText.Replace(value, HtmlSafe(InvoiceData.InvoiceID, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_ADDRESS_VALUE:
                            EmailText = EmailText.Replace(value, HtmlSafe(DataAccess.CompanyData.Address, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_WEBSITE_VALUE:
                            EmailText = EmailText.Replace(value, HtmlSafe(DataAccess.CompanyData.Website, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_EMAIL_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.EmailAddress, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_PHONE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.PhoneNumber, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_MOBILE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.MobileNumber, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_FAX_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.FaxNumber, FormatAsHtml));
                            break;
                        case CEmailFieldNames.NOTES_VALUE:
                            EmailText = EmailText.Replace(value, HtmlSafe(InvoiceData.Notes, FormatAsHtml));
                            break;
                        // Quotes and orders take the free-text quote term. Invoices take the
                        // number of days when the term type is days, and the formatted due date
                        // for any other term type.
                        case CEmailFieldNames.PAYMENT_TERM_VALUE:
                            // Quotes and orders take the free-text term as is; for example, a
                            // quote term of "Valid for 14 days" appears word for word in the
                            // email.
                            if (InvoiceData.IsQuote || InvoiceData.IsOrder)
                            {
                                EmailText = EmailText.Replace(value, HtmlSafe(InvoiceData.QuoteTerm, FormatAsHtml));
                            }
                            else
                            {
                                // Example: with the days term type and PaymentTerm 30 the token
                                // becomes "30"; with any other term type it becomes the due date
                                // in the company's date format, and dates are inserted without
                                // HtmlSafe.
                                if (InvoiceData.TermType == (int) EPaymentTermType.EPT_TERM_DAYS)
                                {
                                    EmailText = EmailText.Replace(value,
                                        HtmlSafe(InvoiceData.PaymentTerm.ToString(), FormatAsHtml));
                                }
                                else
                                {
                                    EmailText = EmailText.Replace(value,
                                        CDateFormatter.DateToString(DataAccess.CompanyData.DateFormat,
                                            InvoiceData.DueDate));
                                }
                            }
                            break;
                        // The due date uses the same company date format as the document date, so
                        // both change together if CompanyData.DateFormat changes.
                        case CEmailFieldNames.DUE_DATE_VALUE:
                            EmailText = EmailText.Replace(value,
                                CDateFormatter.DateToString(DataAccess.CompanyData.DateFormat, InvoiceData.DueDate));
                            break;
                        case CEmailFieldNames.CUSTOMER_COMPANY_VALUE:
                        // The proforma tokens read the same customer data as the normal customer
                        // tokens; only the field set decides which of the two a template can use.
                        case CEmailFieldNames.PROFORMA_COMPANY_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(InvoiceData.CustomerData.CompanyName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_VALUE:
                        case CEmailFieldNames.PROFORMA_CONTACT_VALUE:
                            // All contact tokens read from the ContactDetail argument, not from
                            // InvoiceData, so the caller chooses which contact the email
                            // addresses.
                            EmailText = EmailText.Replace(value, HtmlSafe(ContactDetail.ContactName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_TITLE_VALUE:
                        case CEmailFieldNames.PROFORMA_CONTACT_TITLE_VALUE:
                            EmailText = EmailText.Replace(value, HtmlSafe(ContactDetail.Title, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME_VALUE:
                        case CEmailFieldNames.PROFORMA_CONTACT_FIRSTNAME_VALUE:
                            EmailText = EmailText.Replace(value, HtmlSafe(ContactDetail.FirstName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME_VALUE:
                        case CEmailFieldNames.PROFORMA_CONTACT_LASTNAME_VALUE:
                            EmailText = EmailText.Replace(value, HtmlSafe(ContactDetail.LastName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS_VALUE:
                        case CEmailFieldNames.PROFORMA_COMPANY_ADDRESS_VALUE:
                            // The customer address goes through HtmlSafe, so a multi-line address
                            // shows its line breaks as "<br />" in the HTML body while keeping raw
                            // newlines in the plain body.
                            EmailText = EmailText.Replace(value, HtmlSafe(InvoiceData.CustomerData.Address, FormatAsHtml));
                            break;
                    }
                }
#pragma warning disable 0168
                catch (Exception OutErr)
#pragma warning restore 0168
                {
                    // swallow, do nothing
                }
            }
            // The text comes back with every matched token replaced; tokens whose value threw, or
            // whose token is not in the field set, are still in it.
            return EmailText;
        }

        /// <summary>
        /// Statement variant. There is no date-expander pass and no outstanding or payment-term
        /// field here. The statement field set never adds the date expansion fields either.
        /// </summary>
        private string ReplaceStrings(string EmailText, CCustomerStatement StatementData, CCustomerData CustomerData,
            ContactDetail ContactDetail, CDataAccess DataAccess,
            EmailFields TemplateFields, bool FormatAsHtml = false)
        {
            // No date-expander pass runs in this overload, so the whole field set is handled by
            // the switch below.
            foreach (var key in TemplateFields.Keys)
            {
                var value = TemplateFields[key];
                try
                {
                    switch (value)
                    {
                        case CEmailFieldNames.SOURCE_COMPANY_NAME_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.Name, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_ADDRESS_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.Address, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_WEBSITE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.Website, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_EMAIL_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.EmailAddress, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_PHONE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.PhoneNumber, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_MOBILE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.MobileNumber, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_FAX_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.FaxNumber, FormatAsHtml));
                            break;
                        // The statement date uses the company date format and, like other dates,
                        // is inserted without HtmlSafe in every text.
                        case CEmailFieldNames.STATEMENT_DATE_VALUE:
                            EmailText = EmailText.Replace(value,
                                CDateFormatter.DateToString(DataAccess.CompanyData.DateFormat,
                                    StatementData.StatementDate));
                            break;
                        // Customer values come from the separate CustomerData argument rather than
                        // from the statement object.
                        case CEmailFieldNames.CUSTOMER_COMPANY_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(CustomerData.CompanyName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(ContactDetail.ContactName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_TITLE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(ContactDetail.Title, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(ContactDetail.FirstName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(ContactDetail.LastName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(CustomerData.Address, FormatAsHtml));
                            break;
                    }
                }
#pragma warning disable 0168
                catch (Exception OutErr)
#pragma warning restore 0168
                {
                    // swallow, do nothing
                }
            }
            // As in the invoice overload, a token whose value threw is left in the returned text.
            return EmailText;
        }

        /// <summary>
        /// Same field handling as the single-statement overload, but it reads the statement date
        /// from the date-range statement.
        /// </summary>
        private string ReplaceStrings(string EmailText, CCustomerStatementDateRange StatementData,
            CCustomerData CustomerData, ContactDetail ContactDetail,
            CDataAccess DataAccess, EmailFields TemplateFields, bool FormatAsHtml = false)
        {
            // The loop, switch and exception handling follow the single-statement overload; only
            // the statement type differs.
            foreach (var key in TemplateFields.Keys)
            {
                var value = TemplateFields[key];
                try
                {
                    switch (value)
                    {
                        case CEmailFieldNames.SOURCE_COMPANY_NAME_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.Name, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_ADDRESS_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.Address, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_WEBSITE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.Website, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_EMAIL_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.EmailAddress, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_PHONE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.PhoneNumber, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_MOBILE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.MobileNumber, FormatAsHtml));
                            break;
                        case CEmailFieldNames.COMPANY_FAX_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(DataAccess.CompanyData.FaxNumber, FormatAsHtml));
                            break;
                        // StatementDate here belongs to the date-range statement, formatted with
                        // the same company date format.
                        case CEmailFieldNames.STATEMENT_DATE_VALUE:
                            EmailText = EmailText.Replace(value,
                                CDateFormatter.DateToString(DataAccess.CompanyData.DateFormat,
                                    StatementData.StatementDate));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(ContactDetail.ContactName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_COMPANY_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(CustomerData.CompanyName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_TITLE_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(ContactDetail.Title, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(ContactDetail.FirstName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(ContactDetail.LastName, FormatAsHtml));
                            break;
                        case CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS_VALUE:
                            EmailText = EmailText.Replace(value,
                                HtmlSafe(CustomerData.Address, FormatAsHtml));
                            break;
                    }
                }
#pragma warning disable 0168
                catch (Exception OutErr)
#pragma warning restore 0168
                {
                    // swallow, do nothing
                }
            }
            // Returns the text with all matched statement tokens replaced.
            return EmailText;
        }

        #endregion

        #region Creation Functions

        /// <summary>
        /// Each factory returns a new instance with empty CC and BCC, HTML turned off, and an HTML
        /// body built from the default body text. These instances are normally passed as the
        /// DefaultTemplate to a Template method, where their values are the starting point before
        /// LoadData.
        /// </summary>
        public static CPelviMexEmailTemplate DefaultReceiptTemplate()
        {
            return new CPelviMexEmailTemplate("", "", DefaultEmailTexts.DEFAULT_RECEIPT_EMAIL_SUBJECT,
                DefaultEmailTexts.DEFAULT_RECEIPT_EMAIL_BODY);
        }

        /// <summary>
        /// Reminder templates use the invoice field set through ReminderTemplateFields, so this
        /// body can use the same placeholders as an invoice.
        /// </summary>
        public static CPelviMexEmailTemplate DefaultReminderTemplate()
        {
            return new CPelviMexEmailTemplate("", "", DefaultEmailTexts.DEFAULT_REMINDER_EMAIL_SUBJECT,
                DefaultEmailTexts.DEFAULT_REMINDER_EMAIL_BODY);
        }

        public static CPelviMexEmailTemplate DefaultInvoiceTemplate()
        {
            return new CPelviMexEmailTemplate("", "", DefaultEmailTexts.DEFAULT_INVOICE_EMAIL_SUBJECT,
                DefaultEmailTexts.DEFAULT_INVOICE_EMAIL_BODY);
        }

        public static CPelviMexEmailTemplate DefaultQuoteTemplate()
        {
            return new CPelviMexEmailTemplate("", "", DefaultEmailTexts.DEFAULT_QUOTE_EMAIL_SUBJECT,
                DefaultEmailTexts.DEFAULT_QUOTE_EMAIL_BODY);
        }

        public static CPelviMexEmailTemplate DefaultOrderTemplate()
        {
            return new CPelviMexEmailTemplate("", "", DefaultEmailTexts.DEFAULT_ORDER_EMAIL_SUBJECT,
                DefaultEmailTexts.DEFAULT_ORDER_EMAIL_BODY);
        }

        /// <summary>
        /// Credit-note templates pair with CreditNoteTemplateFields, which uses the receipt date
        /// and ID tokens.
        /// </summary>
        public static CPelviMexEmailTemplate DefaultCreditNoteTemplate()
        {
            return new CPelviMexEmailTemplate("", "", DefaultEmailTexts.DEFAULT_CREDIT_NOTE_EMAIL_SUBJECT,
                DefaultEmailTexts.DEFAULT_CREDIT_NOTE_EMAIL_BODY);
        }

        /// <summary>
        /// The statement default pairs with StatementTemplateFields and the statement Template
        /// overloads, which have no date-expander pass.
        /// </summary>
        public static CPelviMexEmailTemplate DefaultStatementTemplate()
        {
            return new CPelviMexEmailTemplate("", "", DefaultEmailTexts.DEFAULT_STATEMENT_EMAIL_SUBJECT,
                DefaultEmailTexts.DEFAULT_STATEMENT_EMAIL_BODY);
        }

        /// <summary>
        /// Order matters. The template is loaded from the table first and only then filled. Filling
        /// before LoadData would let the stored text overwrite the substituted values.
        /// </summary>
        public static CPelviMexEmailTemplate Template(CInvoiceData Data, string Outstanding, string TotalExPayments,
            ContactDetail Contact, CDataAccess DataAccess, CPelviMexEmailTemplate DefaultTemplate, EmailFields Fields,
            string Table)
        {
            // fill in template data from database
            var CurrentTemplate = new CPelviMexEmailTemplate(DefaultTemplate, Table);
            // LoadData fills the instance from the first entry of the table, replacing the values
            // copied from the default.
            CurrentTemplate.LoadData(DataAccess);

            // swap out fields in the template
            CurrentTemplate.ReplaceFields(Data, Outstanding, TotalExPayments, Contact, DataAccess, Fields);

            // The filled template is returned but not saved; calling SaveData on it would write
            // the substituted texts, not the placeholders, into the table.
            return CurrentTemplate;
        }

        /// <summary>
        /// The contact comes from the customer's top general contact rather than a caller-supplied
        /// one.
        /// </summary>
        public static CPelviMexEmailTemplate Template(CCustomerStatement Data, CCustomerData Customer, CDataAccess DataAccess,
            CPelviMexEmailTemplate DefaultTemplate, EmailFields Fields, string Table)
        {
            // fill in template data from database
            var CurrentTemplate = new CPelviMexEmailTemplate(DefaultTemplate, Table);
            // Customer must not be null, because TopContact is called on it to pick the general
            // contact passed to ReplaceFields.
            CurrentTemplate.LoadData(DataAccess);

            // Replace the fields
            CurrentTemplate.ReplaceFields(Data, Customer,
                Customer.TopContact(DataAccess, (int) EContactTypes.ECT_GENERAL), DataAccess, Fields);

            // As with the invoice overload, the returned instance holds filled texts and is not
            // written back.
            return CurrentTemplate;
        }

        /// <summary>
        /// Same load-then-fill order as the single-statement overload, for a statement covering a
        /// date range.
        /// </summary>
        public static CPelviMexEmailTemplate Template(CCustomerStatementDateRange Data, CCustomerData Customer,
            CDataAccess DataAccess,
            CPelviMexEmailTemplate DefaultTemplate, EmailFields Fields, string Table)
        {
            // fill in template data from database
            var CurrentTemplate = new CPelviMexEmailTemplate(DefaultTemplate, Table);
            // LoadData has to come before ReplaceFields here too, or the stored row would
            // overwrite the filled texts.
            CurrentTemplate.LoadData(DataAccess);

            // Replace the fields
            CurrentTemplate.ReplaceFields(Data, Customer,
                Customer.TopContact(DataAccess, (int) EContactTypes.ECT_GENERAL), DataAccess, Fields);

            // Returns the filled date-range template without saving it.
            return CurrentTemplate;
        }

        /// <summary>
        /// All five texts go through the same substitution. Only the HTML body is called with
        /// FormatAsHtml set. Each call replaces the stored text, so placeholders are gone after the
        /// first call and a second call finds nothing to replace.
        /// </summary>
        public void ReplaceFields(CInvoiceData Data, string Outstanding, string TotalExPayments, ContactDetail Contact,
            CDataAccess DataAccess, EmailFields Fields)
        {
            // replace substitutable fields
            m_BCC = ReplaceStrings(m_BCC, Data, Outstanding, TotalExPayments, Contact, DataAccess, Fields);
            // CC and BCC are filled like the other texts, so a template can put a token such as
            // the company email into the copy list.
            m_CC = ReplaceStrings(m_CC, Data, Outstanding, TotalExPayments, Contact, DataAccess, Fields);
            m_Subject = ReplaceStrings(m_Subject, Data, Outstanding, TotalExPayments, Contact, DataAccess, Fields);
            // The plain body is filled without HTML escaping, so values go in exactly as stored.
            m_Body = ReplaceStrings(m_Body, Data, Outstanding, TotalExPayments, Contact, DataAccess, Fields);
            // Only this call passes true, so only the XML-form HTML body gets HtmlSafe's double
            // escaping and newline conversion.
            m_HtmlBody = ReplaceStrings(m_HtmlBody, Data, Outstanding, TotalExPayments, Contact, DataAccess, Fields,
                true);
        }

        /// <summary>
        /// Statement fill. Like the invoice fill, only the HTML body receives line-break
        /// conversion.
        /// </summary>
        public void ReplaceFields(CCustomerStatement Data, CCustomerData Customer, ContactDetail Contact,
            CDataAccess DataAccess, EmailFields Fields)
        {
            // replace substitutable fields
            m_BCC = ReplaceStrings(m_BCC, Data, Customer, Contact, DataAccess, Fields);
            // The statement overload of ReplaceStrings is chosen by the CCustomerStatement
            // argument type.
            m_CC = ReplaceStrings(m_CC, Data, Customer, Contact, DataAccess, Fields);
            m_Subject = ReplaceStrings(m_Subject, Data, Customer, Contact, DataAccess, Fields);
            m_Body = ReplaceStrings(m_Body, Data, Customer, Contact, DataAccess, Fields);
            // The HTML body again is the only text filled with FormatAsHtml set.
            m_HtmlBody = ReplaceStrings(m_HtmlBody, Data, Customer, Contact, DataAccess, Fields, true);
        }

        public void ReplaceFields(CCustomerStatementDateRange Data, CCustomerData Customer, ContactDetail Contact,
            CDataAccess DataAccess, EmailFields Fields)
        {
            // replace substitutable fields
            m_BCC = ReplaceStrings(m_BCC, Data, Customer, Contact, DataAccess, Fields);
            // The date-range overload of ReplaceStrings is chosen by the
            // CCustomerStatementDateRange argument type.
            m_CC = ReplaceStrings(m_CC, Data, Customer, Contact, DataAccess, Fields);
            m_Subject = ReplaceStrings(m_Subject, Data, Customer, Contact, DataAccess, Fields);
            m_Body = ReplaceStrings(m_Body, Data, Customer, Contact, DataAccess, Fields);
            // As in the other fills, the HTML body is filled last and is the only one escaped.
            m_HtmlBody = ReplaceStrings(m_HtmlBody, Data, Customer, Contact, DataAccess, Fields, true);
        }

        /// <summary>
        /// Receipts and reminders reuse the invoice field set, so they accept the same
        /// placeholders.
        /// </summary>
        public static EmailFields ReceiptTemplateFields()
        {
            // Returns a new invoice field set on each call, so receipts use the invoice date and
            // ID tokens.
            return InvoiceTemplateFields();
        }

        public static EmailFields ReminderTemplateFields()
        {
            // Also builds a new invoice field set, so a change to InvoiceTemplateFields changes
            // reminders and receipts too.
            return InvoiceTemplateFields();
        }

        /// <summary>
        /// Outstanding is added under the invoice-specific name but maps to the shared outstanding
        /// value. The date expansion fields are added last.
        /// </summary>
        public static EmailFields InvoiceTemplateFields()
        {
            // Each call builds a new collection, so callers can change the result without
            // affecting later calls.
            var TheDictionary = new EmailFields();
            // Each entry pairs a field name with the placeholder token that ReplaceStrings
            // searches for and switches on.
            TheDictionary.Add(CEmailFieldNames.SOURCE_COMPANY_NAME_NAME, CEmailFieldNames.SOURCE_COMPANY_NAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.INVOICE_DATE_NAME, CEmailFieldNames.INVOICE_DATE_VALUE);
            TheDictionary.Add(CEmailFieldNames.INVOICE_ID_NAME, CEmailFieldNames.INVOICE_ID_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_ADDRESS_NAME, CEmailFieldNames.COMPANY_ADDRESS_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_WEBSITE_NAME, CEmailFieldNames.COMPANY_WEBSITE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_EMAIL_NAME, CEmailFieldNames.COMPANY_EMAIL_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_PHONE_NAME, CEmailFieldNames.COMPANY_PHONE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_MOBILE_NAME, CEmailFieldNames.COMPANY_MOBILE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_FAX_NAME, CEmailFieldNames.COMPANY_FAX_VALUE);
            TheDictionary.Add(CEmailFieldNames.NOTES_NAME, CEmailFieldNames.NOTES_VALUE);
            // For an invoice, the payment-term token becomes either the number of days or the due
            // date, depending on the invoice's term type.
            TheDictionary.Add(CEmailFieldNames.PAYMENT_TERM_NAME, CEmailFieldNames.PAYMENT_TERM_VALUE);
            TheDictionary.Add(CEmailFieldNames.DUE_DATE_NAME, CEmailFieldNames.DUE_DATE_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_COMPANY_NAME, CEmailFieldNames.CUSTOMER_COMPANY_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_NAME, CEmailFieldNames.CUSTOMER_CONTACT_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_TITLE, CEmailFieldNames.CUSTOMER_CONTACT_TITLE_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME,
                CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME,
                CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS, CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS_VALUE);
            // This set has no total-before-payments entry, so the TotalExPayments argument has no
            // effect on invoice, receipt or reminder templates.
            TheDictionary.Add(CEmailFieldNames.INVOICE_OUTSTANDING_NAME, CEmailFieldNames.OUTSTANDING_VALUE);
            // The switch in ReplaceStrings names none of the seven date expansion constants; their
            // text is handled by DateExpander.ExpandString, which runs over the whole text before
            // the field loop.
            AddDateExpansionFields(TheDictionary);

            return TheDictionary;
        }

        /// <summary>
        /// Credit notes use the receipt date and ID names and add the total before payments.
        /// </summary>
        public static EmailFields CreditNoteTemplateFields()
        {
            // Unlike the invoice set, this one has no payment-term or due-date entries, so those
            // tokens stay unreplaced in credit-note texts.
            var TheDictionary = new EmailFields();
            TheDictionary.Add(CEmailFieldNames.SOURCE_COMPANY_NAME_NAME, CEmailFieldNames.SOURCE_COMPANY_NAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.RECEIPT_DATE_NAME, CEmailFieldNames.RECEIPT_DATE_VALUE);
            TheDictionary.Add(CEmailFieldNames.RECEIPT_ID_NAME, CEmailFieldNames.RECEIPT_ID_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_ADDRESS_NAME, CEmailFieldNames.COMPANY_ADDRESS_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_WEBSITE_NAME, CEmailFieldNames.COMPANY_WEBSITE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_EMAIL_NAME, CEmailFieldNames.COMPANY_EMAIL_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_PHONE_NAME, CEmailFieldNames.COMPANY_PHONE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_MOBILE_NAME, CEmailFieldNames.COMPANY_MOBILE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_FAX_NAME, CEmailFieldNames.COMPANY_FAX_VALUE);
            TheDictionary.Add(CEmailFieldNames.NOTES_NAME, CEmailFieldNames.NOTES_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_COMPANY_NAME, CEmailFieldNames.CUSTOMER_COMPANY_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_NAME, CEmailFieldNames.CUSTOMER_CONTACT_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_TITLE, CEmailFieldNames.CUSTOMER_CONTACT_TITLE_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME,
                CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME,
                CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS, CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS_VALUE);
            // Outstanding and total before payments are the only money values in this set, and
            // both are inserted exactly as the caller formatted them.
            TheDictionary.Add(CEmailFieldNames.RECEIPT_OUTSTANDING_NAME, CEmailFieldNames.OUTSTANDING_VALUE);
            TheDictionary.Add(CEmailFieldNames.RECEIPT_TOTAL_EX_PAYMENTS_NAME,
                CEmailFieldNames.TOTAL_EX_PAYMENTS_VALUE);
            AddDateExpansionFields(TheDictionary);

            return TheDictionary;
        }


        /// <summary>
        /// Quotes have no due-date entry; the payment-term token takes the quote's free-text term,
        /// because ReplaceStrings checks IsQuote first.
        /// </summary>
        public static EmailFields QuoteTemplateFields()
        {
            var TheDictionary = new EmailFields();
            TheDictionary.Add(CEmailFieldNames.SOURCE_COMPANY_NAME_NAME, CEmailFieldNames.SOURCE_COMPANY_NAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.QUOTE_DATE_NAME, CEmailFieldNames.QUOTE_DATE_VALUE);
            TheDictionary.Add(CEmailFieldNames.QUOTE_ID_NAME, CEmailFieldNames.QUOTE_ID_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_ADDRESS_NAME, CEmailFieldNames.COMPANY_ADDRESS_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_WEBSITE_NAME, CEmailFieldNames.COMPANY_WEBSITE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_EMAIL_NAME, CEmailFieldNames.COMPANY_EMAIL_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_PHONE_NAME, CEmailFieldNames.COMPANY_PHONE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_MOBILE_NAME, CEmailFieldNames.COMPANY_MOBILE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_FAX_NAME, CEmailFieldNames.COMPANY_FAX_VALUE);
            TheDictionary.Add(CEmailFieldNames.NOTES_NAME, CEmailFieldNames.NOTES_VALUE);
            TheDictionary.Add(CEmailFieldNames.PAYMENT_TERM_NAME, CEmailFieldNames.PAYMENT_TERM_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_COMPANY_NAME, CEmailFieldNames.CUSTOMER_COMPANY_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_NAME, CEmailFieldNames.CUSTOMER_CONTACT_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_TITLE, CEmailFieldNames.CUSTOMER_CONTACT_TITLE_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME,
                CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME,
                CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS, CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS_VALUE);
            // The quote-specific outstanding name maps to the same outstanding token as the
            // invoice and order sets.
            TheDictionary.Add(CEmailFieldNames.QUOTE_OUTSTANDING_NAME, CEmailFieldNames.OUTSTANDING_VALUE);
            AddDateExpansionFields(TheDictionary);

            return TheDictionary;
        }

        /// <summary>
        /// Orders use the proforma customer names. These map to the same customer data as the
        /// normal customer fields.
        /// </summary>
        public static EmailFields OrderTemplateFields()
        {
            // Orders use the order date and ID tokens, which ReplaceStrings fills with the same
            // document date and ID as the other document kinds.
            var TheDictionary = new EmailFields();
            TheDictionary.Add(CEmailFieldNames.SOURCE_COMPANY_NAME_NAME, CEmailFieldNames.SOURCE_COMPANY_NAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.ORDER_DATE_NAME, CEmailFieldNames.ORDER_DATE_VALUE);
            TheDictionary.Add(CEmailFieldNames.ORDER_ID_NAME, CEmailFieldNames.ORDER_ID_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_ADDRESS_NAME, CEmailFieldNames.COMPANY_ADDRESS_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_WEBSITE_NAME, CEmailFieldNames.COMPANY_WEBSITE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_EMAIL_NAME, CEmailFieldNames.COMPANY_EMAIL_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_PHONE_NAME, CEmailFieldNames.COMPANY_PHONE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_MOBILE_NAME, CEmailFieldNames.COMPANY_MOBILE_VALUE);
            TheDictionary.Add(CEmailFieldNames.COMPANY_FAX_NAME, CEmailFieldNames.COMPANY_FAX_VALUE);
            TheDictionary.Add(CEmailFieldNames.NOTES_NAME, CEmailFieldNames.NOTES_VALUE);
            // For orders, the payment-term token takes the free-text quote term because
            // ReplaceStrings also checks IsOrder.
            TheDictionary.Add(CEmailFieldNames.PAYMENT_TERM_NAME, CEmailFieldNames.PAYMENT_TERM_VALUE);
            TheDictionary.Add(CEmailFieldNames.PROFORMA_COMPANY_NAME, CEmailFieldNames.PROFORMA_COMPANY_VALUE);
            TheDictionary.Add(CEmailFieldNames.PROFORMA_CONTACT_NAME, CEmailFieldNames.PROFORMA_CONTACT_VALUE);
            TheDictionary.Add(CEmailFieldNames.PROFORMA_CONTACT_TITLE, CEmailFieldNames.PROFORMA_CONTACT_TITLE_VALUE);
            TheDictionary.Add(CEmailFieldNames.PROFORMA_CONTACT_FIRSTNAME,
                CEmailFieldNames.PROFORMA_CONTACT_FIRSTNAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.PROFORMA_CONTACT_LASTNAME,
                CEmailFieldNames.PROFORMA_CONTACT_LASTNAME_VALUE);
            TheDictionary.Add(CEmailFieldNames.PROFORMA_COMPANY_ADDRESS, CEmailFieldNames.PROFORMA_COMPANY_ADDRESS_VALUE);
            // Like the other document sets, the outstanding entry is added just before the date
            // expansion fields.
            TheDictionary.Add(CEmailFieldNames.ORDER_OUTSTANDING_NAME, CEmailFieldNames.OUTSTANDING_VALUE);
            AddDateExpansionFields(TheDictionary);

            return TheDictionary;
        }

        /// <summary>
        /// Statements have no date expansion fields, matching their substitution overloads.
        /// </summary>
        public static EmailFields StatementTemplateFields()
        {
            // Its fourteen tokens match the fourteen cases in each statement substitution overload
            // one to one, so a field added here needs a case in both overloads as well.
            var TheDictionary = new EmailFields
            {
                {CEmailFieldNames.SOURCE_COMPANY_NAME_NAME, CEmailFieldNames.SOURCE_COMPANY_NAME_VALUE},
                {CEmailFieldNames.COMPANY_ADDRESS_NAME, CEmailFieldNames.COMPANY_ADDRESS_VALUE},
                {CEmailFieldNames.COMPANY_WEBSITE_NAME, CEmailFieldNames.COMPANY_WEBSITE_VALUE},
                {CEmailFieldNames.COMPANY_EMAIL_NAME, CEmailFieldNames.COMPANY_EMAIL_VALUE},
                {CEmailFieldNames.COMPANY_PHONE_NAME, CEmailFieldNames.COMPANY_PHONE_VALUE},
                {CEmailFieldNames.COMPANY_MOBILE_NAME, CEmailFieldNames.COMPANY_MOBILE_VALUE},
                {CEmailFieldNames.COMPANY_FAX_NAME, CEmailFieldNames.COMPANY_FAX_VALUE},
                {CEmailFieldNames.STATEMENT_DATE_NAME, CEmailFieldNames.STATEMENT_DATE_VALUE},
                {CEmailFieldNames.CUSTOMER_COMPANY_NAME, CEmailFieldNames.CUSTOMER_COMPANY_VALUE},
                {CEmailFieldNames.CUSTOMER_CONTACT_NAME, CEmailFieldNames.CUSTOMER_CONTACT_VALUE},
                {CEmailFieldNames.CUSTOMER_CONTACT_TITLE, CEmailFieldNames.CUSTOMER_CONTACT_TITLE_VALUE},
                {CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME, CEmailFieldNames.CUSTOMER_CONTACT_FIRSTNAME_VALUE},
                {CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME, CEmailFieldNames.CUSTOMER_CONTACT_LASTNAME_VALUE},
                {CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS, CEmailFieldNames.CUSTOMER_COMPANY_ADDRESS_VALUE}
            };
            return TheDictionary;
        }

        // fields expanded by the date expander
        private static void AddDateExpansionFields(EmailFields TheDictionary)
        {
            // Appends seven name and token pairs; it is called last by the invoice, credit-note,
            // quote and order builders.
            TheDictionary.Add(CEmailFieldNames.DATE_EXPANSION_1_NAME, CEmailFieldNames.DATE_EXPANSION_1_VALUE);
            TheDictionary.Add(CEmailFieldNames.DATE_EXPANSION_2_NAME, CEmailFieldNames.DATE_EXPANSION_2_VALUE);
            TheDictionary.Add(CEmailFieldNames.DATE_EXPANSION_3_NAME, CEmailFieldNames.DATE_EXPANSION_3_VALUE);
            TheDictionary.Add(CEmailFieldNames.DATE_EXPANSION_4_NAME, CEmailFieldNames.DATE_EXPANSION_4_VALUE);
            TheDictionary.Add(CEmailFieldNames.DATE_EXPANSION_5_NAME, CEmailFieldNames.DATE_EXPANSION_5_VALUE);
            TheDictionary.Add(CEmailFieldNames.DATE_EXPANSION_6_NAME, CEmailFieldNames.DATE_EXPANSION_6_VALUE);
            TheDictionary.Add(CEmailFieldNames.DATE_EXPANSION_7_NAME, CEmailFieldNames.DATE_EXPANSION_7_VALUE);
        }

        // Makes the html email body from the plain text body,
        // embedded within the html email template.
        private static string CreateHtmlEmailBody(string EmailBody)
        {
            // MAke sure the Body doesn't have HTML formatting
            EmailBody = EmailBody.Replace("<", "&lt;");
            // Only the body is escaped, and before it is wrapped, so the wrapper template's own
            // tags pass through untouched.
            EmailBody = EmailBody.Replace(">", "&gt;");
            // Newlines in the body are not converted here; the whole body becomes a single
            // paragraph.
            EmailBody = "<p>" + EmailBody + "</p>";

            // Embed template within HTML template
            var TheEmailText = DefaultEmailTexts.HTML_EMAIL_TEMPLATE_BEFORE + EmailBody +
                               DefaultEmailTexts.HTML_EMAIL_TEMPLATE_AFTER;

            // convert HTML email to XML
            var TheXmlEmailText = HtmlToXmlEmbedded.HtmlToXml(TheEmailText).TheXml;

            // The XML form is what m_HtmlBody stores, which is why later insertions into it need
            // the extra escape in HtmlSafe.
            return TheXmlEmailText;
        }

        #endregion

        #region Database Access Class

        /// <summary>
        /// Saves this template as the first entry of its table.
        /// </summary>
        public void SaveData(CDataAccess DataAccess)
        {
            // The table name comes from m_DataTableName, so this only targets a named table for
            // instances built with the table-name constructor.
            DataAccess.SaveItemAsFirstEntry(this, m_DataTableName);
        }

        /// <summary>
        /// Fills this object from the first entry of its table through GetFromRow.
        /// </summary>
        public void LoadData(CDataAccess DataAccess)
        {
            // All fields come from the row, so any values set earlier, including those copied from
            // a default, are replaced.
            DataAccess.GetFirstEntry(this, m_DataTableName);
        }

        // Interface Functions
        public string GetCC()
        {
            var CurrentEmail = m_CC.Trim();
            CurrentEmail = CurrentEmail.Replace(",", ";");
            // The loop is needed because one Replace pass on ";;;;" gives ";;", and only the
            // second pass gives ";". Empty entries are collapsed, but a trailing separator stays,
            // so "a,b," becomes "a;b;".
            while (CurrentEmail.Contains(";;"))
            {
                CurrentEmail = CurrentEmail.Replace(";;", ";");
            }
            return CurrentEmail;
        }

        public void SetCC(string Val)
        {
            // Stored raw; the normalised form is only produced when GetCC is called.
            m_CC = Val;
        }

        /// <summary>
        /// Same normalisation as GetCC, applied to the BCC list.
        /// </summary>
        public string GetBCC()
        {
            // Kept separate from GetCC, so a change to one list's normalisation does not reach the
            // other.
            var CurrentEmail = m_BCC.Trim();
            CurrentEmail = CurrentEmail.Replace(",", ";");
            while (CurrentEmail.Contains(";;"))
            {
                CurrentEmail = CurrentEmail.Replace(";;", ";");
            }
            return CurrentEmail;
        }

        public void SetBCC(string Val)
        {
            // Like SetCC, this stores the value as given, without normalising it.
            m_BCC = Val;
        }

        public string GetSubject()
        {
            // After ReplaceFields this returns the filled subject, with every matched token
            // replaced.
            return m_Subject;
        }

        public void SetSubject(string Val)
        {
            m_Subject = Val;
        }

        public string GetBody()
        {
            return m_Body;
        }

        public void SetBody(string Val)
        {
            // Setting the plain body does not rebuild the HTML body, so the two can drift apart
            // unless SetHtmlBody is also called.
            m_Body = Val;
        }

        public string GetHtmlBody()
        {
            // Returns the XML form of the HTML body, not the raw HTML that was wrapped.
            return m_HtmlBody;
        }

        public void SetHtmlBody(string Val)
        {
            m_HtmlBody = Val;
        }

        public bool GetHtmlEnabled()
        {
            // The flag is stored and saved with the template, but nothing here chooses between the
            // plain and HTML bodies based on it.
            return m_HtmlEnabled;
        }

        public void SetHtmlEnabled(bool Val)
        {
            m_HtmlEnabled = Val;
        }

        public string GetAttachment()
        {
            // The attachment value is returned exactly as stored or copied; no substitution is
            // applied to it.
            return m_Attachment;
        }

        public void SetAttachment(string Val)
        {
            m_Attachment = Val;
        }


        /// <summary>
        /// Rebuilds the HTML body from the plain body whenever the stored HTML is empty, so a
        /// template always comes back with an HTML body. Always returns true.
        /// </summary>
        public bool GetFromRow(DataRow Row)
        {
            // The ID is read through the property, so GetID reflects the row's ID after loading.
            ID = DataGetterSetters.GetInt32(PelviMexFieldNames.ID_NAME, Row);
            m_CC = DataGetterSetters.GetString(PelviMexFieldNames.CC_NAME, Row);
            m_BCC = DataGetterSetters.GetString(PelviMexFieldNames.BCC_NAME, Row);
            m_Body = DataGetterSetters.GetString(PelviMexFieldNames.BODY_NAME, Row);
            // An empty stored HTML body is treated as missing and rebuilt just below from the
            // plain body.
            m_HtmlBody = DataGetterSetters.GetString(PelviMexFieldNames.HTML_BODY_NAME, Row);
            // This check has to run after the plain body has been read, because the rebuild uses
            // m_Body.
            if (m_HtmlBody == "")
            {
                m_HtmlBody = CreateHtmlEmailBody(m_Body);
            }
            // The HTML flag is read from the row, so a template built from a default gets whatever
            // flag was saved, not the default's.
            m_HtmlEnabled = DataGetterSetters.GetBool(PelviMexFieldNames.HTML_ENABLED_NAME, Row);
            m_Subject = DataGetterSetters.GetString(PelviMexFieldNames.SUBJECT_NAME, Row);
            m_Attachment = DataGetterSetters.GetString(PelviMexFieldNames.ATTACHMENT_NAME, Row);
            // The result is true regardless of what the row contained.
            return true;
        }

        /// <summary>
        /// CC and BCC are written through their getters, so the stored lists are already
        /// normalised. ID is not written to the row.
        /// </summary>
        public bool AddToRow(DataRow Row)
        {
            // Because the getters normalise, saving a raw list such as "a,,b" stores "a;b".
            Row[PelviMexFieldNames.CC_NAME] = GetCC();
            Row[PelviMexFieldNames.BCC_NAME] = GetBCC();
            Row[PelviMexFieldNames.BODY_NAME] = GetBody();
            // The stored HTML body is kept on later loads, because GetFromRow rebuilds it only
            // when empty.
            Row[PelviMexFieldNames.HTML_BODY_NAME] = GetHtmlBody();
            // The HTML flag is written as a boolean column value.
            Row[PelviMexFieldNames.HTML_ENABLED_NAME] = GetHtmlEnabled();
            Row[PelviMexFieldNames.SUBJECT_NAME] = GetSubject();
            Row[PelviMexFieldNames.ATTACHMENT_NAME] = GetAttachment();
            return true;
        }

        /// <summary>
        /// Mirrors the ID property; the value set here lives only in memory, because AddToRow does
        /// not write it to the row.
        /// </summary>
        public void SetID(int TheID)
        {
            ID = TheID;
        }

        public int GetID()
        {
            // Returns whatever GetFromRow or SetID last assigned, or the starting value from the
            // constructor.
            return ID;
        }

        #endregion
    }
}
