/*
 * xUnit tests of helper code in the library. They cover URL escaping in TransferObject, date
 * parsing in DateTimeHelper, and the XML extension methods that add child elements to an XmlNode
 * and read typed values from an XElement. They pin down both the results and the exception types
 * thrown on bad input. They also check that float parsing does not follow the current culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ApmdbLib.Communication;
using ApmdbLib.Extenstions;
using ApmdbLib.Helpers;
using Xunit;

namespace ApmdbLib.Tests
{
    public class HelperTests
    {
        [Fact]
        public void EscapeDataStringEscapesShortAndLongTexts()
        {
            // The space, '<' and '>' become %20, %3C and %3E.
            Assert.Equal("a%20b%3Cc%3E", TransferObject.EscapeDataString("a b<c>"));

            // Thirty tagged lines joined by newlines make a text well over 256 characters. The
            // check below guards that length, and the round trip through UnescapeDataString must
            // give the text back unchanged.
            string longText = string.Join("\n", Enumerable.Range(0, 30).Select(i => "<line number=\"" + i + "\">text</line>"));
            Assert.True(longText.Length > 256);
            Assert.Equal(longText, System.Uri.UnescapeDataString(TransferObject.EscapeDataString(longText)));
        }

        /// <summary>
        /// The three cases are a US date with a 12-hour clock and PM, a year-first date, and a
        /// day.month.year date without seconds. The last gives 23:30:00, so missing seconds default
        /// to zero.
        /// </summary>
        [Theory]
        [InlineData("12/24/2026 11:30:05 PM", "2026-12-24 23:30:05")]
        [InlineData("2026-12-24 08:15:00", "2026-12-24 08:15:00")]
        [InlineData("24.12.2026 23:30", "2026-12-24 23:30:00")]
        public void DateTimeHelperParsesEachDateForm(string text, string expected)
        {
            Assert.Equal(expected, DateTimeHelper.Parse(text).ToString("yyyy-MM-dd HH:mm:ss"));
        }

        [Fact]
        public void DateTimeHelperRefusesATextWithoutDate()
        {
            // A text with a time but no date is refused with InvalidCastException rather than
            // parsed to some default day.
            Assert.Throws<InvalidCastException>(() => DateTimeHelper.Parse("at 11:30"));
        }

        [Fact]
        public void XmlDocCodeExtensionsBuildAndReadElements()
        {
            var document = new XmlDocument();
            XmlNode root = document.AppendChild(document.CreateElement("root"));
            XmlNode item = root.AddChildElementNode("item", "");
            item.AddChildElementNode("flag", "TRUE", "");
            item.AddChildElementNode("count", "12", "");
            item.AddChildElementNode("count", "13", "");
            item.AddChildElementNode("name", "safe", "");
            item.AddChildElementNode("bad", "yes", "");
            ((XmlElement)item).SetAttribute("id", "7");

            // The built document is serialized and parsed again, so that the XElement reading
            // methods are tested on what the XmlNode methods wrote.
            XElement element = XElement.Parse(document.OuterXml).GetChild("item");

            Assert.True(element.HasChild("flag"));
            Assert.False(element.HasChild("none"));
            Assert.True(element.GetChild("flag").GetBoolValue());
            // GetChildren returns both count elements in document order, while GetChild below
            // returns the first one, 12.
            Assert.Equal(new long[] { 12, 13 }, element.GetChildren("count").Select(c => c.GetLongValue()));
            Assert.Equal(12, element.GetChild("count").GetIntValue());
            Assert.Equal(12u, element.GetChild("count").GetUintValue());
            Assert.Equal(12f, element.GetChild("count").GetFloatValue());
            Assert.Equal("safe", element.GetChild("name").GetStringValue());
            Assert.Equal("7", element.GetStringAttribute("id"));
            Assert.Equal(7u, element.GetUintAttribute("id"));
            Assert.True(element.HasAttribute("id"));
            Assert.False(element.HasAttribute("none"));

            // A missing child makes GetChild throw NullReferenceException rather than return null.
            // A value other than TRUE or FALSE makes GetBoolValue throw a plain Exception that
            // names those words. A missing attribute makes GetStringAttribute throw
            // ArgumentNullException.
            Assert.Throws<NullReferenceException>(() => element.GetChild("none"));
            Exception notBool = Assert.Throws<Exception>(() => element.GetChild("bad").GetBoolValue());
            Assert.Contains("TRUE or FALSE", notBool.Message);
            Assert.Throws<ArgumentNullException>(() => element.GetStringAttribute("none"));
        }

        [Fact]
        public void GetFloatValueReadsADotInACommaCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // In de-DE the comma is the decimal separator, so reading "1.5" as 1.5 shows that
            // GetFloatValue does not parse with the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.5f, new XElement("value", "1.5").GetFloatValue());
            }
            finally
            {
                // The culture is restored in finally so that later code on this thread does not
                // run under de-DE, even when the assertion fails.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
