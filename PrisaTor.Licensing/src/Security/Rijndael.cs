namespace PrisaTor.Licensing.Security
{
    using PrisaTor.Security.Encryption;

    /// <summary>
    /// Rijndael encryption of licence values; null and empty values pass unchanged.
    /// </summary>
    public static class Rijndael
    {
        public static string Encrypt(string value)
        {
            return string.IsNullOrEmpty(value) ? value : SymmetricEncryptor.Encrypt(value, typeof(Rijndael).Name);
        }

        public static string Decrypt(string value)
        {
            return string.IsNullOrEmpty(value) ? value : SymmetricEncryptor.Decrypt(value, typeof(Rijndael).Name);
        }
    }
}
