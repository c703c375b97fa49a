/*
 * Cleans a string for use as a file name by replacing or dropping each character that
 * Path.GetInvalidFileNameChars lists.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace LorriTo.Process.Tasks.Pdf
{
    public partial class FileNameCreator
    {
        private static char[] _invalids;

        internal static string MakeValidFileName(string text, char? replacement = '_', bool fancy = false)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            // The invalid-character list is fetched once and cached in the static field.
            var invalids = _invalids ?? (_invalids = Path.GetInvalidFileNameChars());
            bool changed = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (invalids.Contains(c))
                {
                    changed = true;
                    var repl = replacement ?? '\0';
                    // Fancy mode swaps quote, apostrophe and slash for look-alikes even when
                    // replacement is null; with defaults a/b becomes a_b, and fancy gives a⁄b.
                    if (fancy)
                    {
                        if (c == '"') repl = '”';
                        else if (c == '\'') repl = '’';
                        else if (c == '/') repl = '⁄';
                    }
                    if (repl != '\0') sb.Append(repl);
                }
                else
                    sb.Append(c);
            }
            // An empty result, from empty input or all-invalid input with a null replacement,
            // becomes "_"; unchanged input is returned as the same instance.
            if (sb.Length == 0) return "_";
            return changed ? sb.ToString() : text;
        }
    }
}
