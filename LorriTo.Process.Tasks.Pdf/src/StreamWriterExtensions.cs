/*
 * Writes CSV header and data lines, quoting each item and joining the items with the given
 * separator, one line per call.
 */
using System.IO;
using System.Linq;

namespace LorriTo.Process.Tasks.Pdf
{
    public static class StreamWriterExtensions
    {
        public static void WriteCsvHeaderColumns(this StreamWriter writer, string[] columns, string colseparator = ",")
        {
            var items = columns.Select(m => QuoteValue(m));
            writer.WriteLine(string.Join(colseparator, items));
        }
        
        public static void WriteCsvDataRow(this StreamWriter writer, string[] items, string colseparator = ",")
        {
            var valueitems = items.Select(m => QuoteValue(m));
            writer.WriteLine(string.Join(colseparator, valueitems));
        }


        private static string QuoteValue(string value)
        {
            // Every value is wrapped in double quotes, with inner quotes doubled: say "hi" becomes
            // "say ""hi""".
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

    }
}
