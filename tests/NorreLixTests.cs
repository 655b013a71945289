/*
 * Exercises the report library from column definitions through to printed pages. A small in-memory
 * row type feeds ReportGroups and ReportGroup. The tests check how rows form runs of equal
 * group-by values and how each run totals its columns. The decimal and date filters are matched
 * against rows, saved to XML and reloaded, and print options and columns are round-tripped the
 * same way. The printing tests drive ReportPrinter's begin, page and end steps by hand onto
 * bitmaps, then find where the title, filter table and column-title line land by searching for the
 * colours set for them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using NorreLix;
using PelviMexUtilities;
using Xunit;

namespace Tests
{
    public class NorreLixTests
    {
        /// <summary>
        /// Test row backed by a dictionary that holds the three column values keyed by data name.
        /// Any value may be null, which the fixtures use for a missing quantity or a missing group
        /// value.
        /// </summary>
        private sealed class Row : InterfaceReportColumnData
        {
            private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

            public Row(object customer, object amount, object qty)
            {
                m_values["Customer"] = customer;
                m_values["Amount"] = amount;
                m_values["Qty"] = qty;
            }

            public object DataForName(string DataName)
            {
                object value;
                // Unknown names give null rather than throwing, so a column whose data name is
                // absent reads as an empty value.
                return m_values.TryGetValue(DataName, out value) ? value : null;
            }
        }

        /// <summary>
        /// Builds the three-column definition that the grouping tests start from. Customer is the
        /// group-by column, Amount is financial and Qty is an integer column marked for a total.
        /// The flag chooses whether the group-by column is collapsed, which changes the totals
        /// layout checked below.
        /// </summary>
        private static ReportDefinition Definition(bool collapse)
        {
            ReportDefinition definition = new ReportDefinition { CollapseGroupIndicated = collapse };
            definition.Columns.Columns.Add(new ReportColumn { Title = "Customer", DataName = "Customer", GroupBy = true, Visible = true });
            definition.Columns.Columns.Add(new ReportColumn { Title = "Amount", DataName = "Amount", DataKind = ReportColumn.T_DATA_KIND.FINANCIAL, Visible = true });
            definition.Columns.Columns.Add(new ReportColumn { Title = "Qty", DataName = "Qty", DataKind = ReportColumn.T_DATA_KIND.INT, ShowTotal = true, Visible = true });
            return definition;
        }

        private static List<InterfaceReportColumnData> Rows()
        {
            // Five rows forming three runs of Customer: two for Ann, one for Bob with a null Qty,
            // and two with a null customer that still form a group of their own.
            return new List<InterfaceReportColumnData>
            {
                new Row("Ann", 10m, 1), new Row("Ann", 5.5m, 2), new Row("Bob", 7m, null),
                new Row(null, 1m, 4), new Row(null, 2m, 5)
            };
        }

        [Fact]
        public void GroupsFollowRunsOfTheGroupValueAndTotalTheirColumns()
        {
            ReportGroups report = new ReportGroups(Definition(false), Rows());
            // Groups follow consecutive equal group values, so the expected sizes are 2, 1 and 2.
            Assert.Equal(new[] { 2, 1, 2 }, report.Groups.ConvertAll(g => g.GroupData.Count).ToArray());
            // Not collapsed: the group-by column takes no slot.
            Assert.Equal(new decimal?[] { 15.5m, 3m }, report.Groups[0].Totals.ToArray());
            Assert.Equal(new[] { "Amount", "Qty" }, report.Groups[0].TotalsDataNames.ToArray());
            // Bob's only row has a null Qty, and his expected totals hold just the Amount of 7.
            Assert.Equal(new decimal?[] { 7m }, report.Groups[1].Totals.ToArray());

            // A single group is filled directly; with collapsing on, the group-by column keeps a
            // leading null slot in the totals.
            ReportGroup collapsed = new ReportGroup(Definition(true));
            // Starting at row 0, AddData is expected to give 2, which is where the Ann run ends.
            Assert.Equal(2, collapsed.AddData(Rows(), 0));
            Assert.Equal(new decimal?[] { null, 15.5m, 3m }, collapsed.Totals.ToArray());
            // A start index of 9 lies past the five rows, and the expected result is the row
            // count, 5.
            Assert.Equal(Rows().Count, collapsed.AddData(Rows(), 9));
        }

        [Fact]
        public void ColumnFiltersLeaveRowsOutOfTheGroups()
        {
            ReportDefinition definition = Definition(false);
            // Amount greater than 5 keeps 10, 5.5 and 7 and drops the 1 and 2 of both customerless
            // rows. Their whole group therefore disappears, and only sizes 2 and 1 remain.
            definition.Columns.Columns[1].FilterCriterion = new FilterDecimal { Condition = FilterDecimal.T_DECIMAL_CONDITION.IS_GREATER_THAN, Value = 5m };
            ReportGroups report = new ReportGroups(definition, Rows());
            Assert.Equal(new[] { 2, 1 }, report.Groups.ConvertAll(g => g.GroupData.Count).ToArray());
        }

        [Fact]
        public void DecimalFilterConditionsAndSaveLoad()
        {
            Row row = new Row("Ann", 10m, 7);
            // No condition is set, and with Value 10 an Amount of 10 is expected to match.
            FilterDecimal filter = new FilterDecimal { Value = 10m };
            Assert.True(filter.DataMatches(row, "Amount"));
            filter.Condition = FilterDecimal.T_DECIMAL_CONDITION.IS_GREATER_THAN;
            // 10 is not greater than 10.
            Assert.False(filter.DataMatches(row, "Amount"));
            // The Customer value is text, not a number, and the filter is expected to let such a
            // row through.
            Assert.True(filter.DataMatches(row, "Customer"));
            filter.Condition = FilterDecimal.T_DECIMAL_CONDITION.IS_LESS_THAN_OR_EQUAL;
            // Qty 7 is at most 10.
            Assert.True(filter.DataMatches(row, "Qty"));
            filter.Value = 2.75m;

            // The filter writes itself into an element. Filter.CreateFromXml reads the serialized
            // text back and is expected to return the matching subclass with the same value and
            // condition.
            CSimpleXmlElement element = new CSimpleXmlElement("Filter");
            filter.Save(element);
            FilterDecimal loaded = Assert.IsType<FilterDecimal>(Filter.CreateFromXml(CSimpleXmlElement.LoadXml(element.TheXml)));
            Assert.Equal(2.75m, loaded.Value);
            Assert.True(loaded.FilterMatches(filter));
            // Only the condition's wording is compared, as the first 24 characters.
            Assert.Equal("is less than or equal to", loaded.ToDisplayableString().Substring(0, 24));
            // An element with no filter content gives null instead of a filter.
            Assert.Null(Filter.CreateFromXml(new CSimpleXmlElement("Filter")));
        }

        [Fact]
        public void DateFilterComparesDaysAndRoundTrips()
        {
            // A DATE column gets a FilterDate as its default criterion, and that filter reuses the
            // decimal filter's condition enum.
            ReportColumn column = new ReportColumn { DataKind = ReportColumn.T_DATA_KIND.DATE, DataName = "Customer" };
            column.CreateDefaultFilterCriterion();
            FilterDate filter = Assert.IsType<FilterDate>(column.FilterCriterion);
            filter.Value = new DateTime(2024, 5, 1);
            filter.Condition = FilterDecimal.T_DECIMAL_CONDITION.IS_GREATER_THAN_OR_EQUAL;
            // 9:30 on 1 May is on or after midnight of 1 May, while 30 April falls before it.
            Assert.True(filter.DataMatches(new Row(new DateTime(2024, 5, 1, 9, 30, 0), 0m, 0), "Customer"));
            Assert.False(filter.DataMatches(new Row(new DateTime(2024, 4, 30), 0m, 0), "Customer"));

            CSimpleXmlElement element = new CSimpleXmlElement("Column");
            // Saving the column also saves its filter, so loading into a fresh column restores a
            // FilterDate with the same date and condition.
            column.Save(element);
            ReportColumn loaded = new ReportColumn();
            loaded.Load(CSimpleXmlElement.LoadXml(element.TheXml));
            FilterDate loadedFilter = Assert.IsType<FilterDate>(loaded.FilterCriterion);
            Assert.Equal(filter.Value, loadedFilter.Value);
            Assert.Equal(filter.Condition, loadedFilter.Condition);
            // Date filters display the condition wording followed by the short date in the current
            // culture.
            Assert.Equal("is greater than or equal to " + filter.Value.ToShortDateString(), filter.ToDisplayableString());
        }

        [Fact]
        public void PrintOptionsAndColumnsRoundTripTheirSettings()
        {
            // Booleans, a colour and a font size go through AddToData and LoadFromData. The
            // whole-object equality check relies on PrintOptions comparing these settings.
            PrintOptions options = new PrintOptions { PrintLandscape = false, PDFLandscape = false, ShowReportTitle = false, ShowFilterTable = false, GroupTitleColour = Color.Red, FontSize = 12 };
            CSimpleXmlElement element = new CSimpleXmlElement("Options");
            options.AddToData(element);
            PrintOptions loaded = new PrintOptions();
            loaded.LoadFromData(CSimpleXmlElement.LoadXml(element.TheXml));
            Assert.Equal(options, loaded);
            Assert.False(loaded.ShowFilterTable);

            // Every constructor argument, plus ShowTotal, must survive Save and Load for the
            // equality check to pass.
            ReportColumn column = new ReportColumn("Total", "Grand total", "Amount", ReportColumn.T_SORT_DIRECTION.ASC, true, 0.35f,
                ReportColumn.T_DATA_KIND.FINANCIAL, T_HORIZONTAL_ALIGNMENT.CENTRE, ReportColumn.T_SOURCE.INVOICE_ITEM, true);
            column.ShowTotal = true;
            CSimpleXmlElement columnElement = new CSimpleXmlElement("Column");
            column.Save(columnElement);
            ReportColumn loadedColumn = new ReportColumn();
            loadedColumn.Load(CSimpleXmlElement.LoadXml(columnElement.TheXml));
            Assert.Equal(column, loadedColumn);
        }

        // Mono's PrintDocument.Print refuses to run without an installed printer, even for a
        // preview, so the pages are driven by hand as a preview controller does: one bitmap a
        // page, through ReportPrinter's BeginPrint, PrintPage and EndPrint.
        private static List<Bitmap> Print(ReportPrinter printer)
        {
            List<Bitmap> pages = new List<Bitmap>();
            // An 850 by 1100 page with a 100-pixel margin all round, leaving a 650 by 900 area to
            // print into.
            Rectangle bounds = new Rectangle(0, 0, 850, 1100);
            printer.BeginPrint(new PrintEventArgs());
            bool more = true;
            // The 50-page cap ends the loop should HasMorePages keep coming back true.
            while (more && pages.Count < 50)
            {
                // Each page gets a new bitmap, and its Graphics is disposed once the page is
                // drawn. The bitmaps themselves are returned to the caller.
                Bitmap page = new Bitmap(bounds.Width, bounds.Height);
                using (Graphics g = Graphics.FromImage(page))
                {
                    PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), bounds, null);
                    printer.PrintPage(e, true);
                    more = e.HasMorePages;
                }
                pages.Add(page);
            }
            printer.EndPrint(new PrintEventArgs());
            return pages;
        }

        private static bool HasDrawing(Bitmap page)
        {
            // Samples every second pixel in both directions and stops at the first one that isn't
            // white.
            for (int x = 0; x < page.Width; x += 2)
                for (int y = 0; y < page.Height; y += 2)
                    if (page.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                        return true;
            return false;
        }

        [Fact]
        public void PrintsAReportOfSeveralGroupsOnPages()
        {
            List<InterfaceReportColumnData> rows = new List<InterfaceReportColumnData>();
            // i / 30 gives customers 0 to 4, so 150 rows make five groups of 30.
            for (int i = 0; i < 150; i++)
                rows.Add(new Row("Customer " + (i / 30), (decimal)i, i));
            ReportDefinition definition = Definition(false);
            using (PrintDocument document = new PrintDocument())
            using (ReportPrinter printer = new ReportPrinter(new ReportGroups(definition, rows), document))
            {
                List<Bitmap> first = Print(printer);
                Assert.True(first.Count > 1);
                Assert.All(first, page => Assert.True(HasDrawing(page)));
                // Printing again with the same printer must start over from the first page, giving
                // the same page count and the same pixel on page one.
                List<Bitmap> second = Print(printer);
                Assert.Equal(first.Count, second.Count);
                Assert.Equal(first[0].GetPixel(first[0].Width / 4, 100), second[0].GetPixel(first[0].Width / 4, 100));
            }
        }

        // The first row of the page that holds the colour, or -1.
        private static int FirstRowOf(Bitmap page, Color colour)
        {
            // Scanning row by row from the top makes the result the topmost occurrence.
            for (int y = 0; y < page.Height; y++)
                for (int x = 0; x < page.Width; x++)
                    if (page.GetPixel(x, y).ToArgb() == colour.ToArgb())
                        return y;
            return -1;
        }

        [Fact]
        public void TheFirstPageShowsTheTitleAndTheFilterTableAsTheOptionsAsk()
        {
            ReportDefinition definition = Definition(false);
            definition.Title = "Sales";
            definition.Options.ReportTitleColour = Color.Red;
            definition.Options.FilterTableShadingColor = Color.Yellow;
            definition.Options.ColumnTitleLineColour = Color.Lime;
            definition.Options.ColumnTitleLineThickness = 1;
            // One customer with 120 rows; the assertions on page two expect them to spill onto a
            // second page.
            List<InterfaceReportColumnData> rows = Enumerable.Range(0, 120).Select(i => (InterfaceReportColumnData)new Row("Ann", (decimal)i, i)).ToList();
            // Each call sets the two options on the shared definition and prints it afresh.
            // Settings, and any filter added in between, therefore carry into later calls.
            Func<bool, bool, List<Bitmap>> pages = (title, filters) =>
            {
                definition.Options.ShowReportTitle = title;
                definition.Options.ShowFilterTable = filters;
                using (ReportPrinter printer = new ReportPrinter(new ReportGroups(definition, rows), new PrintDocument()))
                    return Print(printer);
            };

            // No column has a filter yet, so even with the filter table asked for, no yellow
            // shading appears.
            List<Bitmap> plain = pages(false, true);
            Assert.Equal(-1, FirstRowOf(plain[0], Color.Red));
            Assert.Equal(-1, FirstRowOf(plain[0], Color.Yellow));
            // From here the Amount filter exists, so the filter table has something to show.
            definition.Columns.Columns[1].FilterCriterion = new FilterDecimal { Condition = FilterDecimal.T_DECIMAL_CONDITION.IS_GREATER_THAN, Value = 5m };
            List<Bitmap> titled = pages(true, false);
            Assert.Equal(-1, FirstRowOf(titled[0], Color.Yellow));
            List<Bitmap> full = pages(true, true);
            int title = FirstRowOf(full[0], Color.Red), table = FirstRowOf(full[0], Color.Yellow), columns = FirstRowOf(full[0], Color.Lime);
            // On page one the title sits above the filter table, which sits above the column-title
            // line.
            Assert.True(title >= 0 && title < table && table < columns, title + " " + table + " " + columns);
            // The title pushes the column titles further down the page.
            Assert.True(FirstRowOf(plain[0], Color.Lime) < FirstRowOf(titled[0], Color.Lime));
            // Page two carries neither title nor filter table, so its column titles sit at the
            // same height either way.
            Assert.Equal(FirstRowOf(plain[1], Color.Lime), FirstRowOf(full[1], Color.Lime));
            Assert.Equal(-1, FirstRowOf(full[1], Color.Red));
        }
    }
}
