/*
 * Provides a string extension that cleans text for use as a folder name, by the same rules
 * FileNameCreator.MakeValidFileName applies to file names.
 */
using System;
using System.Text;
using System.IO;
using System.Linq;

namespace LorriTo.Process.Tasks.Pdf
{
    internal static class StringExtensions
    {
        /// <summary>
        /// Cached on first use, separately from the FileNameCreator cache.
        /// </summary>
        static char[] _invalids;

        /// <summary>
        /// Removes or replaces characters listed by Path.GetInvalidFileNameChars. A null replacement
        /// drops them, and fancy swaps quotes and slash for look-alike characters.
        /// </summary>
        internal static string MakeValidFolderName(this string text, char? replacement = '_', bool fancy = false)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            var invalids = _invalids ?? (_invalids = Path.GetInvalidFileNameChars());
            bool changed = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // File-name characters are used, so a directory separator such as '/' is also
                // replaced and the result stays a single folder level: a/b becomes a_b.
                if (invalids.Contains(c))
                {
                    changed = true;
                    var repl = replacement ?? '\0';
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
            // An empty result becomes "_", and unchanged text is returned as the same instance.
            if (sb.Length == 0) return "_";
            return changed ? sb.ToString() : text;
        }
    }
}
