/*
 * Holds a customer or supplier record in private fields behind properties, and moves it between
 * two storage forms: XML elements through LoadFromData and AddToData, and data rows through
 * GetFromRow and AddToRow. CopyInto copies a record by an XML round trip, while Clone makes a
 * memberwise copy. The form methods pick a document template for this record and fall back to the
 * company's selection held by CDataAccess. Three comparison methods check different sets of
 * fields. The unique ID comes from the contacts list when a CDataAccess is given to the
 * constructor, and the numeric ID is set from a row or by callers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using PelviMexUtilities;
using TalsaRia;
using PelviMexDatabaseUtilities;


namespace TelraDor {
    /// <summary>
    /// Holds one customer or supplier record. Every field is copied through XML or a data row, so a
    /// new field must be added to the load and save methods in both formats, and to the comparisons
    /// where it should count.
    /// </summary>
    public sealed class CCustomerData : InterfaceData {
        public static readonly string FILE_NAME = "Customers";
        public static readonly string SUPPLIER_FILE_NAME = "Suppliers";

        // tell us what type of data is stored in here
        public enum T_TYPE {
            /// <summary>
            /// The numeric values are part of the stored type, so they must not be renumbered.
            /// </summary>
            Customers = 0   // false - Customer
           ,Suppliers = 1   // true - Supplier
        }




        /// <summary>
        /// Pairs with m_CreditLimit. It is stored as "1" or "0" in XML and as a bool in a row.
        /// MatchIgnoreUniqueID is the only comparison that reads it.
        /// </summary>
        private bool m_UseCreditLimit = false;
        private int m_ID = 0;
        /// <summary>
        /// 0 is T_TYPE.Customers. Both constructors set the type anyway.
        /// </summary>
        private T_TYPE m_Type = 0;
        /// <summary>
        /// String fields start as "" rather than null because the empty checks in this class
        /// compare with "", and AddressOnOneLine calls Replace on the address fields.
        /// </summary>
        private string m_CompanyName = "";
        private string m_FirstName = "";
        private string m_Title = "";
        private string m_TaxNumber = "";
        private string m_Address = "";
        private string m_DeliveryAddress = "";
        private string m_Telephone = "";
        private string m_Mobile = "";
        private string m_Fax = "";
        /// <summary>
        /// Loads fill this object in place and do not replace it. A shallow clone that shares it
        /// therefore sees any payment term loaded into the other record.
        /// </summary>
        private CPaymentTerm m_PaymentTerm = new CPaymentTerm();
        private string m_EmailAddress = "";
        private string m_Website = "";
        private string m_Notes = "";
        private string m_LastName = "";
        private string m_AccountNumber = "";
        /// <summary>
        /// Separate from the numeric m_ID. The Equals overloads check it before any other field.
        /// </summary>
        private string m_UniqueID = "";
        private string m_BankAccountName = "";
        private string m_BankSortCode = "";
        private string m_BankAccountNumber = "";
        private string m_MakeChequesTo = "";
        /// <summary>
        /// Set to today at construction. Neither the XML nor the row methods read or write it, so
        /// it keeps whatever value was set in memory.
        /// </summary>
        private DateTime m_StatementDate = DateTime.Today;




        /// <summary>
        /// Backs the six template file name properties. Both loads replace it with a new object, so
        /// names set before a load are lost.
        /// </summary>
        private CTemplateSelection m_TemplateSelection = new CTemplateSelection();

        private string m_CustomString1 = "";
        private string m_CustomString2 = "";
        /// <summary>
        /// Also the fallback when the XML date cannot be parsed.
        /// </summary>
        private DateTime m_CustomDate1 = DateTime.Today;

        /// <summary>
        /// -1 is also the value LoadFromData uses when the PriceBandID element is missing.
        /// </summary>
        private int m_PriceBandID = -1;
        /// <summary>
        /// Written to XML in a fixed format. MatchIgnoreUniqueID is the only comparison that reads
        /// it.
        /// </summary>
        private decimal m_CreditLimit = 0.0m;

        /// <summary>
        /// An ID of -1 marks a record that has not been given a database ID.
        /// </summary>
        public CCustomerData() {
            // -1 is also the number RefreshAccountNumber would copy into a blank account number if
            // it ran before a real ID is set.
            this.ID = -1;
            this.DataType = T_TYPE.Customers;
        }

        /// <summary>
        /// Constructor for creating a new Customer or Supplier based on TheDataType parameter
        /// </summary>
        /// <param name="TheDataType"></param>
        public CCustomerData(CDataAccess DataAccess, T_TYPE TheDataType) {
            this.ID = -1;
            // Must be set before the lookup below, which chooses the contacts list by DataType.
            this.DataType = TheDataType;

            // Without data access the record has no unique ID until SetUniqueID or a load gives it
            // one.
            if (DataAccess == null) {
                m_UniqueID = "";
                return;
            }
            // ContactsList is asked for the list that matches this record's type, and that list
            // supplies the new ID.
            m_UniqueID = DataAccess.ContactsList(this.DataType).UniqueCustomerID();
        }



        #region Properties
        /// <summary>
        //
        // Unique identifier
        //
        /// </summary>
        public int ID {
            get {
                return m_ID;
            }
            set {
                // Writes the same field as SetID. GetFromRow sets it from the row's id column, and
                // the XML methods never touch it.
                m_ID = value;
            }
        }

        /// <summary>
        //
        // Is this a Supplier?
        //
        /// </summary>
        public T_TYPE DataType {
            get {
                return m_Type;
            }
            set {
                // Neither the XML load nor the row load sets the type, so the caller must set it
                // for a loaded record.
                m_Type = value;
            }
        }

        /// <summary>
        /// Builds a new ContactDetail from the current field values on every read. Edits made to
        /// the returned object are not written back.
        /// </summary>
        public ContactDetail PrimaryContact {
            get {
                // The local variable is named ID, so inside this getter ID means the new
                // ContactDetail, not the record's ID property.
                ContactDetail ID = new ContactDetail();

                // True for customers and false for suppliers.
                ID.Customer = this.DataType == T_TYPE.Customers;
                ID.EmailAddress = this.EmailAddress;
                ID.FirstName = this.FirstName;
                ID.LastName = this.LastName;
                ID.MobileNumber = this.MobileNumber;
                ID.PhoneNumber = this.PhoneNumber;
                ID.Title = this.Title;

                return ID;
            }
        }

        #endregion

        /// <summary>
        /// Reads the company-wide options and ignores this record. A null DataAccess throws.
        /// </summary>
        public CTemplateOptions GetTemplateOptions(CDataAccess DataAccess) {
            return DataAccess.CompanyData.TemplateOptions;
        }

        /// <summary>
        /// Returns null when there is no data access. With the default PriceBandID of -1, the
        /// result depends on what BandWithID returns for that value.
        /// </summary>
        public PriceBand PriceBand(CDataAccess DataAccess) {
            if (DataAccess == null) {
                return null;
            }

            return DataAccess.PriceBands.BandWithID(m_PriceBandID);
        }

        public bool UseCreditLimit {
            get { return m_UseCreditLimit; }
            set { m_UseCreditLimit = value; }
        }

        public decimal CreditLimit
        {
            get { return m_CreditLimit; }
            set { m_CreditLimit = value; }
        }

        public int PriceBandID
        {
            get { return m_PriceBandID; }
            set { m_PriceBandID = value; }
        }

        /// <summary>
        /// Returns at most 75 characters of the text before the first CR. The part before a CR is
        /// trimmed, but text with no CR is not. For example, "  Call first\r\nThen..." gives "Call
        /// first".
        /// </summary>
        public string FirstLineNotes()
        {
            if (m_Notes == "")
            {
                return "";
            }

            string FirstLine = "";
            // Only CR is searched for. A note that breaks lines with some other character counts
            // as one line: it is cut at 75 characters and not trimmed.
            int FirstEOLPosition = m_Notes.IndexOf(CGlobalVariables.CR);
            if (FirstEOLPosition != -1)
            {
                // Trimming happens before the cut, so leading spaces do not use up the 75
                // characters.
                FirstLine = m_Notes.Substring(0, FirstEOLPosition).Trim();
                if (FirstLine.Length > 75)
                {
                    FirstLine = FirstLine.Substring(0, 75);
                }
            }
            else 
            {
                // Example: a 100-character note with no CR returns its first 75 characters,
                // leading spaces included.
                if (m_Notes.Length > 75)
                {
                    FirstLine = m_Notes.Substring(0, 75);
                }
                else 
                {
                    FirstLine = m_Notes;
                }
            }

            return FirstLine;
        }

        public DateTime CustomDate1
        {
            get { return m_CustomDate1; }
            set { m_CustomDate1 = value; }
        }

        public string CustomString1
        {
            get { return m_CustomString1; }
            set { m_CustomString1 = value; }
        }

        public string CustomString2
        {
            get { return m_CustomString2; }
            set { m_CustomString2 = value; }
        }

        public string AccountNumber
        {
            get { return m_AccountNumber; }
            set { m_AccountNumber = value; }
        }

        public string BankAccountName
        {
            get { return m_BankAccountName; }
            set { m_BankAccountName = value; }
        }

        public string BankSortCode
        {
            get { return m_BankSortCode; }
            set { m_BankSortCode = value; }
        }

        public string BankAccountNumber
        {
            get { return m_BankAccountNumber; }
            set { m_BankAccountNumber = value; }
        }

        public string MakeChequesTo
        {
            get { return m_MakeChequesTo; }
            set { m_MakeChequesTo = value; }
        }

        public string StatementTemplateFileName
        {
            // Each template property reads and writes m_TemplateSelection directly, so a value set
            // here is carried by both save formats.
            get { return m_TemplateSelection.StatementTemplateFileName; }
            set { m_TemplateSelection.StatementTemplateFileName = value; }
        }

        public string InvoiceTemplateFileName {
            // The invoice template uses the selection's general TemplateFileName slot. InvoiceForm
            // falls back to the same slot on the company selection.
            get { return m_TemplateSelection.TemplateFileName; }
            set { m_TemplateSelection.TemplateFileName = value; }
        }

        public string CreditNoteTemplateFileName {
            get { return m_TemplateSelection.CreditNoteTemplateFileName; }
            set { m_TemplateSelection.CreditNoteTemplateFileName = value; }
        }

        public string DeliveryNoteTemplateFileName {
            get { return m_TemplateSelection.DeliveryNoteTemplateFileName; }
            set { m_TemplateSelection.DeliveryNoteTemplateFileName = value; }
        }

        public string QuoteTemplateFileName {
            get { return m_TemplateSelection.QuoteTemplateFileName; }
            set { m_TemplateSelection.QuoteTemplateFileName = value; }
        }

        public string OrderTemplateFileName {
            get { return m_TemplateSelection.OrderTemplateFileName; }
            set { m_TemplateSelection.OrderTemplateFileName = value; }
        }

        /// <summary>
        /// Uses this record's invoice template when one is named and it opens. Otherwise it uses
        /// the company template. The other form methods below follow the same fallback.
        /// </summary>
        public CParentForm InvoiceForm(CDataAccess DataAccess) {
            string NameOfTemplateToUse = this.InvoiceTemplateFileName;
            if (NameOfTemplateToUse != "") {
                // DataAccess is used here and on the fallback path, so a null DataAccess throws
                // whether or not a template is named.
                CParentForm Form = CTemplateSelection.OpenForm(NameOfTemplateToUse, DataAccess.TemplateManager);

                if (Form != null) {
                    return Form;
                }
            }

            // Whatever OpenForm returns for the company template is passed back unchanged, null
            // included.
            return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.TemplateFileName, DataAccess.TemplateManager);
        }

        public CParentForm DeliveryNoteForm(CDataAccess DataAccess) {
            // Each form method has to read its own slot both here and on the company fallback.
            // Mixing the slots up would make a record fall back to another document's template.
            string NameOfTemplateToUse = this.DeliveryNoteTemplateFileName;
            if (NameOfTemplateToUse != "") {
                CParentForm Form = CTemplateSelection.OpenForm(NameOfTemplateToUse, DataAccess.TemplateManager);

                if (Form != null) {
                    return Form;
                }
            }

            // The fallback is the delivery note slot of the company selection.
            return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.DeliveryNoteTemplateFileName, DataAccess.TemplateManager);
        }

        public CParentForm CreditNoteForm(CDataAccess DataAccess) {
            string NameOfTemplateToUse = this.CreditNoteTemplateFileName;
            if (NameOfTemplateToUse != "") {
                CParentForm Form = CTemplateSelection.OpenForm(NameOfTemplateToUse, DataAccess.TemplateManager);

                if (Form != null) {
                    return Form;
                }
            }

            // The fallback is the credit note slot of the company selection.
            return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.CreditNoteTemplateFileName, DataAccess.TemplateManager);
        }

        public CParentForm QuoteForm(CDataAccess DataAccess) {
            string NameOfTemplateToUse = this.QuoteTemplateFileName;
            if (NameOfTemplateToUse != "") {
                CParentForm Form = CTemplateSelection.OpenForm(NameOfTemplateToUse, DataAccess.TemplateManager);

                if (Form != null) {
                    return Form;
                }
            }

            // The fallback is the quote slot of the company selection.
            return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.QuoteTemplateFileName, DataAccess.TemplateManager);
        }

        public CParentForm OrderForm(CDataAccess DataAccess) {
            string NameOfTemplateToUse = this.OrderTemplateFileName;
            if (NameOfTemplateToUse != "") {
                CParentForm Form = CTemplateSelection.OpenForm(NameOfTemplateToUse, DataAccess.TemplateManager);

                if (Form != null) {
                    return Form;
                }
            }

            // The fallback is the order slot of the company selection.
            return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.OrderTemplateFileName, DataAccess.TemplateManager);
        }

        public CParentForm StatementForm(CDataAccess DataAccess)
        {
            string NameOfTemplateToUse = this.StatementTemplateFileName;
            if (NameOfTemplateToUse != "")
            {
                CParentForm Form = CTemplateSelection.OpenForm(NameOfTemplateToUse, DataAccess.TemplateManager);

                if (Form != null)
                {
                    return Form;
                }
            }

            // The fallback is the statement slot of the company selection. The XML load clears the
            // record's own statement template unless the TemplateSelectionIsValid flag is set.
            return CTemplateSelection.OpenForm(DataAccess.CompanyData.TemplateSelection.StatementTemplateFileName, DataAccess.TemplateManager);
        }

        public DateTime StatementDate
        {
            get { return m_StatementDate; }
            set { m_StatementDate = value; }
        }

        /// <summary>
        /// Read-only so that the unique ID changes only through SetUniqueID or a load.
        /// </summary>
        public string UniqueID
        {
            get { return m_UniqueID; }
        }

        public void SetUniqueID(string ID)
        {
            // Any string is accepted, including "". Nothing here checks it against other records.
            m_UniqueID = ID;
        }

        #region Equality
        /// <summary>
        /// Compares field by field rather than by reference. Unlike the typed overload, it ignores
        /// TaxNumber. Both overloads ignore ID, type, account number, price band, credit limit,
        /// template choices and statement date. GetHashCode is not overridden, so hashed
        /// collections won't use this equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            CCustomerData p = obj as CCustomerData;
            if (p == null)
            {
                return false;
            }

            // The unique ID is checked first, so two records with identical details but different
            // unique IDs never compare equal. MatchIgnoreUniqueID handles that case.
            if (m_UniqueID == p.m_UniqueID)
            {
                // String == in C# is ordinal and case-sensitive, so "Acme" and "ACME" differ.
                if (m_CompanyName == p.m_CompanyName)
                {
                    // Payment terms are compared through CPaymentTerm.Equals, not by reference.
                    if (m_PaymentTerm.Equals(p.m_PaymentTerm))
                    {
                        // The joined ContactName is compared, not the three parts. For example,
                        // Title "Mr", FirstName "", LastName "Smith" equals Title "", FirstName
                        // "Mr", LastName "Smith", because both give "Mr Smith".
                        if (this.ContactName == (p.ContactName))
                        {
                            if (m_Address == p.m_Address)
                            {
                                if (m_DeliveryAddress == p.m_DeliveryAddress)
                                {
                                    if (m_Telephone == p.m_Telephone)
                                    {
                                        if (m_Mobile == p.m_Mobile &&
                                            m_Fax == p.m_Fax)
                                        {
                                            if (m_EmailAddress == p.m_EmailAddress &&
                                                m_Website == p.m_Website &&
                                                m_Notes == p.m_Notes)
                                            {
                                                // DateTime == compares ticks, so CustomDate1 values
                                                // on the same day but at different times are not
                                                // equal.
                                                if (m_BankAccountName == p.m_BankAccountName &&
                                                    m_BankSortCode == p.m_BankSortCode &&
                                                    m_BankAccountNumber == p.m_BankAccountNumber &&
                                                    m_MakeChequesTo == p.m_MakeChequesTo &&
                                                    m_CustomString1 == p.m_CustomString1 &&
                                                    m_CustomString2 == p.m_CustomString2 &&
                                                    m_CustomDate1 == p.m_CustomDate1)
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike the object overload, it also compares TaxNumber.
        /// </summary>
        public bool Equals(CCustomerData p)
        {
            // Overload choice follows the argument's compile-time type. When only TaxNumber
            // differs, a pair can compare equal through an object reference and unequal through
            // this overload.
            if (p == null)
            {
                return false;
            }

            if (m_UniqueID == p.m_UniqueID)
            {
                if (m_CompanyName == p.m_CompanyName)
                {
                    if (m_PaymentTerm.Equals(p.m_PaymentTerm))
                    {
                        if (this.ContactName == p.ContactName)
                        {
                            if (m_Address == p.m_Address)
                            {
                                if (m_DeliveryAddress == p.m_DeliveryAddress)
                                {
                                    // p.TaxNumber is the property, which returns p's m_TaxNumber
                                    // field.
                                    if (m_Telephone == p.m_Telephone && 
                                        m_Mobile == p.m_Mobile && 
                                        m_Fax == p.m_Fax && 
                                        m_TaxNumber == p.TaxNumber)
                                    {
                                        if (m_EmailAddress == p.m_EmailAddress && 
                                            m_Website == p.m_Website && 
                                            m_Notes == p.m_Notes)
                                        {
                                            if (m_BankAccountName == p.m_BankAccountName &&
                                                m_BankSortCode == p.m_BankSortCode &&
                                                m_BankAccountNumber == p.m_BankAccountNumber &&
                                                m_MakeChequesTo == p.m_MakeChequesTo &&
                                                m_CustomString1 == p.m_CustomString1 &&
                                                m_CustomString2 == p.m_CustomString2 &&
                                                m_CustomDate1 == p.m_CustomDate1) {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Used to spot the same contact under a different unique ID. Unlike Equals, it also
        /// compares the credit limit settings.
        /// </summary>
        public bool MatchIgnoreUniqueID(CCustomerData p)
        {
            if (p == null)
            {
                return false;
            }

            // UniqueID is never read here, so a record and its copy under a new unique ID match
            // when the other fields agree.
            if (m_CompanyName == p.m_CompanyName)
            {
                if (m_PaymentTerm.Equals(p.m_PaymentTerm))
                {
                    if (this.ContactName == (p.ContactName) &&
                        m_Address == p.m_Address &&
                        m_DeliveryAddress == p.m_DeliveryAddress)
                    {
                        if (m_Telephone == p.m_Telephone && 
                            m_Mobile == p.m_Mobile && 
                            m_Fax == p.m_Fax && 
                            m_TaxNumber == p.TaxNumber)
                        {
                            if (m_EmailAddress == p.m_EmailAddress && 
                                m_Website == p.m_Website && 
                                m_Notes == p.m_Notes)
                            {
                                // Decimal == compares values, so a credit limit of 100.0m matches
                                // 100m.
                                if (m_BankAccountName == p.m_BankAccountName &&
                                    m_BankSortCode == p.m_BankSortCode &&
                                    m_BankAccountNumber == p.m_BankAccountNumber &&
                                    m_MakeChequesTo == p.m_MakeChequesTo &&
                                    m_CustomString1 == p.m_CustomString1 && 
                                    m_CustomString2 == p.m_CustomString2 && 
                                    UseCreditLimit == p.UseCreditLimit &&
                                    m_CreditLimit == p.CreditLimit &&
                                    m_CustomDate1 == p.m_CustomDate1)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// A shallow copy: the payment term and template selection objects are shared with the
        /// original, so editing them through the clone changes both.
        /// </summary>
        public object Clone()
        {
            // ID and UniqueID are copied as well. The clone therefore compares Equals true against
            // the original and carries the same database ID until one of them changes.
            CCustomerData ClonedData = (CCustomerData)this.MemberwiseClone();
            return ClonedData;
        }

        public string CompanyName
        {
            get { return m_CompanyName; }
            set { m_CompanyName = value; }
        }

        public override string ToString()
        {
            // A record with an empty company name shows as "".
            return this.CompanyName;
        }

        /// <summary>
        /// Joins Title, FirstName and LastName with single spaces, skipping empty parts. For
        /// example, "Mr" + "" + "Smith" gives "Mr Smith".
        /// </summary>
        public string ContactName
        {
            get
            {
                // Only an exact "" counts as empty. A Title of " " is kept and then followed by a
                // separator, which gives a double space.
                string NewTitle = this.Title;
                if (m_FirstName != "")
                {
                    if (NewTitle != "")
                    {
                        // A separator is added only when something already comes before, so a
                        // record with only LastName "Smith" gives "Smith" with no leading space.
                        NewTitle = NewTitle + CGlobalVariables.SPACE;
                    }
                    NewTitle = NewTitle + m_FirstName;
                }

                if (m_LastName != "")
                {
                    if (NewTitle != "")
                    {
                        NewTitle = NewTitle + CGlobalVariables.SPACE;
                    }
                    NewTitle = NewTitle + m_LastName;
                }
                return NewTitle;
            }
        }
        
        public string FirstName
        {
            get { return m_FirstName; }
            set { m_FirstName = value; }
        }

        public string LastName
        {
            get { return m_LastName; }
            set { m_LastName = value; }
        }

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public string TaxNumber
        {
            get { return m_TaxNumber; }
            set { m_TaxNumber = value; }
        }

        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        /// <summary>
        /// Spaces are removed before CRs become spaces, so the spaces between words are lost and
        /// line breaks become the only separators. For example, "1 High St\rTown" becomes "1HighSt
        /// Town".
        /// </summary>
        public string AddressOnOneLine
        {
            get { 
                string addy = Address;

                addy = addy.Replace(CGlobalVariables.SPACE, "");
                addy = addy.Replace(CGlobalVariables.CR, CGlobalVariables.SPACE);
                return addy; 
            }
        }

        public string DeliveryAddress
        {
            get { return m_DeliveryAddress; }
            set { m_DeliveryAddress = value; }
        }

        public string DeliveryAddressOnOneLine
        {
            get
            {
                // Same steps as AddressOnOneLine, applied to the delivery address.
                string addy = DeliveryAddress;

                addy = addy.Replace(CGlobalVariables.SPACE, "");
                addy = addy.Replace(CGlobalVariables.CR, CGlobalVariables.SPACE);
                return addy;
            }
        }

        public string PhoneNumber
        {
            // Stored under "PhoneNumber" in both XML and the row, although the field is
            // m_Telephone.
            get { return m_Telephone; }
            set { m_Telephone = value; }
        }

        public string MobileNumber
        {
            get { return m_Mobile; }
            set { m_Mobile = value; }
        }

        public string FaxNumber
        {
            get { return m_Fax; }
            set { m_Fax = value; }
        }

        public CPaymentTerm PaymentTerm
        {
            get { return m_PaymentTerm; }
            set { m_PaymentTerm = value; }
        }

        public ContactDetail TopContact(CDataAccess DataAccess, int Mask) {
            // A new ContactDetailList is built from DataAccess and this record on each call.
            // Nothing is cached in this class.
            ContactDetailList Contacts = new ContactDetailList(DataAccess, this);

            return Contacts.TopContactFor(Mask);
        }

        public List<string> EmailsFor(CDataAccess DataAccess, int Mask, bool IncludePrimary = true) {
            // IncludePrimary is passed through unchanged. ContactDetailList decides which
            // addresses the mask selects.
            ContactDetailList Contacts = new ContactDetailList(DataAccess, this);

            return Contacts.EmailAddressesFor(Mask, IncludePrimary);
        }

        public string EmailAddress
        {
            get { return m_EmailAddress; }
            set { m_EmailAddress = value; }
        }

        public string Website
        {
            get { return m_Website; }
            set { m_Website = value; }
        }

        public string Notes
        {
            get { return m_Notes; }
            set { m_Notes = value; }
        }

        /// <summary>
        /// Reads the fields from XML. Missing optional values fall back to defaults, and a bad date
        /// falls back to today. The payment term result is the return value.
        /// </summary>
        public bool LoadFromData(CSimpleXmlElement Element)
        {
            // CompanyName, UniqueID, the phone fields, Website, Notes, TaxNumber and FirstName are
            // trimmed. EmailAddress, Title, LastName, AccountNumber and the custom and bank fields
            // are kept as stored.
            m_CompanyName = Element.GetElement("CompanyName").Trim();
            m_UniqueID = Element.GetElement("UniqueID").Trim();
            m_Address = Element.GetElement("Address");
            // Multi-line fields go through CDataAccess.TrimMultiLineString, which gets the field
            // by ref, instead of Trim.
            CDataAccess.TrimMultiLineString(ref m_Address);
            m_DeliveryAddress = Element.GetElement("DeliveryAddress");
            CDataAccess.TrimMultiLineString(ref m_DeliveryAddress);
            m_Telephone = Element.GetElement("PhoneNumber").Trim();
            m_Mobile = Element.GetElement("MobileNumber").Trim();
            m_Fax = Element.GetElement("FaxNumber").Trim();
            m_EmailAddress = Element.GetElement("EmailAddress");
            m_Website = Element.GetElement("Website").Trim();
            m_Notes = Element.GetElement("Notes").Trim();
            m_TaxNumber = Element.GetElement("TaxNumber").Trim();
            m_Title = Element.GetElement("Title", "");
            m_FirstName = Element.GetElement("FirstName").Trim();
            m_LastName = Element.GetElement("LastName", "");
            // PersonalName is read only for the name repair below. AddToData writes it as the
            // joined ContactName.
            string OriginalPersonalName = Element.GetElement("PersonalName", "");
            m_AccountNumber = Element.GetElement("AccountNumber");
            m_CustomString1 = Element.GetElement("CustomString1", "");
            m_CustomString2 = Element.GetElement("CustomString2", "");
            string CustomDate1String = Element.GetElement("CustomDate1", "");
            try {
                // A missing CustomDate1 element gives "", and Convert.ToDateTime("") throws
                // FormatException, so the catch sets today's date.
                m_CustomDate1 = Convert.ToDateTime(CustomDate1String);
            }
            catch (Exception) {
                m_CustomDate1 = DateTime.Today;
            }
            m_BankAccountNumber = Element.GetElement("BankAccountNumber", "");
            m_BankSortCode = Element.GetElement("BankSortCode", "");
            m_BankAccountName = Element.GetElement("BankAccountName", "");
            m_MakeChequesTo = Element.GetElement("MakeChequesTo", "");
            // A missing PriceBandID gives -1, the same value a new record has.
            m_PriceBandID = Element.GetElementAsInt("PriceBandID", -1);
            // Only the number 1 turns the credit limit on. 0, a missing element or any other
            // number reads as false.
            this.UseCreditLimit = Element.GetElementAsInt("CreditLimitUse", 0) == 1;
            m_CreditLimit = Element.GetElementAsDecimal("CreditLimit", 0.0m);

            // this first bit of code is because there was an error in 17.12.12 that meant that the
            // customer name was in field PersonalName not Title when new.  So we need to fix that
            if ((m_Title == "") && (m_FirstName == "") && (m_LastName == "") && (OriginalPersonalName != "")) {
                // When all three name parts are empty, the whole PersonalName text becomes
                // LastName. Records saved by AddToData with a name set have a non-empty part, so
                // they skip this step.
                m_LastName = OriginalPersonalName;
            }

            // Files saved without this flag lose their statement template. The statement template
            // is kept only when the flag equals 1.
            bool ValidTemplateSelection = Element.GetElementAsInt("TemplateSelectionIsValid", 0) == 1;

            // Reset first, so a missing TemplateSelection element leaves the defaults rather than
            // the previous values.
            m_TemplateSelection = new CTemplateSelection();
            // The template names sit in a nested TemplateSelection child, unlike the payment term.
            CSimpleXmlElement TemplateElement = Element.GetSimpleXmlElement("TemplateSelection");
            if (TemplateElement != null) {
                m_TemplateSelection.LoadFromData(TemplateElement);
            }

            if (!ValidTemplateSelection) {
                m_TemplateSelection.StatementTemplateFileName = "";
            }

            // The payment term reads from this same element, not from a child, and loads into the
            // existing object rather than a new one.
            return m_PaymentTerm.LoadFromData(Element);
        }

        public bool AddToData(CSimpleXmlElement Element)
        {
            // Element names here must match those read in LoadFromData, because CopyInto depends
            // on the round trip carrying every field.
            Element.AddChildElement("CompanyName", m_CompanyName);
            Element.AddChildElement("UniqueID", m_UniqueID);
            Element.AddChildElement("Address", m_Address);
            Element.AddChildElement("DeliveryAddress", m_DeliveryAddress);
            Element.AddChildElement("PhoneNumber", m_Telephone);
            Element.AddChildElement("MobileNumber", m_Mobile);
            Element.AddChildElement("FaxNumber", m_Fax);
            Element.AddChildElement("EmailAddress", m_EmailAddress);
            Element.AddChildElement("Website", m_Website);
            Element.AddChildElement("Notes", m_Notes);
            Element.AddChildElement("TaxNumber", m_TaxNumber);
            Element.AddChildElement("Title", m_Title);
            Element.AddChildElement("FirstName", m_FirstName);
            Element.AddChildElement("LastName", m_LastName);

            // this is for backwards compatibility if a user reverts to the old version
            Element.AddChildElement("PersonalName", this.ContactName);

            Element.AddChildElement("AccountNumber", m_AccountNumber);
            Element.AddChildElement("CustomString1", m_CustomString1);
            Element.AddChildElement("CustomString2", m_CustomString2);
            // Written in the current culture's default date and time format, to the second.
            // LoadFromData parses it with Convert.ToDateTime, which also uses the current culture.
            Element.AddChildElement("CustomDate1", m_CustomDate1.ToString());
            Element.AddChildElement("BankAccountName", m_BankAccountName);
            Element.AddChildElement("BankSortCode", m_BankSortCode);
            Element.AddChildElement("BankAccountNumber", m_BankAccountNumber);
            Element.AddChildElement("MakeChequesTo", m_MakeChequesTo);
            // Read back with -1 as the value for a missing element.
            Element.AddChildElement("PriceBandID", m_PriceBandID.ToString());
            // Written as "1" or "0" to match the == 1 test on load.
            Element.AddChildElement("CreditLimitUse", this.UseCreditLimit ? "1" : "0");
            // A fixed format keeps the decimal separator the same on every machine's culture.
            Element.AddChildElement("CreditLimit", m_CreditLimit.ToString(CNumericGlobalization.BritishFormat()));

            if (m_TemplateSelection != null) {
                // Written as a nested child so that its element names cannot clash with the
                // record's own.
                CSimpleXmlElement TemplateNode = Element.AddChildElement("TemplateSelection");
                m_TemplateSelection.AddToData(TemplateNode);

                // The flag is written only when a statement template is set, to match the check on
                // load.
                if (m_TemplateSelection.StatementTemplateFileName != "") {
                    Element.AddChildElement("TemplateSelectionIsValid", "1");
                }
            }

            // Payment term values go straight into Element, beside the record's own children, to
            // match the way LoadFromData reads them.
            return m_PaymentTerm.AddToData(Element);
        }

        /// <summary>
        /// Copies by serialising to XML and loading it back, so the result is exactly what those
        /// two methods carry. ID, DataType and StatementDate are not part of that XML and keep the
        /// target's values.
        /// </summary>
        public void CopyInto(CCustomerData IntoData)
        {
            // The temporary element is used only for this copy. The payment term is loaded into
            // IntoData's own object, so the two records keep separate payment term objects unless
            // they shared one already.
            CSimpleXmlElement CopyElement = new CSimpleXmlElement("Copy");
            bool OK = this.AddToData(CopyElement);
            OK = IntoData.LoadFromData(CopyElement);
        }

        /// <summary>
        /// Saves the target's IDs before the load overwrites them and puts them back afterwards,
        /// for whichever IDs are not to be copied.
        /// </summary>
        public void CopyInto(CCustomerData IntoData, Boolean CopyUniqueID, Boolean CopyCustomerID)
        {
            CSimpleXmlElement CopyElement = new CSimpleXmlElement("Copy");
            // Read before the load, because LoadFromData overwrites UniqueID.
            string OriginalUniqueID = IntoData.UniqueID;
            this.AddToData(CopyElement);
            // CopyCustomerID governs AccountNumber, not the numeric ID, which no copy changes. For
            // example, CopyInto(target, false, false) keeps both the target's UniqueID and its
            // AccountNumber.
            string OriginalAccountNumber = "";
            if (!CopyCustomerID)
            {
                OriginalAccountNumber = IntoData.AccountNumber;
            }

            IntoData.LoadFromData(CopyElement);

            if (!CopyCustomerID)
            {
                IntoData.AccountNumber = OriginalAccountNumber;
            }

            if (!CopyUniqueID)
            {
                IntoData.SetUniqueID(OriginalUniqueID);
            }
        }
        #region Account Number
        /// <summary>
        //
        // ensures the customer always has an Account Number using ID
        /// </summary>
        public void RefreshAccountNumber()
        {
            if (this.DataType == T_TYPE.Customers)
            {
                // Suppliers are left as they are. A customer with a blank account number and ID 42
                // gets "42", and a new customer still at ID -1 gets "-1".
                if (m_AccountNumber == "")
                {
                    m_AccountNumber = ID.ToString();
                }
            }
        }
        /// <summary>
        //
        // ensures the customer always has an Account Number using ID
        /// </summary>
        public void FillBlankAccountNumber()
        {
            // Same steps and result as RefreshAccountNumber.
            if (this.DataType == T_TYPE.Customers)
            {
                if (m_AccountNumber == "")
                {
                    m_AccountNumber = ID.ToString();
                }
            }
        }
        #endregion

        #region Database Loading and Saving
        /// <summary>
        //
        // Loads the data from the given DataRow.
        // (BAR to SAR)
        //
        /// </summary>
        public bool GetFromRow(DataRow Row)
        {
            // Unlike the XML load, the row load sets ID, trims nothing and has no PersonalName
            // repair.
            this.ID = DataGetterSetters.GetInt32("id", Row);
            m_CompanyName = DataGetterSetters.GetString("CompanyName", Row);
            m_Address = DataGetterSetters.GetString("Address", Row);
            m_DeliveryAddress = DataGetterSetters.GetString("DeliveryAddress", Row);
            m_Telephone = DataGetterSetters.GetString("PhoneNumber", Row);
            m_Mobile = DataGetterSetters.GetString("MobileNumber", Row);
            m_Fax = DataGetterSetters.GetString("FaxNumber", Row);
            m_EmailAddress = DataGetterSetters.GetString("EmailAddress", Row);
            m_Website = DataGetterSetters.GetString("Website", Row);
            m_Notes = DataGetterSetters.GetString("Notes", Row);
            // The payment term is filled field by field in the existing object, not replaced, so a
            // shallow clone that shares it sees the new values.
            m_PaymentTerm.TermType = DataGetterSetters.GetInt32("TermType", Row);
            m_PaymentTerm.Term = DataGetterSetters.GetInt32("Term", Row);
            m_PaymentTerm.Message = DataGetterSetters.GetString("TermMessage", Row);
            m_UniqueID = DataGetterSetters.GetString("UniqueID", Row);
            m_TaxNumber = DataGetterSetters.GetString("TaxNumber", Row);
            m_Title = DataGetterSetters.GetString("Title", Row);
            m_FirstName = DataGetterSetters.GetString("FirstName", Row);
            // In a row, PersonalName holds only the last name. The XML PersonalName holds the
            // whole ContactName.
            m_LastName = DataGetterSetters.GetString("PersonalName", Row);
            m_AccountNumber = DataGetterSetters.GetString("AccountNumber", Row);
            m_CustomString1 = DataGetterSetters.GetString("CustomString1", Row);
            m_CustomString2 = DataGetterSetters.GetString("CustomString2", Row);
            m_CustomDate1 = DataGetterSetters.GetDateTime("CustomDate1", Row);
            m_BankAccountName = DataGetterSetters.GetString("BankAccountName", Row);
            m_BankSortCode = DataGetterSetters.GetString("BankSortCode", Row);
            m_BankAccountNumber = DataGetterSetters.GetString("BankAccountNumber", Row);
            m_MakeChequesTo = DataGetterSetters.GetString("MakeChequesTo", Row);
            m_PriceBandID = DataGetterSetters.GetInt32("PriceBandID", Row);
            // These two getters are the only ones in this method given a fallback value: false for
            // CreditLimitUse and 0 for CreditLimit.
            this.UseCreditLimit = DataGetterSetters.GetBool("CreditLimitUse", Row, false);
            m_CreditLimit = DataGetterSetters.GetDecimal("CreditLimit", Row, 0.0m);

            // A fresh selection reads its own columns from the row. The TemplateSelectionIsValid
            // check used by the XML load does not apply here.
            m_TemplateSelection = new CTemplateSelection();
            m_TemplateSelection.LoadFromData(Row);

            return true;
        }

        /// <summary>
        //
        // Saves the object into the given DataRow
        // (SAR to BAR)
        //
        /// </summary>
        public bool AddToRow(DataRow Row)
        {
            // Column names must match those GetFromRow reads. The id column is not written, so the
            // row keeps its own value.
            Row["CompanyName"] = m_CompanyName;
            // Only the last name goes into PersonalName, which mirrors GetFromRow.
            Row["PersonalName"] = m_LastName;
            Row["FirstName"] = m_FirstName;
            Row["Address"] = m_Address;
            Row["DeliveryAddress"] = m_DeliveryAddress;
            Row["PhoneNumber"] = m_Telephone;
            Row["MobileNumber"] = m_Mobile;
            Row["FaxNumber"] = m_Fax;
            Row["EmailAddress"] = m_EmailAddress;
            Row["Website"] = m_Website;
            Row["Notes"] = m_Notes;
            Row["TermType"] = m_PaymentTerm.TermType;
            Row["Term"] = m_PaymentTerm.Term;
            Row["TermMessage"] = m_PaymentTerm.Message;
            Row["UniqueID"] = m_UniqueID;
            Row["TaxNumber"] = m_TaxNumber;
            Row["Title"] = m_Title;
            Row["AccountNumber"] = m_AccountNumber;
            Row["CustomString1"] = m_CustomString1;
            Row["CustomString2"] = m_CustomString2;
            // The DateTime is stored as is, with no string conversion, unlike the XML path.
            Row["CustomDate1"] = m_CustomDate1;
            Row["BankAccountName"] = m_BankAccountName;
            Row["BankSortCode"] = m_BankSortCode;
            Row["BankAccountNumber"] = m_BankAccountNumber;
            Row["MakeChequesTo"] = m_MakeChequesTo;
            Row["PriceBandID"] = m_PriceBandID;
            // Stored as a bool here, while XML uses "1" or "0".
            Row["CreditLimitUse"] = this.UseCreditLimit;
            Row["CreditLimit"] = this.CreditLimit;
            
            if (m_TemplateSelection != null)
            {
                // The selection writes its own columns into this same row.
                m_TemplateSelection.AddToData(Row);
            }

            return true;
        }
        

        
        public void SetID(int TheID)
        {
            // Same field as the ID property setter.
            m_ID = TheID;
        }

        public int GetID()
        {
            // Same value as the ID property getter.
            return m_ID;
        }
        #endregion
    }
}
