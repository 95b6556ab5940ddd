/*
 * Shared text helpers for the transfer classes: URL escaping of strings, culture-neutral float
 * text, and unescaping.
 */
using System;
using System.Text;

namespace ApmdbLib.Communication
{
    public abstract class TransferObject
    {
        protected static string Encode(string s)
        {
            return EscapeDataString(s);
        }

        protected static string Encode(float f)
        {
            // ToString follows the current culture, so 1.5 can come out as "1,5"; replacing the
            // comma with a dot makes it "1.5".
            string value = f.ToString();
            return value.Replace(",", ".");
        }

        protected string Decode(string s)
        {
            return System.Uri.UnescapeDataString(s);
        }

        public static string EscapeDataString(string xmlString)
        {
            if (xmlString == null) return xmlString;
            if (xmlString.Length <= 256)
            {
                return System.Uri.EscapeDataString(xmlString);
            }

            // Longer text is escaped line by line with each line break added back, which gives the
            // same result as escaping it whole. For lines a and b this builds "a%0Ab%0A", then
            // trims it to "a%0Ab".
            var stringBuilder = new StringBuilder();

            string[] xmlLines = xmlString.Split(new[] {'\n'});
            foreach (string xmlLine in xmlLines)
            {
                stringBuilder.Append(System.Uri.EscapeDataString(xmlLine + '\n'));
            }
            // The last line has no line break of its own
            stringBuilder.Length -= System.Uri.EscapeDataString("\n").Length;

            return stringBuilder.ToString();
        }
    }
}
