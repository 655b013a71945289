/*
 * xUnit tests of the CSV reader, the typed extractor and the column mappings. Each test instance
 * makes its own temporary folder, writes lines to data.csv there through Open, and reads them with
 * CSVFile; Dispose deletes the folder. Extraction runs DataExtractorEngine over a file and a list
 * of attributes, one per column in order. A Recorder turns each callback into a short string, so
 * the whole sequence of calls can be compared in one assert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CSVDataLibrary;
using PelviMexUtilities;
using Xunit;

namespace Tests
{
    public class CSVDataLibraryTests : IDisposable
    {
        /// <summary>
        /// The GUID in format N gives 32 hex digits without dashes, so each instance gets a folder
        /// of its own.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), "csv" + Guid.NewGuid().ToString("N"));

        public CSVDataLibraryTests()
        {
            Directory.CreateDirectory(m_folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        /// <summary>
        /// Every call overwrites the same data.csv, so a test that opens twice reads only the last
        /// lines written.
        /// </summary>
        private CSVFile Open(params string[] lines)
        {
            string path = Path.Combine(m_folder, "data.csv");
            File.WriteAllLines(path, lines);
            CSVFile file = new CSVFile();
            Assert.True(file.OpenFile(path));
            return file;
        }

        // Records each call that DataExtractorEngine makes; answers false where it is told to.
        private sealed class Recorder : InterfaceAttributeData
        {
            public readonly List<string> Calls = new List<string>();
            /// <summary>
            /// This is the value returned from InvalidDataForAttribute; false makes the engine stop
            /// at the first bad value, as the second run of the invalid-values test shows.
            /// </summary>
            public bool AcceptInvalid = true;

            private bool Add(string call)
            {
                Calls.Add(call);
                return true;
            }

            public void StartOfData() { Calls.Add("start"); }
            public void NewLine(int LineNo, CSVLine Line) { Calls.Add("line " + LineNo); }
            /// <summary>
            /// Dates are written as yyyy-MM-dd, decimals in the invariant culture with a trailing
            /// m, and ints with a trailing i, so the expected strings tell the overloads apart.
            /// </summary>
            public bool AttributeData(CSVAttribute A, DateTime V) { return Add(A.Name + "=" + V.ToString("yyyy-MM-dd")); }
            public bool AttributeData(CSVAttribute A, decimal V) { return Add(A.Name + "=" + V.ToString(System.Globalization.CultureInfo.InvariantCulture) + "m"); }
            public bool AttributeData(CSVAttribute A, int V) { return Add(A.Name + "=" + V + "i"); }
            public bool AttributeData(CSVAttribute A, bool V) { return Add(A.Name + "=" + V); }
            public bool AttributeData(CSVAttribute A, string V) { return Add(A.Name + "='" + V + "'"); }
            public bool InvalidDataForAttribute(CSVAttribute A, string Message) { Calls.Add(A.Name + "!" + Message); return AcceptInvalid; }
            public bool EndOfLine(bool DataOK) { return Add("end " + DataOK); }
            public void EndOfData(bool Quit) { Calls.Add("quit " + Quit); }
        }

        [Fact]
        public void OpensAFileAndFindsColumnsAndUniqueValues()
        {
            CSVFile file = Open("Name,Qty", "apple,1", "pear,2", "apple,3");
            // NumLines counts the header row, so four lines give 4, and Line is zero-based, so
            // Line(2) is the second data row. Column titles match without regard to case, and a
            // missing title gives -1.
            Assert.Equal(4, file.NumLines);
            Assert.Equal("pear", file.Line(2).ValueAsString(0));
            Assert.Equal(1, file.ColWithTitle("qty"));
            Assert.Equal(-1, file.ColWithTitle("price"));
            // Unique values come in the order first met; the header is left out and the second
            // apple is dropped.
            Assert.Equal(new List<string> { "apple", "pear" }, file.UniqueValuesInCol("Name"));
        }

        [Fact]
        public void ExtractsTypedValuesSkippingTheHeaderRow()
        {
            CSVFile file = Open("Name,Qty,Price,Paid,Date", "apple,3,1.25,yes,2024-05-01", "pear,4,2,1,2024-05-02");
            List<CSVAttribute> attributes = new List<CSVAttribute>
            {
                CSVAttribute.StringAttribute("Name", 10), CSVAttribute.IntAttribute("Qty", 1, 10),
                CSVAttribute.DecimalAttribute("Price", 100m), CSVAttribute.BooleanAttribute("Paid"),
                CSVAttribute.DateTimeAttribute("Date")
            };
            Recorder recorder = new Recorder();
            new DataExtractorEngine(file, recorder, attributes).Extract(true);
            Assert.Equal(new List<string>
            {
                "start",
                "line 1", "Name='apple'", "Qty=3i", "Price=1.25m", "Paid=True", "Date=2024-05-01", "end True",
                "line 2", "Name='pear'", "Qty=4i", "Price=2m", "Paid=True", "Date=2024-05-02", "end True",
                "quit False"
            }, recorder.Calls);
        }

        [Fact]
        public void InvalidValuesAreReportedWithTheirTextAndFalseStops()
        {
            CSVFile file = Open("toolong,maybe,99", "ok,no,5");
            List<CSVAttribute> attributes = new List<CSVAttribute>
            {
                CSVAttribute.StringAttribute("Name", 3), CSVAttribute.BooleanAttribute("Paid"), CSVAttribute.IntAttribute("Qty", 1, 10)
            };
            Recorder recorder = new Recorder();
            new DataExtractorEngine(file, recorder, attributes).Extract(false);
            Assert.Contains("Name!The text is longer than the maximum length of 3", recorder.Calls);
            Assert.Contains("Paid!The value is not a valid yes/no value.", recorder.Calls);
            Assert.Contains("Paid=False", recorder.Calls);
            Assert.Equal("quit False", recorder.Calls[recorder.Calls.Count - 1]);

            recorder = new Recorder { AcceptInvalid = false };
            // Refusing the first bad value ends the run at once: no further attributes, no
            // end-of-line call, and quit True.
            new DataExtractorEngine(file, recorder, attributes).Extract(false);
            Assert.Equal(new List<string> { "start", "line 0", "Name!The text is longer than the maximum length of 3", "quit True" }, recorder.Calls);
        }

        [Fact]
        public void BooleanValuesAreCheckedAndOneReadsAsTrue()
        {
            // 1 counts as a yes/no value and reads as true, no reads as false, and maybe is not a
            // yes/no value.
            CSVLine line = new CSVLine("1,maybe,no");
            Assert.True(line.ValueIsBool(0));
            Assert.True(line.ValueAsBool(0));
            Assert.False(line.ValueIsBool(1));
            Assert.True(line.ValueIsBool(2));
            Assert.False(line.ValueAsBool(2));
        }

        [Fact]
        public void AQuotedFieldKeepsItsLineBreak()
        {
            // Three physical lines make two records, because the quoted field runs over a line
            // break. That break comes back as Environment.NewLine, and the field's quotes are
            // removed.
            CSVFile file = Open("1,\"line one", "line two\",3", "2,x,4");
            Assert.Equal(2, file.NumLines);
            Assert.Equal("line one" + Environment.NewLine + "line two", file.Line(0).ValueAsString(1));
            Assert.Equal("3", file.Line(0).ValueAsString(2));
        }

        [Fact]
        public void AMappingTakesAColumnThatIsAlreadyMapped()
        {
            CSVMappings mappings = new CSVMappings();
            CSVAttribute a = CSVAttribute.IntAttribute("A", 5), b = CSVAttribute.IntAttribute("B", 5);
            // SetMapping returns the column the attribute was mapped to before, or -1 if it had
            // none. Mapping b onto column 1 replaces a there and returns -1, because b had no
            // column yet. Moving b to column 2 returns 1 and leaves column 1 unmapped.
            Assert.Equal(-1, mappings.SetMapping(1, a));
            Assert.Equal(-1, mappings.SetMapping(1, b));
            Assert.Same(b, mappings.Mappings[1]);
            Assert.Equal(1, mappings.SetMapping(2, b));
            Assert.False(mappings.Mappings.ContainsKey(1));
        }

        [Fact]
        public void AttributeMappingsSaveAndLoadAndFindDuplicates()
        {
            AttributeMappings mappings = new AttributeMappings { Name = "Import", FirstRowContainsHeadings = false };
            // Empty strings stand for unmapped columns and are not counted as duplicates, so two
            // of them still give an empty DuplicateMappings.
            mappings.Mappings.AddRange(new[] { "Name", "", "Qty", "" });
            Assert.Equal("", mappings.DuplicateMappings);
            CSimpleXmlElement element = new CSimpleXmlElement("Mapping");
            mappings.AddToData(element);

            AttributeMappings loaded = new AttributeMappings();
            // The element goes out as XML text and is parsed again, so the test covers the text
            // form as well.
            loaded.LoadFromData(CSimpleXmlElement.LoadXml(element.TheXml));
            Assert.False(loaded.FirstRowContainsHeadings);
            Assert.Equal("Import", loaded.Name);
            Assert.Equal(mappings.Mappings, loaded.Mappings);

            loaded.Mappings.Add("Qty");
            Assert.Equal("Qty", loaded.DuplicateMappings);
        }

        [Fact]
        public void ParserKeepsQuotedDelimitersAndDoubledQuotes()
        {
            // Quoted fields keep their commas and lose their outer quotes, and each doubled quote
            // inside them becomes one.
            List<string> parts = new DelimitedTextParser(",").GetParts("a,\"b,c\",\"say \"\"hi\"\"\",d");
            Assert.Equal(new List<string> { "a", "b,c", "say \"hi\"", "d" }, parts);
        }
    }
}
