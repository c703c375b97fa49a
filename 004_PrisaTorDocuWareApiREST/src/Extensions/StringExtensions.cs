using System.Text.RegularExpressions;

namespace PrisaTor.DocuWare.Api.REST.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Whole-string wildcard match: * matches any run, ? one character, everything else
        /// literally. "inv*" matches "Invoice 42" by default.
        /// </summary>
        public static bool Like(this string source, string pattern, bool ignorecase = true)
        {
            pattern = "^" + Regex.Escape(pattern).
              Replace("\\*", ".*").
              Replace("\\?", ".") + "$";
            return Regex.IsMatch(source, pattern, ignorecase ? RegexOptions.IgnoreCase : RegexOptions.None);
        }
    }//cls
}//ns
