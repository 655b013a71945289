/*
 * Checks the simple XML wrapper. A tree is built with child elements, serialized to text and
 * parsed back, then read by name, by slash-separated path and as numbers, with defaults for
 * missing or unparsable values. Malformed text must parse to null.
 */
using PelviMexUtilities;
using Xunit;

namespace Tests
{
    public class PelviMexUtilitiesTests
    {
        [Fact]
        public void ElementsAreFoundByNameAndPathInDocumentOrder()
        {
            CSimpleXmlElement root = new CSimpleXmlElement("Html");
            // Text with markup and an ampersand must come back unchanged after the round trip; the
            // lookup finds this child even though the root carries the same name.
            root.AddChildElement("Html", "<p>a & b</p>");
            CSimpleXmlElement images = root.AddChildElement("Images");
            images.AddChildElement("Image", "one");
            images.AddChildElement("Image", "two");
            root.AddChildElement("Count", "x");
            // The rate is written with the British number format and read back as the double 0.2.
            root.AddChildElement("Rate", CNumericGlobalization.DoubleToBritishString(0.2));

            CSimpleXmlElement loaded = CSimpleXmlElement.LoadXml(root.TheXml);
            Assert.Equal("<p>a & b</p>", loaded.GetElement("Html"));
            Assert.Equal("", loaded.GetElement("Missing"));
            Assert.Equal("d", loaded.GetElement("Missing", "d"));
            Assert.Null(loaded.GetSimpleXmlElement("Missing"));
            // Count holds x, not a number, so the default 7 comes back.
            Assert.Equal(7, loaded.GetElementAsInt("Count", 7));
            Assert.Equal(0.2, loaded.GetElementAsDouble("Rate", 1));
            var found = loaded.GetSimpleXmlElements("Images/Image");
            Assert.Equal(2, found.Count);
            Assert.Equal("one", found[0].Value);
            Assert.Equal("two", found[1].Value);
            Assert.Empty(loaded.GetSimpleXmlElements("Files/File"));
        }

        [Fact]
        public void LoadXmlOfBadTextGivesNull()
        {
            Assert.Null(CSimpleXmlElement.LoadXml("<a><b></a>"));
            Assert.Null(CSimpleXmlElement.LoadXml("not xml"));
        }
    }
}
