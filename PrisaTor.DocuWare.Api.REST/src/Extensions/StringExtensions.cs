/*
 * String helpers for wildcard matching and blank checks.
 */
using System.Text.RegularExpressions;

namespace PrisaTor.DocuWare.Api.REST.Extensions
{
    public static class StringExtensions
    {
        public static bool Like(this string source, string pattern, bool ignorecase = true)
        {
            // Regex.Escape turns every character literal, then escaped * and ? become .* and . and
            // the result is anchored; "inv*.pdf" becomes ^inv.*\.pdf$ and, ignoring case, matches
            // "Invoice.PDF" but not "myinvoice.pdf".
            pattern = "^" + Regex.Escape(pattern).
              Replace("\\*", ".*").
              Replace("\\?", ".") + "$";
            return Regex.IsMatch(source, pattern, ignorecase ? RegexOptions.IgnoreCase : RegexOptions.None);
        }

        /// <summary>
        /// string.IsNullOrWhiteSpace as an extension.
        /// </summary>
        public static bool IsNullOrWhiteSpace(this string source)
        {
            return string.IsNullOrWhiteSpace(source);
        }
    }//cls
}//ns
