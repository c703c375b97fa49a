namespace PrisaTor.Licensing
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using PrisaTor.Licensing.Security.Hash;

    /// <summary>
    /// TripleDES helpers. The overloads without a passphrase use the class name as the passphrase.
    /// </summary>
    internal static class DESx3Encryption
    {

        public static byte[] Encrypt(byte[] input, string passphrase)
        {
            DesKeyVector kv = GenerateKeyVector(passphrase);

            return Transform(input, kv.GetEncryptor());
        }

        public static byte[] Encrypt(byte[] input)
        {
            return Encrypt(input, typeof(DESx3Encryption).Name);
        }

        public static byte[] Decrypt(byte[] input, string passphrase)
        {
            DesKeyVector kv = GenerateKeyVector(passphrase);

            return Transform(input, kv.GetDecryptor());
        }

        public static byte[] Decrypt(byte[] input)
        {
            return Decrypt(input, typeof(DESx3Encryption).Name);
        }
        public static string Encrypt(string text, string passphrase)
        {
            DesKeyVector kv = GenerateKeyVector(passphrase);

            // Text is encoded as Windows-1252 before encryption. The output is Base64 with '+'
            // turned into '-' and '/' into '_'.
            return Base64_Encode(Transform(Encoding.GetEncoding("Windows-1252")?.GetBytes(text), kv.GetEncryptor()));
        }

        public static string Encrypt(string text)
        {
            return Encrypt(text, typeof(DESx3Encryption).Name);
        }

        public static string Decrypt(string text, string passphrase)
        {
            DesKeyVector kv = GenerateKeyVector(passphrase);

            var tbytes = Transform(Base64_Decode(text), kv.GetDecryptor());

            // This reverses Encrypt: URL-safe Base64, then TripleDES, then Windows-1252. The same
            // passphrase is required.
            return Encoding.GetEncoding("Windows-1252")?.GetString(tbytes);
        }

        public static string Decrypt(string text)
        {
            return Decrypt(text, typeof(DESx3Encryption).Name);
        }

        private static string Base64_Encode(string encstr)
        {
            if (string.IsNullOrWhiteSpace(encstr))
                return "";

            return Convert.ToBase64String(Encoding.Default.GetBytes(encstr)).Replace("+", "-").Replace("/", "_");
        }

        private static string Base64_Encode(byte[] encbuf)
        {
            if (encbuf == null)
                return "";

            return Convert.ToBase64String(encbuf).Replace("+", "-").Replace("/", "_");
        }

        private static byte[] Base64_Decode(string encstr)
        {
            byte[] retVal = new byte[0];

            if (string.IsNullOrWhiteSpace(encstr))
                return retVal;

            // Undoes the '-' and '_' substitutions; '=' padding was never changed, so standard
            // decoding applies.
            return Convert.FromBase64String(encstr.Replace("-", "+").Replace("_", "/"));
        }

        private static byte[] Transform(byte[] input, ICryptoTransform CryptoTransform)
        {
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, CryptoTransform, CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                    // FlushFinalBlock writes the padded last block; reading the stream before it
                    // would lose that block.
                    cs.FlushFinalBlock();

                    // The read happens inside the CryptoStream using, because disposing the
                    // CryptoStream also closes ms.
                    ms.Position = 0;
                    byte[] result = new byte[ms.Length];
                    ms.Read(result, 0, result.Length);

                    return result;
                }
            }
        }

        /// <summary>
        /// Key and IV are derived deterministically from the passphrase. SHA-512 over the
        /// passphrase plus a lowercased GUID string from Generator gives 64 bytes. Bytes 0–23
        /// become the key.
        /// </summary>
        private static DesKeyVector GenerateKeyVector(string passphrase)
        {
            SHA512Managed sha512 = new SHA512Managed();

            byte[] key;
            byte[] iv;

            byte[] bpass = Encoding.GetEncoding("Windows-1252")?.GetBytes(passphrase + Generator.GenerateGuidString(passphrase, passphrase).ToLower());
            byte[] hkey = sha512.ComputeHash(bpass);
        
            // retrieve 24 bytes for the TripleDES key
            using (MemoryStream mKeySrc = new MemoryStream())
            {
                using (BinaryWriter bwKeySrc = new BinaryWriter(mKeySrc))
                {
                    bwKeySrc.Write(hkey, 0, 24);

                    mKeySrc.Position = 0;
                    key = mKeySrc.ToArray();
                }
            }

            // retrieve 16 bytes for the initialization vector (iv) for the TripleDES key
            using (MemoryStream mKeySrc = new MemoryStream())
            {
                using (BinaryWriter bwKeySrc = new BinaryWriter(mKeySrc))
                {
                    // Bytes 24–31 are skipped; the IV takes the 16 bytes at offsets 32–47.
                    bwKeySrc.Write(hkey, 32, 16);

                    mKeySrc.Position = 0;
                    iv = mKeySrc.ToArray();
                }
            }

            return new DesKeyVector(key, iv);
        }
    }

    /// <summary>
    /// Holds a key and IV; each Get call creates a fresh transform from them.
    /// </summary>
    internal class DesKeyVector
    {
        public byte[] Key;
        public byte[] IV;

        private TripleDESCryptoServiceProvider m_Des;

        public DesKeyVector()
        {
            m_Des = new TripleDESCryptoServiceProvider();
        }

        public DesKeyVector(byte[] key, byte[] iv) : this()
        {
            Key = key;
            IV = iv;
        }

        public ICryptoTransform GetDecryptor()
        {
            return m_Des.CreateDecryptor(Key, IV);
        }

        public ICryptoTransform GetEncryptor()
        {
            return m_Des.CreateEncryptor(Key, IV);
        }
    }
}
