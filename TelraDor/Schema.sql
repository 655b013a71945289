-- The program's tables. Each key column is an INTEGER PRIMARY KEY, which SQLite numbers itself.

CREATE TABLE IF NOT EXISTS "InvoicingOptions" (
    "id" INTEGER PRIMARY KEY,
    "DefaultPaymentTermIndex" INTEGER
);

CREATE TABLE IF NOT EXISTS "Logos" (
    "id" INTEGER PRIMARY KEY,
    "Name" TEXT,
    "Image" BLOB
);

CREATE TABLE IF NOT EXISTS "Products" (
    "id" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "Addresses" (
    "id" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "Payments" (
    "id" INTEGER PRIMARY KEY,
    "parentuniqueid" TEXT
);

CREATE TABLE IF NOT EXISTS "PriceBands" (
    "PriceBandID" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "InvoiceItems" (
    "id" INTEGER PRIMARY KEY,
    "parentuniqueid" TEXT
);

CREATE TABLE IF NOT EXISTS "Customers" (
    "id" INTEGER PRIMARY KEY,
    "CompanyName" TEXT,
    "PersonalName" TEXT,
    "FirstName" TEXT,
    "Address" TEXT,
    "DeliveryAddress" TEXT,
    "PhoneNumber" TEXT,
    "MobileNumber" TEXT,
    "FaxNumber" TEXT,
    "EmailAddress" TEXT,
    "Website" TEXT,
    "Notes" TEXT,
    "TermType" INTEGER,
    "Term" INTEGER,
    "TermMessage" TEXT,
    "UniqueID" TEXT,
    "TaxNumber" TEXT,
    "Title" TEXT,
    "AccountNumber" TEXT,
    "CustomString1" TEXT,
    "CustomString2" TEXT,
    "CustomDate1" DATETIME,
    "BankAccountName" TEXT,
    "BankSortCode" TEXT,
    "BankAccountNumber" TEXT,
    "MakeChequesTo" TEXT,
    "PriceBandID" INTEGER,
    "CreditLimitUse" BOOLEAN,
    "CreditLimit" DECIMAL,
    "InvoiceTemplate" TEXT,
    "CreditNoteTemplate" TEXT,
    "DeliveryNoteTemplate" TEXT,
    "ReceiptTemplate" TEXT,
    "QuoteTemplate" TEXT,
    "OrderTemplate" TEXT,
    "StatementTemplate" TEXT
);

CREATE TABLE IF NOT EXISTS "Suppliers" (
    "id" INTEGER PRIMARY KEY,
    "CompanyName" TEXT,
    "PersonalName" TEXT,
    "FirstName" TEXT,
    "Address" TEXT,
    "DeliveryAddress" TEXT,
    "PhoneNumber" TEXT,
    "MobileNumber" TEXT,
    "FaxNumber" TEXT,
    "EmailAddress" TEXT,
    "Website" TEXT,
    "Notes" TEXT,
    "TermType" INTEGER,
    "Term" INTEGER,
    "TermMessage" TEXT,
    "UniqueID" TEXT,
    "TaxNumber" TEXT,
    "Title" TEXT,
    "AccountNumber" TEXT,
    "CustomString1" TEXT,
    "CustomString2" TEXT,
    "CustomDate1" DATETIME,
    "BankAccountName" TEXT,
    "BankSortCode" TEXT,
    "BankAccountNumber" TEXT,
    "MakeChequesTo" TEXT,
    "PriceBandID" INTEGER,
    "CreditLimitUse" BOOLEAN,
    "CreditLimit" DECIMAL,
    "InvoiceTemplate" TEXT,
    "CreditNoteTemplate" TEXT,
    "DeliveryNoteTemplate" TEXT,
    "ReceiptTemplate" TEXT,
    "QuoteTemplate" TEXT,
    "OrderTemplate" TEXT,
    "StatementTemplate" TEXT
);

CREATE TABLE IF NOT EXISTS "CustomerMessages" (
    "id" INTEGER PRIMARY KEY,
    "Message" TEXT,
    "IsDefault" BOOLEAN,
    "DefaultQuote" BOOLEAN,
    "DefaultCreditNote" BOOLEAN
);

CREATE TABLE IF NOT EXISTS "SupplierMessages" (
    "id" INTEGER PRIMARY KEY,
    "Message" TEXT,
    "IsDefault" BOOLEAN,
    "DefaultQuote" BOOLEAN,
    "DefaultCreditNote" BOOLEAN
);

CREATE TABLE IF NOT EXISTS "Invoices" (
    "id" INTEGER PRIMARY KEY,
    "UniqueID" TEXT,
    "Kind" INTEGER,
    "CustomerUniqueID" TEXT,
    "InvoiceID" TEXT,
    "Date" DATETIME,
    "DueDate" DATETIME,
    "Notes" TEXT,
    "QuoteTerm" TEXT,
    "TermType" INTEGER,
    "PaymentTerm" INTEGER
);

CREATE TABLE IF NOT EXISTS "Quotes" (
    "id" INTEGER PRIMARY KEY,
    "UniqueID" TEXT,
    "Kind" INTEGER,
    "CustomerUniqueID" TEXT,
    "InvoiceID" TEXT,
    "Date" DATETIME,
    "DueDate" DATETIME,
    "Notes" TEXT,
    "QuoteTerm" TEXT,
    "TermType" INTEGER,
    "PaymentTerm" INTEGER
);

CREATE TABLE IF NOT EXISTS "Orders" (
    "id" INTEGER PRIMARY KEY,
    "UniqueID" TEXT,
    "Kind" INTEGER,
    "CustomerUniqueID" TEXT,
    "InvoiceID" TEXT,
    "Date" DATETIME,
    "DueDate" DATETIME,
    "Notes" TEXT,
    "QuoteTerm" TEXT,
    "TermType" INTEGER,
    "PaymentTerm" INTEGER
);

CREATE TABLE IF NOT EXISTS "RecurringTransactions" (
    "id" INTEGER PRIMARY KEY,
    "UniqueID" TEXT,
    "Kind" INTEGER,
    "CustomerUniqueID" TEXT,
    "InvoiceID" TEXT,
    "Date" DATETIME,
    "DueDate" DATETIME,
    "Notes" TEXT,
    "QuoteTerm" TEXT,
    "TermType" INTEGER,
    "PaymentTerm" INTEGER
);

CREATE TABLE IF NOT EXISTS "Company" (
    "id" INTEGER PRIMARY KEY,
    "Name" TEXT,
    "Address" TEXT,
    "Telephone" TEXT,
    "Mobile" TEXT,
    "Fax" TEXT,
    "EmailAddress" TEXT,
    "Website" TEXT,
    "VatNumber" TEXT,
    "Comments" TEXT,
    "Notes" TEXT,
    "LogoName" TEXT,
    "ShowGrossAmountInTotal" BOOLEAN,
    "ShowTaxRateColumn" BOOLEAN,
    "ShowTaxValueColumn" BOOLEAN,
    "ShowPaidWatermark" BOOLEAN,
    "ShowReceiptWatermark" BOOLEAN,
    "ProductInvoice" BOOLEAN,
    "AlwaysShowPageNumbers" BOOLEAN,
    "WatermarkColor" INTEGER,
    "AddressNameOption" INTEGER,
    "PrintNewInvoices" BOOLEAN,
    "ConfirmNewInvoicePrint" BOOLEAN,
    "NextInitialInvoiceNumber" INTEGER,
    "NextInitialQuoteNumber" INTEGER,
    "NextInitialOrderNumber" INTEGER,
    "NextInitialCustomerNumber" INTEGER,
    "RoundUpTotal" BOOLEAN,
    "NewModel" BOOLEAN,
    "NewModelCheckDone" BOOLEAN,
    "StartReportDate" DATETIME,
    "DateFormat" INTEGER,
    "SmtpFromEmailAddress" TEXT,
    "SmtpPort" INTEGER,
    "SmtpServer" TEXT,
    "SmtpPassword" TEXT,
    "SmtpFromName" TEXT,
    "SmtpSsl" BOOLEAN,
    "UseSmtp" BOOLEAN,
    "UseOutlook" BOOLEAN,
    "TaxInclPrices" BOOLEAN,
    "SmtpReadReceipt" BOOLEAN,
    "InvoiceTemplate" TEXT,
    "CreditNoteTemplate" TEXT,
    "DeliveryNoteTemplate" TEXT,
    "ReceiptTemplate" TEXT,
    "QuoteTemplate" TEXT,
    "OrderTemplate" TEXT,
    "StatementTemplate" TEXT
);

CREATE TABLE IF NOT EXISTS "ControlData" (
    "id" INTEGER PRIMARY KEY,
    "DefaultRateIndex" INTEGER
);

CREATE TABLE IF NOT EXISTS "ReportDefinitions" (
    "id" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "ListDefinitions" (
    "id" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "VATRates" (
    "id" INTEGER PRIMARY KEY,
    "Rate" DECIMAL
);

CREATE TABLE IF NOT EXISTS "Management" (
    "id" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "PaymentTerms" (
    "id" INTEGER PRIMARY KEY,
    "TermType" INTEGER,
    "Term" INTEGER,
    "Message" TEXT
);

CREATE TABLE IF NOT EXISTS "ReceiptEmailTemplate" (
    "id" INTEGER PRIMARY KEY,
    "CC" TEXT,
    "BCC" TEXT,
    "Body" TEXT,
    "HtmlBody" TEXT,
    "HtmlEnabled" BOOLEAN,
    "Subject" TEXT,
    "Attachment" TEXT
);

CREATE TABLE IF NOT EXISTS "ReminderEmailTemplate" (
    "id" INTEGER PRIMARY KEY,
    "CC" TEXT,
    "BCC" TEXT,
    "Body" TEXT,
    "HtmlBody" TEXT,
    "HtmlEnabled" BOOLEAN,
    "Subject" TEXT,
    "Attachment" TEXT
);

CREATE TABLE IF NOT EXISTS "InvoiceEmailTemplate" (
    "id" INTEGER PRIMARY KEY,
    "CC" TEXT,
    "BCC" TEXT,
    "Body" TEXT,
    "HtmlBody" TEXT,
    "HtmlEnabled" BOOLEAN,
    "Subject" TEXT,
    "Attachment" TEXT
);

CREATE TABLE IF NOT EXISTS "QuoteEmailTemplate" (
    "id" INTEGER PRIMARY KEY,
    "CC" TEXT,
    "BCC" TEXT,
    "Body" TEXT,
    "HtmlBody" TEXT,
    "HtmlEnabled" BOOLEAN,
    "Subject" TEXT,
    "Attachment" TEXT
);

CREATE TABLE IF NOT EXISTS "OrderEmailTemplate" (
    "id" INTEGER PRIMARY KEY,
    "CC" TEXT,
    "BCC" TEXT,
    "Body" TEXT,
    "HtmlBody" TEXT,
    "HtmlEnabled" BOOLEAN,
    "Subject" TEXT,
    "Attachment" TEXT
);

CREATE TABLE IF NOT EXISTS "CreditNoteEmailTemplate" (
    "id" INTEGER PRIMARY KEY,
    "CC" TEXT,
    "BCC" TEXT,
    "Body" TEXT,
    "HtmlBody" TEXT,
    "HtmlEnabled" BOOLEAN,
    "Subject" TEXT,
    "Attachment" TEXT
);

CREATE TABLE IF NOT EXISTS "StatementEmailTemplate" (
    "id" INTEGER PRIMARY KEY,
    "CC" TEXT,
    "BCC" TEXT,
    "Body" TEXT,
    "HtmlBody" TEXT,
    "HtmlEnabled" BOOLEAN,
    "Subject" TEXT,
    "Attachment" TEXT
);

-- The tables that the schema upgrade (CDataAccess.2.cs) expects to exist, under the placeholder
-- names of their hidden strings, with only their key column; the upgrade adds the rest.

CREATE TABLE IF NOT EXISTS "S46187" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S46170" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S46138" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S45236" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S46572" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S46280" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S46236" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S2045" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S44830" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S46357" (
    "S59" INTEGER PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS "S46429" (
    "S59" INTEGER PRIMARY KEY
);
