namespace PrisaTor.Licensing.Security.Hash
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Salted hashes for licence checksums and key derivation.
    /// </summary>
    public static class Generator
    {
        /// <summary>
        /// SHA-256 of salt and text, as hex when asHex is set, else as Base64.
        /// </summary>
        public static string Compute(string text, string salt, bool asHex)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(salt + text));

                return asHex ? BitConverter.ToString(hash).Replace("-", "") : Convert.ToBase64String(hash);
            }
        }

        /// <summary>
        /// Guid string derived from the MD5 of salt and text.
        /// </summary>
        public static string GenerateGuidString(string text, string salt)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(salt + text))).ToString();
            }
        }
    }
}
