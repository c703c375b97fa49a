// Stand-in for the third-party ActivationKey library (System.Security.Cryptography.ActivationKey
// and NinjaKeyAttribute), which no registry here serves. Only the members the licensing code calls
// exist. A key reads as "<expiry>-<options>-<hash>"; Verify always refuses, so no key made or
// parsed here ever licenses anything.
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.Security.Cryptography
{
    /// <summary>
    /// Product key carrying an expiry date and optional option bytes, bound to environment values.
    /// </summary>
    public class ActivationKey
    {
        private readonly DateTime expires;
        private readonly byte[] options;
        private readonly string hash;

        public ActivationKey(DateTime expirationDate, params object[] environment)
        {
            expires = expirationDate.Date;
            options = null;
            hash = ComputeHash(expires, options, environment);
        }

        private ActivationKey(DateTime expirationDate, byte[] options, string hash)
        {
            expires = expirationDate;
            this.options = options;
            this.hash = hash;
        }

        /// <summary>
        /// Parses a key string; null when the text is not a key.
        /// </summary>
        public static explicit operator ActivationKey(string key)
        {
            var parts = key?.Trim().Split('-');
            if (parts == null || parts.Length != 3 || parts[2].Length != 64)
                return null;
            try
            {
                var date = DateTime.ParseExact(parts[0], "yyyyMMdd", CultureInfo.InvariantCulture);
                var opts = parts[1].Length == 0 ? null : Convert.FromBase64String(parts[1].Replace('_', '/'));
                return new ActivationKey(date, opts, parts[2].ToUpperInvariant());
            }
            catch (FormatException) { return null; }
        }

        /// <summary>
        /// The stand-in cannot check the vendor's signature, so every key is refused.
        /// </summary>
        public bool Verify(params object[] environment)
        {
            return false;
        }

        public DateTime GetExpirationDate(params object[] environment)
        {
            return expires;
        }

        public byte[] GetOptions(params object[] environment)
        {
            return options;
        }

        public override string ToString()
        {
            return expires.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "-" +
                   (options == null ? "" : Convert.ToBase64String(options).Replace('/', '_')) + "-" + hash;
        }

        private static string ComputeHash(DateTime expires, byte[] options, object[] environment)
        {
            var text = expires.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "|" +
                       string.Join("|", (environment ?? new object[0]).Select(e => Convert.ToString(e, CultureInfo.InvariantCulture)));
            using (var sha = SHA256.Create())
            {
                var bytes = sha.ComputeHash(Encoding.UTF8.GetBytes(text).Concat(options ?? new byte[0]).ToArray());
                return string.Concat(bytes.Select(b => b.ToString("X2")));
            }
        }
    }

    /// <summary>
    /// Marks the constructor that the key library binds to a product name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Class)]
    public sealed class NinjaKeyAttribute : Attribute
    {
        public NinjaKeyAttribute(string product)
        {
            Product = product;
        }

        public string Product { get; }
    }
}
