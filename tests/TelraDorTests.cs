/*
 * Exercises the invoicing data layer end to end against a throwaway SQLite file, plus an XML
 * store, the email template filler, the HTML-to-XML image packer and a few in-memory lists. Each
 * test writes through one CDataAccess and usually reads back through a fresh one from Open(), so
 * the assertions see what reached the file and not a cached copy. Rows that CDataAccess cannot
 * save itself are written through raw TableData tables on the same file. Every opened handle is
 * collected in m_open so that Dispose can close them before the folder is removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;
using TelraDor;
using Xunit;

namespace Tests
{
    public class TelraDorTests : IDisposable
    {
        /// <summary>
        /// The GUID makes the folder unique, and xUnit builds a new instance of this class for each
        /// test, so every test starts with an empty folder and a new database file.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "telra" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds each CDataAccess and raw connection opened by the helpers, in opening order, so
        /// Dispose can close them all whether the test passed or failed.
        /// </summary>
        private readonly List<IDisposable> m_open = new List<IDisposable>();

        public TelraDorTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            // Handles are closed before the folder is deleted, because an open database file could
            // block the delete.
            m_open.ForEach(d => d.Dispose());
            // Pooled SQLite connections can keep the file open even after Dispose, so the pools
            // are cleared before the recursive delete.
            SqliteConnection.ClearAllPools();
            Directory.Delete(m_folder, true);
        }

        private string DbPath
        {
            // The database sits in the test folder, next to any Templates folder or pictures a
            // test creates there.
            get { return Path.Combine(m_folder, "data.db"); }
        }

        private CDataAccess Open()
        {
            // Every call opens a separate access object on the same file, which lets tests compare
            // what one instance wrote with what another reads.
            CDataAccess data = new CDataAccess(DbPath);
            m_open.Add(data);
            return data;
        }

        // For the rows that CDataAccess has no save of its own for.
        private TableData<T> Table<T>(string name, string key = "") where T : InterfaceData, new()
        {
            // Opens a connection of its own to the same file that Open() uses, so rows written
            // here are read by the next CDataAccess.
            SqliteConnection connection = new SqliteConnection("Data Source=" + DbPath + ";Version=3");
            connection.Open();
            // The connection stays open until Dispose closes it, so the returned table stays
            // usable for the rest of the test.
            m_open.Add(connection);
            return new TableData<T>(connection, name, key);
        }

        private string Picture(string name, int width, int height)
        {
            // A blank PNG of the requested size. Tests later check only its width and height after
            // a save, pack or resize.
            string path = Path.Combine(m_folder, name);
            using (Bitmap bitmap = new Bitmap(width, height))
                bitmap.Save(path, ImageFormat.Png);
            return path;
        }

        private static CCustomerData Contact(CDataAccess data, CCustomerData.T_TYPE type, string company)
        {
            // Title, first name and last name are fixed, so the reloaded ContactName and the email
            // greeting are always title, first and last name joined by spaces.
            CCustomerData contact = new CCustomerData(data, type) { CompanyName = company, FirstName = "Ann", LastName = "Lee", Title = "Ms" };
            // The newline in the address is checked later, where it must pass unchanged into a
            // plain-text email body.
            contact.Address = "1 High St\nLeeds";
            // Saved right away, so the contact already has its identity when an invoice or a test
            // reads it.
            data.Save(contact);
            return contact;
        }

        [Fact]
        public void CustomersAndSuppliersAreSavedReloadedChangedAndDeletedInTheirOwnTables()
        {
            CDataAccess data = Open();
            Contact(data, CCustomerData.T_TYPE.Customers, "Acme");
            Contact(data, CCustomerData.T_TYPE.Suppliers, "Parts Ltd");

            CDataAccess reopened = Open();
            // Single() also shows that the supplier did not land in the customer list.
            CCustomerData customer = reopened.CustomerDataList.Contacts.Single();
            Assert.Equal("Acme", customer.CompanyName);
            Assert.Equal("Ms Ann Lee", customer.ContactName);
            // The supplier is reached through ContactsList by type here and through
            // SupplierDataList further down, and both must agree.
            Assert.Equal(CCustomerData.T_TYPE.Suppliers, reopened.ContactsList(CCustomerData.T_TYPE.Suppliers).Contacts.Single().DataType);
            Assert.Equal("Parts Ltd", reopened.ContactsList(CCustomerData.T_TYPE.Suppliers).Contacts.Single().CompanyName);

            customer.CompanyName = "Acme plc";
            reopened.Save(customer);
            // The change is read through yet another instance, so Save must update the existing
            // row, not add one.
            Assert.Equal("Acme plc", Open().CustomerDataList.Contacts.Single().CompanyName);
            reopened.Delete(customer);
            Assert.Empty(Open().CustomerDataList.Contacts);
            // Deleting the customer must leave the supplier table alone.
            Assert.Single(Open().SupplierDataList.Contacts);
        }

        [Fact]
        public void AnEmptyMessageTableGetsTheBasicCustomerMessage()
        {
            CCustomerMessageList messages = Open().CustomerMessageList;
            // An empty message table gets one default message, and the second Open() must not add
            // another, so the count stays at 1.
            Assert.Equal(1, messages.NumberOfMessages);
            Assert.Equal("Thank you for your business.", messages.DefaultMessage().Message);
            Assert.Equal(1, Open().CustomerMessageList.NumberOfMessages);
        }

        [Fact]
        public void InvoicesQuotesOrdersAndRecurringTransactionsGoToTheirTables()
        {
            CDataAccess data = Open();
            CCustomerData customer = Contact(data, CCustomerData.T_TYPE.Customers, "Acme");
            // Only the plain invoice and the recurring one get a customer, so only those two carry
            // a contact link.
            CInvoiceData invoice = new CInvoiceData { InvoiceID = "INV1", CustomerData = customer };
            CInvoiceData quote = new CInvoiceData { InvoiceID = "Q1", Kind = CInvoiceData.T_KIND.QUOTE };
            CInvoiceData order = new CInvoiceData { InvoiceID = "O1", Kind = CInvoiceData.T_KIND.PURCHASE_ORDER };
            CInvoiceData recurring = new CInvoiceData { InvoiceID = "R1", Kind = CInvoiceData.T_KIND.RECURRING, CustomerData = customer };
            // Invoice and quote go through SaveInvoice, while order and recurring go through the
            // general Save. In each case Kind must pick the table.
            data.SaveInvoice(invoice);
            data.SaveInvoice(quote);
            data.Save(order);
            data.Save(recurring);

            CDataAccess reopened = Open();
            Assert.Equal("INV1", reopened.InvoiceDataList.Invoices.Single().InvoiceID);
            Assert.Equal("Q1", reopened.QuoteDataList.Invoices.Single().InvoiceID);
            Assert.Equal("O1", reopened.OrderDataList.Invoices.Single().InvoiceID);
            // Same, not Equal: the invoice's customer must be the instance held in the reloaded
            // customer list, not a separate copy.
            Assert.Same(reopened.CustomerDataList.Contacts.Single(), reopened.InvoiceDataList.Invoices.Single().CustomerData);
            // The recurring transaction is found through the reloaded customer, which is a
            // different instance from the one it was saved with.
            Assert.True(reopened.RecurringInvoiceForCustomer(reopened.CustomerDataList.Contacts.Single()));

            // The deletes go through the first instance, and a fresh Open() checks that they
            // reached the file.
            data.Delete(invoice);
            data.Delete(quote);
            data.Delete(order);
            data.Delete(recurring);
            reopened = Open();
            Assert.Empty(reopened.InvoiceDataList.Invoices.Concat(reopened.QuoteDataList.Invoices).Concat(reopened.OrderDataList.Invoices));
            Assert.Empty(reopened.GetRecurringTransactions());
        }

        [Fact]
        public void ItemsAndPaymentsAreAttachedAtOpeningAndLoadedPerInvoice()
        {
            CDataAccess data = Open();
            CInvoiceData invoice = new CInvoiceData();
            CInvoiceData quote = new CInvoiceData { Kind = CInvoiceData.T_KIND.QUOTE };
            data.SaveInvoice(invoice);
            data.SaveInvoice(quote);
            // Items are written in bulk and tied to their invoice only by UniqueParentID. One item
            // goes to the invoice and one to the quote.
            data.AddData(new List<CInvoiceItem> { new CInvoiceItem { UniqueParentID = invoice.UniqueID }, new CInvoiceItem { UniqueParentID = quote.UniqueID } });
            // Payments have no save method on CDataAccess, so the payment row is written through
            // the raw table.
            Table<CPayment>(CPayment.FILE_NAME).SaveItem(new CPayment { UniqueParentID = invoice.UniqueID });

            CDataAccess reopened = Open();
            // Opening attaches items and payments to every loaded invoice and quote at once, and
            // this flag reports that.
            Assert.True(reopened.InvoiceItemsAndPaymentsLoaded);
            CInvoiceData loaded = reopened.InvoiceDataList.InvoiceWithUniqueID(invoice.UniqueID);
            Assert.Single(loaded.Items);
            Assert.Single(loaded.Payments);
            Assert.Single(reopened.QuoteDataList.Invoices.Single().Items);
            // The per-invoice loaders must return the same single rows that were attached at
            // opening.
            Assert.Single(reopened.LoadItemsForInvoice(invoice));
            Assert.Single(reopened.LoadPaymentsForInvoice(invoice));
            Assert.Empty(reopened.LoadItemsForInvoice(new CInvoiceData { UniqueID = "" }));
        }

        [Fact]
        public void ItemsAreReplacedAndDeletedByTheirParent()
        {
            CDataAccess data = Open();
            // Neither invoice is ever saved. Items are kept purely by parent ID, so the invoice
            // rows themselves are not needed.
            CInvoiceData a = new CInvoiceData(), b = new CInvoiceData();
            data.AddData(new List<CInvoiceItem> { new CInvoiceItem { UniqueParentID = a.UniqueID }, new CInvoiceItem { UniqueParentID = b.UniqueID } });
            // Replacing swaps a's one item for two, so the count becomes 2, and b's item is left
            // as it was.
            data.ReplaceItemsForParentID(a.UniqueID, new List<CInvoiceItem> { new CInvoiceItem { UniqueParentID = a.UniqueID }, new CInvoiceItem { UniqueParentID = a.UniqueID } });
            Assert.Equal(2, data.LoadItemsForInvoice(a).Count);
            data.DeleteItemsForParentID(a.UniqueID);
            Assert.Empty(data.LoadItemsForInvoice(a));
            // Deleting by parent removes only a's items. b keeps its single item.
            Assert.Single(data.LoadItemsForInvoice(b));
        }

        [Fact]
        public void PriceBandsAreSavedFoundByIdAndDeleted()
        {
            CDataAccess data = Open();
            PriceBand band = new PriceBand();
            // Saving assigns the ID that GetID returns, and the customer's PriceBandID refers to
            // the band through that ID.
            data.SavePriceBand(band);
            data.SavePriceBand(new PriceBand());
            CCustomerData customer = new CCustomerData { PriceBandID = band.GetID() };
            Assert.Equal(band.GetID(), customer.PriceBand(data).GetID());
            // An ID that matches no band gives null, not an error.
            Assert.Null(data.PriceBands.BandWithID(-1));
            data.DeletePriceBand(band);
            Assert.Single(data.GetPriceBands());
            // Once the band is deleted, the customer's stored ID still points at it, but the
            // lookup now returns null.
            Assert.Null(customer.PriceBand(data));
        }

        [Fact]
        public void TheLogoIsSavedLoadedAndDeleted()
        {
            CDataAccess data = Open();
            Assert.Null(data.Logo());
            // SaveLogo reports success as a bool. A path to a file that does not exist gives
            // false.
            Assert.True(data.SaveLogo(Picture("logo.png", 12, 7)));
            Assert.False(data.SaveLogo(Path.Combine(m_folder, "missing.png")));
            // A fresh instance still reads the 12 by 7 logo, so the failed save did not replace or
            // clear it. The image is disposed to release its handle.
            using (Image logo = Open().Logo())
                Assert.Equal(new Size(12, 7), logo.Size);
            Assert.True(data.DeleteLogo());
            Assert.Null(data.Logo());
        }

        [Fact]
        public void CompanyDataHasDefaultsAndIsSavedAsTheFirstEntry()
        {
            CDataAccess data = Open();
            CCompanyData company = data.CompanyData;
            // These defaults appear before anything has been saved.
            Assert.Equal("Hello", company.Salutation);
            Assert.True(company.ShowTaxRateColumn);
            company.Name = "Acme";
            company.ShowPaidWatermark = true;
            // Saving twice as the first entry must overwrite that entry, so the reload sees the
            // second name and not the first.
            data.SaveItemAsFirstEntry(company);
            company.Name = "Acme plc";
            data.SaveItemAsFirstEntry(company);

            CCompanyData loaded = Open().CompanyData;
            Assert.Equal("Acme plc", loaded.Name);
            Assert.True(loaded.ShowPaidWatermark);
            // Port 25 was never set, so the default must survive the save and reload.
            Assert.Equal(25, loaded.SMTPPort);
        }

        [Fact]
        public void PrintTemplatesArePickedFromTheTemplatesFolder()
        {
            // The Templates folder sits next to the database file, which is where forms are looked
            // up.
            Directory.CreateDirectory(Path.Combine(m_folder, "Templates"));
            File.WriteAllText(Path.Combine(m_folder, "Templates", "Invoice plain.tpl"), "");
            File.WriteAllText(Path.Combine(m_folder, "Templates", "Statement.tpl"), "");
            CDataAccess data = Open();
            using (TalsaRia.CParentForm form = data.CompanyData.InvoiceForm(data))
                Assert.Equal("Invoice plain", form.Text);
            Assert.Equal("Invoice plain.tpl", data.CompanyData.TheInvoiceTemplateFileName);
            // No quote template file exists, so no quote form is built and the result is null.
            Assert.Null(data.CompanyData.QuoteForm(data));

            // The customer's invoice template file does not exist, so the company's invoice
            // template is used. The statement template exists and is used as given.
            CCustomerData customer = new CCustomerData { InvoiceTemplateFileName = "Gone.tpl", StatementTemplateFileName = "Statement.tpl" };
            using (TalsaRia.CParentForm form = customer.InvoiceForm(data))
                Assert.Equal("Invoice plain", form.Text);
            using (TalsaRia.CParentForm form = customer.StatementForm(data))
                Assert.Equal("Statement", form.Text);
        }

        [Fact]
        public void VatRatesPaymentTermsAndTheDefaultTerm()
        {
            // With no terms stored yet, the default term is 0.
            Assert.Equal(0, Open().DefaultPaymentTerm.Term);

            Table<CVATRate>(CVATRate.FILE_NAME).AddItems(new List<CVATRate> { new CVATRate { Rate = 5m }, new CVATRate { Rate = 20m } });
            Open().Save(new CControlData { DefaultRateIndex = 1 });
            Table<CPaymentTerm>(CPaymentTerm.FILE_NAME).AddItems(new List<CPaymentTerm> { new CPaymentTerm { Term = 7 }, new CPaymentTerm { Term = 30, Message = "Net 30" } });
            CDataAccess data = Open();
            Assert.Equal(20m, data.VATRates.DefaultRate.Rate);
            Assert.Equal(2, data.PaymentTerms.Count);
            // With terms stored but no options row, the first term, 7, is the default.
            Assert.Equal(7, data.DefaultPaymentTerm.Term);

            data.SaveItemAsFirstEntry(new CSliQInvoicingOptions { DefaultPaymentTermIndex = 2 });
            data = Open();
            CPaymentTerm term = data.DefaultPaymentTerm;
            Assert.Equal("Net 30", term.Message);
            term.Term = 99;
            // Changing the returned term to 99 does not change what the next read returns, so the
            // default still gives 30.
            Assert.Equal(30, data.DefaultPaymentTerm.Term);
            data.SaveItemAsFirstEntry(new CSliQInvoicingOptions { DefaultPaymentTermIndex = 3 });
            Assert.Equal(7, Open().DefaultPaymentTerm.Term);
        }

        [Fact]
        public void TheXmlStoreGivesCompanyDataAndCustomers()
        {
            string path = Path.Combine(m_folder, "store.xml");
            // The padded company name and the address, with its spaces and blank line, test how
            // the XML store trims values when it reads them.
            File.WriteAllText(path, "<Data><Company><Name>Acme</Name><RoundUpTotal>0</RoundUpTotal></Company>" +
                "<Customers><Customer><CompanyName> Bob Ltd </CompanyName><Address> 2 Low St \r\n\r\n York </Address></Customer></Customers></Data>");
            // This instance is not added to m_open, so the using block closes it.
            using (CDataAccess data = new CDataAccess(path))
            {
                // An .xml path selects the XML store, not the database.
                Assert.False(data.UsingADO);
                Assert.Equal("Acme", data.CompanyData.Name);
                Assert.False(data.CompanyData.RoundUp);
                // A RoundUpTotal of 0 turns rounding up off and also sets the process-wide
                // NumericConversions rounding to banker's rounding.
                Assert.Equal(MidpointRounding.ToEven, NumericConversions.Rounding);
                CCustomerData customer = data.CustomerDataList.Contacts.Single();
                Assert.Equal("Bob Ltd", customer.CompanyName);
                // Each address line is trimmed and the blank line is dropped, leaving two lines
                // joined by CRLF.
                Assert.Equal("2 Low St\r\nYork", customer.Address);
            }
        }

        [Fact]
        public void EmailsAreFilledFromAnInvoiceAndAStatementAndTemplatesAreStored()
        {
            CDataAccess data = Open();
            data.CompanyData.Name = "Acme";
            data.CompanyData.Address = "1 Mill Lane\nLeeds";
            CCustomerData customer = Contact(data, CCustomerData.T_TYPE.Customers, "Bob Ltd");
            // The company name and address are set in memory only. Filling reads them through the
            // DataAccess given to the invoice.
            CInvoiceData invoice = new CInvoiceData { InvoiceID = "INV7", Date = new DateTime(2024, 3, 1), DueDate = new DateTime(2024, 3, 31), CustomerData = customer, DataAccess = data };
            // Amounts are passed in as ready-formatted strings. The last argument is the name
            // under which the template is kept.
            CPelviMexEmailTemplate mail = CPelviMexEmailTemplate.Template(invoice, "£12.50", "£12.50", customer.PrimaryContact, data,
                CPelviMexEmailTemplate.DefaultInvoiceTemplate(), CPelviMexEmailTemplate.InvoiceTemplateFields(), "InvoiceEmailTemplate");
            Assert.Equal("Invoice INV7 from Acme", mail.GetSubject());
            Assert.Contains("Dear Ms Ann Lee", mail.GetBody());
            // The due date appears as day/month/year.
            Assert.Contains("for £12.50, due on 31/03/2024", mail.GetBody());

            CPelviMexEmailTemplate statement = CPelviMexEmailTemplate.Template(new CCustomerStatement { StatementDate = new DateTime(2024, 4, 30) }, customer, data,
                CPelviMexEmailTemplate.DefaultStatementTemplate(), CPelviMexEmailTemplate.StatementTemplateFields(), "StatementEmailTemplate");
            Assert.Equal("Statement from Acme", statement.GetSubject());
            Assert.Contains("your statement of 30/04/2024", statement.GetBody());

            CPelviMexEmailTemplate stored = new CPelviMexEmailTemplate(CPelviMexEmailTemplate.DefaultQuoteTemplate(), "QuoteEmailTemplate");
            stored.SetSubject("Our quote [QUOTE_ID]");
            // The empty entry between the commas is dropped, and the stored list is joined with
            // semicolons.
            stored.SetCC("a@x.com,,b@x.com");
            stored.SaveData(data);
            // Built with no template and filled only from the row saved under the same name, read
            // through a fresh instance.
            CPelviMexEmailTemplate loaded = new CPelviMexEmailTemplate(null, "QuoteEmailTemplate");
            loaded.LoadData(Open());
            Assert.Equal("Our quote [QUOTE_ID]", loaded.GetSubject());
            Assert.Equal("a@x.com;b@x.com", loaded.GetCC());
        }

        [Fact]
        public void AnInvoiceKeepsTheContactItWasGiven()
        {
            CDataAccess data = Open();
            CCustomerData customer = Contact(data, CCustomerData.T_TYPE.Customers, "Bob Ltd");
            CInvoiceData invoice = new CInvoiceData { CustomerData = customer, DataAccess = data };
            // Setting CustomerData keeps the given instance and does not look up another one.
            Assert.Same(customer, invoice.CustomerData);
            CPelviMexEmailTemplate mail = CPelviMexEmailTemplate.Template(invoice, "", "", customer.PrimaryContact, data,
                new CPelviMexEmailTemplate("", "", "For [CUSTOMER_COMPANY]", "[CUSTOMER_COMPANY_ADDRESS]"), CPelviMexEmailTemplate.InvoiceTemplateFields(), "InvoiceEmailTemplate");
            Assert.Equal("For Bob Ltd", mail.GetSubject());
            // In the plain body the customer address keeps its bare newline.
            Assert.Equal("1 High St\nLeeds", mail.GetBody());
        }

        [Fact]
        public void TheFilledHtmlBodyShowsEachValueAsItsOwnText()
        {
            CDataAccess data = Open();
            data.CompanyData.Name = "Telra & Sons <Ltd>";
            data.CompanyData.Address = "1 Dock St\nHull";
            CInvoiceData invoice = new CInvoiceData { InvoiceID = "INV7", DataAccess = data };
            CPelviMexEmailTemplate mail = CPelviMexEmailTemplate.Template(invoice, "", "", new ContactDetail(), data,
                new CPelviMexEmailTemplate("", "", "[SOURCE_COMPANY_NAME]", "[SOURCE_COMPANY_NAME] [COMPANY_ADDRESS]"), CPelviMexEmailTemplate.InvoiceTemplateFields(), "InvoiceEmailTemplate");
            // The HTML body escapes &, < and >, and turns the address newline into a line break,
            // so each value shows as literal text.
            Assert.Equal("<html><body><p>Telra &amp; Sons &lt;Ltd&gt; 1 Dock St<br />Hull</p></body></html>", HtmlToXmlEmbedded.XmlToHtml(mail.GetHtmlBody()));
            Assert.Equal("Telra & Sons <Ltd>", mail.GetSubject());
            // The subject and the plain body keep the raw characters unescaped.
            Assert.Equal("Telra & Sons <Ltd> 1 Dock St\nHull", mail.GetBody());
        }

        [Fact]
        public void DateTokensExpandFromTheDocumentDate()
        {
            CDataAccess data = Open();
            CInvoiceData invoice = new CInvoiceData { Date = new DateTime(2024, 1, 31), DataAccess = data };
            CPelviMexEmailTemplate mail = CPelviMexEmailTemplate.Template(invoice, "", "", new ContactDetail(), data,
                new CPelviMexEmailTemplate("", "", "[DATE+0] [DATE+30]", ""), CPelviMexEmailTemplate.InvoiceTemplateFields(), "InvoiceEmailTemplate");
            // [DATE+0] gives the invoice date itself and [DATE+30] that date plus thirty days,
            // both as day/month/year.
            Assert.Equal("31/01/2024 01/03/2024", mail.GetSubject());
        }

        [Fact]
        public void HtmlWithAnImageIsPackedIntoXmlAndUnpackedResized()
        {
            string picture = Picture("Pic.png", 20, 10);
            CSimpleXmlElement xml = HtmlToXmlEmbedded.HtmlToXml("<p>Hi</p><img src=\"" + picture + "\" width=\"10\" height=\"5\">");
            // The picture is listed under its file name alone, lowercased, and its folder path
            // does not appear anywhere in the XML.
            Assert.Equal("pic.png", xml.GetSimpleXmlElements("Files/File").Single().Value);
            Assert.DoesNotContain(m_folder, xml.TheXml);

            string output = Path.Combine(m_folder, "out");
            Directory.CreateDirectory(output);
            string html = HtmlToXmlEmbedded.XmlToHtml(output, CSimpleXmlElement.LoadXml(xml.TheXml));
            string saved = Path.Combine(output, "pic.png");
            // Unpacking writes the picture into the output folder, points src at that copy and
            // drops the width and height attributes.
            Assert.Equal("<p>Hi</p><img src=\"" + saved + "\" >", html);
            using (Image image = Image.FromFile(saved))
                Assert.Equal(new Size(10, 5), image.Size);
            // Input that is not XML gives an empty string.
            Assert.Equal("", HtmlToXmlEmbedded.XmlToHtml("not xml"));
        }

        [Fact]
        public void ImagesWhoseNamesCollideAreUnpackedEachToItsOwnFile()
        {
            string first = Picture("Pic.png", 20, 10);
            Directory.CreateDirectory(Path.Combine(m_folder, "b"));
            string second = Picture(Path.Combine("b", "pic.png"), 8, 4);
            CSimpleXmlElement xml = HtmlToXmlEmbedded.HtmlToXml("<img src=\"" + first + "\"><img src=\"" + second + "\">");
            // Both pictures lowercase to the same name, so the second gets the prefix 1_ and the
            // two stay apart.
            Assert.Equal(new[] { "pic.png", "1_pic.png" }, xml.GetSimpleXmlElements("Files/File").Select(f => f.Value));

            string output = Path.Combine(m_folder, "out");
            Directory.CreateDirectory(output);
            string html = HtmlToXmlEmbedded.XmlToHtml(output, CSimpleXmlElement.LoadXml(xml.TheXml));
            Assert.Equal("<img src=\"" + Path.Combine(output, "pic.png") + "\" ><img src=\"" + Path.Combine(output, "1_pic.png") + "\" >", html);
            // The second picture had no size attributes, so it keeps its 8 by 4 size.
            using (Image image = Image.FromFile(Path.Combine(output, "1_pic.png")))
                Assert.Equal(new Size(8, 4), image.Size);
        }

        [Fact]
        public void FileNamePrefixesKeepOneEntryAKind()
        {
            FileNamePrefixData first = new FileNamePrefixData { FileKind = FileNamePrefixData.T_FILE_KIND.INVOICE };
            FileNamePrefixData second = new FileNamePrefixData { FileKind = FileNamePrefixData.T_FILE_KIND.INVOICE };
            FileNamePrefixes prefixes = new FileNamePrefixes(new List<FileNamePrefixData> { first, second });
            // Of two entries of the same kind, the later one is the one kept.
            Assert.Same(second, prefixes.Prefix(FileNamePrefixData.T_FILE_KIND.INVOICE));
            FileNamePrefixData quote = prefixes.Prefix(FileNamePrefixData.T_FILE_KIND.QUOTE);
            Assert.Equal(FileNamePrefixData.T_FILE_KIND.QUOTE, quote.FileKind);
            // A kind with no entry gets a new one on first request, and later requests return that
            // same instance.
            Assert.Same(quote, prefixes.Prefix(FileNamePrefixData.T_FILE_KIND.QUOTE));
            prefixes.AllPrefixes().Clear();
            // The list returned is separate from the store, so clearing it leaves both entries:
            // the single invoice entry and the quote entry just created.
            Assert.Equal(2, prefixes.AllPrefixes().Count);
        }

        [Fact]
        public void MessageListDefaultsAndDelete()
        {
            CCustomerMessageList list = new CCustomerMessageList();
            // An empty list has no default and gives null.
            Assert.Null(list.DefaultMessage());
            CCustomerMessage plain = new CCustomerMessage { Message = "a" }, quote = new CCustomerMessage { Message = "b", DefaultQuote = true };
            // IDs are set before the messages are added, and the deletes below find each message
            // by them.
            plain.SetID(1);
            quote.SetID(2);
            list.Add(plain);
            list.Add(quote);
            Assert.Same(plain, list.DefaultMessage());
            Assert.Same(quote, list.DefaultQuoteMessage());
            // No message is flagged for credit notes, so the credit-note default falls back to the
            // plain message.
            Assert.Same(plain, list.DefaultCreditNoteMessage());
            Assert.Equal(0, list.Delete(plain));
            // Once the plain message is deleted, the flagged quote message becomes the general
            // default.
            Assert.Same(quote, list.DefaultMessage());
            Assert.Equal(0, list.Delete(quote));
            Assert.Equal(0, list.NumberOfMessages);
        }
    }
}
