/*
 * xUnit tests of the main form and of ListDefinition. The form test builds the window, finds its
 * one C1Editor and checks its name, the form's text and that a document with a body is loaded. The
 * ListDefinition tests build definitions from column names and check four things: the XML round
 * trip, the defaults that Load fills in, how Merge differs from CopyFrom, and that equality looks
 * only at the columns.
 */
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Editor;
using NorreLix;
using PelviMexUtilities;
using ValnoLio;
using Xunit;

// Windows Forms under Mono is not safe to drive from several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class AppTests
    {
        [Fact]
        public void MainWindowOpensWithItsEditorHoldingADocument()
        {
            using (HtmlEditorLibrary.Form1 form = new HtmlEditorLibrary.Form1())
            {
                // Single throws unless exactly one C1Editor is among the form's direct controls,
                // so a second editor, or one nested inside a panel, fails this test.
                C1Editor editor = form.Controls.OfType<C1Editor>().Single();
                Assert.Equal("S1157", editor.Name);
                Assert.Equal("S1176", form.Text);
                Assert.NotNull(editor.Document.DocumentElement);
                Assert.Contains("<body", editor.Xml);
            }
        }
    }

    public class ListDefinitionTests
    {
        /// <summary>
        /// Title, default title and data name all take the same name, so two definitions built from
        /// the same names have equal columns.
        /// </summary>
        private static ReportColumn Column(string name)
        {
            return new ReportColumn { DefaultTitle = name, Title = name, DataName = name, Visible = true };
        }

        private static ListDefinition Definition(params string[] columns)
        {
            ListDefinition definition = new ListDefinition();
            foreach (string name in columns)
                definition.Columns.Columns.Add(Column(name));
            return definition;
        }

        [Fact]
        public void XmlRoundTripKeepsIdVersionColumnsAndOptions()
        {
            ListDefinition definition = Definition("Name", "Amount");
            definition.Version = 4;
            definition.Options.FontSize = 11;
            definition.Options.PrintLandscape = false;

            // The definition goes out as XML text and comes back through FromXml; text that is not
            // XML gives null rather than an exception, as the last assert shows.
            ListDefinition loaded = ListDefinition.FromXml(definition.ToXml());
            Assert.Equal(definition, loaded);
            Assert.Equal(definition.UniqueID, loaded.UniqueID);
            Assert.Equal(4, loaded.Version);
            Assert.Equal(definition.Options, loaded.Options);
            Assert.Null(ListDefinition.FromXml("not xml"));
        }

        [Fact]
        public void LoadGivesANewIdAndVersionOneWhenTheyAreMissing()
        {
            ListDefinition loaded = new ListDefinition();
            string before = loaded.UniqueID;
            loaded.Version = 3;
            // The element has neither id nor version, so Load replaces the id with a new non-empty
            // one and sets Version from 3 back to 1.
            loaded.Load(new CSimpleXmlElement("ListDefinition"));
            Assert.NotEqual("", loaded.UniqueID);
            Assert.NotEqual(before, loaded.UniqueID);
            Assert.Equal(1, loaded.Version);
        }

        [Fact]
        public void MergeAddsColumnsAndCopyFromCopiesEverything()
        {
            ListDefinition mine = Definition("Name");
            ListDefinition other = Definition("Name", "Amount");
            other.Version = 7;
            other.Options.FontSize = 12;
            string id = mine.UniqueID;

            // Merge appends only the column that mine lacks, Amount after Name. It keeps mine's
            // id, version 1 and options, and does not take version 7 or font size 12.
            mine.Merge(other);
            Assert.Equal(new[] { "Name", "Amount" }, mine.Columns.Columns.ConvertAll(c => c.DataName).ToArray());
            Assert.Equal(id, mine.UniqueID);
            Assert.Equal(1, mine.Version);
            Assert.NotEqual(other.Options, mine.Options);

            ListDefinition copy = Definition("X");
            // CopyFrom drops the X column and takes everything from other: columns, id, version
            // and options.
            copy.CopyFrom(other);
            Assert.Equal(other, copy);
            Assert.Equal(other.UniqueID, copy.UniqueID);
            Assert.Equal(7, copy.Version);
            Assert.Equal(other.Options, copy.Options);
        }

        [Fact]
        public void EqualsComparesColumnsOnly()
        {
            ListDefinition a = Definition("Name");
            ListDefinition b = Definition("Name");
            b.Version = 9;
            b.Options.FontSize = 15;
            // Version and options differ here, yet the definitions compare equal; changing one
            // column title makes them differ.
            Assert.Equal(a, b);
            b.Columns.Columns[0].Title = "Other";
            Assert.NotEqual(a, b);
        }
    }
}
