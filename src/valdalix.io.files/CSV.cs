using System;
using System.IO;
using System.Linq;
using System.Globalization;

namespace Valdalix.IO.Files
{
    public class CSV
    {
        /// <summary>
        /// export single row to CSV.
        /// note: iplements specific Culture list seperator. 
        /// </summary>
        /// <param name="csvfile">CSV file the row is appended to</param>
        /// <param name="row">Values of the row</param>
        public void ExportRowToCSV(string csvfile, string[] row)
        {
            // The separator follows the current culture, so the same row can be written with a
            // comma on one machine and a semicolon on another.
            string delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string joinstring = null;
            for (int i = 0; i < row.Count(); i++)
            {
                string value = row[i];
                // Values holding the separator, a quote or a line break are quoted and inner
                // quotes doubled, e.g. a"b becomes "a""b". Each value must be non-null.
                if (value.Contains(delimiter) || value.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0) value = $"\"{value.Replace("\"", "\"\"")}\"";
                joinstring += value;
                // No separator after the last value.
                if (i < (row.Count() - 1)) joinstring += delimiter;
            }
            using (StreamWriter sr = File.AppendText(csvfile))
            {
                sr.WriteLine(joinstring);
            }
        }
    }
}
