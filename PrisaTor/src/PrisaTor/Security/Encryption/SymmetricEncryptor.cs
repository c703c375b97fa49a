using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Diagnostics;

namespace PrisaTor.Security.Encryption
{
    /// <summary>
    /// Same layout as SymmetricAesEncryptor, but it uses RijndaelManaged, 2048 PBKDF2 iterations
    /// and keeps the base64 '=' padding. Because the iteration counts differ, output from one class
    /// does not decrypt with the other.
    /// </summary>
    public static class SymmetricEncryptor
    {
        private static TraceSwitch CryptoSwitch = new TraceSwitch("PrisaTor.Security", "Security trace switch", "Off");
        private static TraceSource ts = new TraceSource("PrisaTor.Security");

        private static void debug(string content)
        {
            if (CryptoSwitch.TraceVerbose)
                ts.TraceEvent(TraceEventType.Verbose, 0, DateTime.UtcNow.ToString() + " - " + content);
        }
        private static void info(string content)
        {
            if (CryptoSwitch.TraceInfo)
                ts.TraceEvent(TraceEventType.Information, 0, DateTime.UtcNow.ToString() + " - " + content);
        }
        private static void err(Exception ex)
        {
            if (CryptoSwitch.TraceError)
                ts.TraceEvent(TraceEventType.Error, 0, DateTime.UtcNow.ToString() + " - " + ex.Message + "\n" + ex.StackTrace);
        }


        /// <summary>
        /// Holds the machine name or the first active non-loopback physical address, unless
        /// SetSecret overrides it.
        /// </summary>
        private static string default_secret_key;

        /// <summary>
        /// Any failure while enumerating interfaces is swallowed, and the machine name remains the
        /// key.
        /// </summary>
        static SymmetricEncryptor()
        {
            default_secret_key = System.Environment.MachineName;
            try
            {
                var mac = NetworkInterface.GetAllNetworkInterfaces()?.Where(nic => nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)?.Select(nic => nic.GetPhysicalAddress().ToString())?.FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(mac))
                    default_secret_key = mac;
                debug($"Current MAC address for licensing [{(string.IsNullOrWhiteSpace(mac) ? "not found" : "found")}]");
            }
            catch { }
        }

        /// <summary>
        /// Process-wide. It affects every later call that uses the default secret.
        /// </summary>
        public static void SetSecret(string secret)
        {
            default_secret_key = secret;
        }

        /// <summary>
        /// A null input throws from the foreach. Tab, CR and LF are removed too.
        /// </summary>
        public static string StripControlChars(string input)
        {
            string output = "";
            foreach (char ch in input)
                if (!char.IsControl(ch))
                    output += ch;
            return output;
        }

        public static string Encrypt(string value)
        {
            return Encrypt(value, default_secret_key);
        }
        public static string Encrypt(string value, string secret)
        {
            byte[] bytKey = null;
            byte[] bytIV = null;

            try
            {
                // A new GUID salt per call makes repeated encryptions of the same value differ.
                byte[] bytSalt = Guid.NewGuid().ToByteArray();
#pragma warning disable CA5373 // Do not use obsolete key derivation function
                // RijndaelManaged defaults to a 256-bit key and 128-bit block, so 32 key bytes are
                // drawn and then 16 IV bytes. Decrypt must use the same 2048 iterations and the
                // same order.
                using (var pbkdf2 = new Rfc2898DeriveBytes(secret, bytSalt, 2048))
#pragma warning restore CA5373 // Do not use obsolete key derivation function
                {
                    using (var RMCrypto = new RijndaelManaged())
                    {
                        RMCrypto.Padding = PaddingMode.PKCS7;
                        bytKey = pbkdf2.GetBytes(RMCrypto.KeySize / 8);
                        bytIV = pbkdf2.GetBytes(RMCrypto.BlockSize / 8);

                    }
                }
                return Encrypt(value, bytSalt, bytKey, bytIV);
            }
            catch(SymmetricEncryptionException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                err(ex);
                throw new SymmetricEncryptionException(ex.Message, ex) { SourceValue = value, DestinationValue = value, Status = EncryptorStatus.Failed };
            }
        }



        /// <summary>
        /// bytSalt only forms the output prefix. bytKey and bytIV must suit Rijndael with a 128-bit
        /// block.
        /// </summary>
        public static string Encrypt(string value, byte[] bytSalt, byte[] bytKey, byte[] bytIV)
        {
            byte[] cipherText = null;
            try
            {
                using (var RMCrypto = new RijndaelManaged())
                {
                    RMCrypto.Padding = PaddingMode.PKCS7;
                    using (var ms = new System.IO.MemoryStream())
                    {
                        using (var cs = new CryptoStream(ms, RMCrypto.CreateEncryptor(bytKey, bytIV), CryptoStreamMode.Write))
                        {
                            {
                                using (var sw = new System.IO.StreamWriter(cs))
                                {

                                    // The writer is flushed, then the final padded block is
                                    // written, and only then is the buffer copied. Reordering
                                    // these drops the last block.
                                    sw.Write(value);
                                    sw.Flush();
                                    cs.FlushFinalBlock();
                                    sw.Flush();
                                    cipherText = ms.ToArray();
                                }

                            }
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                err(ex);
                throw new SymmetricEncryptionException(ex.Message, ex) { SourceValue = value, DestinationValue = value, Status = EncryptorStatus.Failed };
            }
            // Padding is kept here. Decrypt still accepts input with the '=' trimmed, because it
            // re-pads.
            return System.Convert.ToBase64String(Encoding.Default.GetBytes(System.Convert.ToBase64String(bytSalt) + "." + System.Convert.ToBase64String(cipherText)));
        }

        /// <summary>
        /// This overload family returns a Failed result rather than throwing. Exceptions other than
        /// SymmetricEncryptionException are not logged here.
        /// </summary>
        public static SymmetricEncryptionResult TryDecrypt(string value, bool skipcontrolcharclear = false)
        {
            try { return new SymmetricEncryptionResult(Decrypt(value, skipcontrolcharclear), EncryptorStatus.Success); }
            catch (SymmetricEncryptionException ex) { return new SymmetricEncryptionResult(ex); }
            catch (Exception) { return new SymmetricEncryptionResult(value, EncryptorStatus.Failed); }
        }

        public static SymmetricEncryptionResult TryDecrypt(string value, string secret, bool skipcontrolcharclear = false)
        {
            try { return new SymmetricEncryptionResult(Decrypt(value, secret, skipcontrolcharclear), EncryptorStatus.Success); }
            catch (SymmetricEncryptionException ex) { return new SymmetricEncryptionResult(ex); }
            catch (Exception) { return new SymmetricEncryptionResult(value, EncryptorStatus.Failed); }
        }

        public static SymmetricEncryptionResult TryDecrypt(string value, byte[] bytSalt, byte[] bytKey, byte[] bytIV, bool skipcontrolcharclear = false)
        {
            try { return new SymmetricEncryptionResult(Decrypt(value, bytSalt, bytKey, bytIV, skipcontrolcharclear), EncryptorStatus.Success); }
            catch (SymmetricEncryptionException ex) { return new SymmetricEncryptionResult(ex); }
            catch (Exception) { return new SymmetricEncryptionResult(value, EncryptorStatus.Failed); }
        }

        public static string Decrypt(string value, bool skipcontrolcharclear = false)
        {
            return Decrypt(value, default_secret_key, skipcontrolcharclear);
        }
        public static string Decrypt(string value, string secret, bool skipcontrolcharclear = false)
        {
            byte[] bytKey = null;
            byte[] bytIV = null;
            
            try
            {
                // The random salt is used only when the payload has no '.' separator.
                byte[] bytSalt = Guid.NewGuid().ToByteArray();

                byte[] cipherBytes = null;
                string padded = value;
                while (padded.Length % 4 != 0) padded += "=";
                cipherBytes = Convert.FromBase64String(padded);

                var ss = Encoding.Default.GetString(cipherBytes).Split(new[] { char.Parse(".") }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length > 1)
                {
                    bytSalt = System.Convert.FromBase64String(ss[0]);
                    cipherBytes = System.Convert.FromBase64String(ss[1]);
                }

#pragma warning disable CA5373 // Do not use obsolete key derivation function
                // Must match the 2048 iterations and the key-then-IV order used in Encrypt.
                using (var pbkdf2 = new Rfc2898DeriveBytes(secret, bytSalt, 2048))
#pragma warning restore CA5373 // Do not use obsolete key derivation function
                {
                    using (var RMCrypto = new RijndaelManaged())
                    {
                        RMCrypto.Padding = PaddingMode.PKCS7;
                        bytKey = pbkdf2.GetBytes(RMCrypto.KeySize / 8);
                        bytIV = pbkdf2.GetBytes(RMCrypto.BlockSize / 8);

                    }
                }
                return Decrypt(Convert.ToBase64String(cipherBytes), bytSalt, bytKey, bytIV, skipcontrolcharclear);
            }
            catch (SymmetricEncryptionException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                err(ex);
                throw new SymmetricEncryptionException(ex.Message, ex) { SourceValue = value, DestinationValue = value, Status = EncryptorStatus.Failed };
            }


        }
        /// <summary>
        /// Expects base64 of the ciphertext only. The salt plays no part in decryption here.
        /// </summary>
        public static string Decrypt(string value, byte[] bytSalt, byte[] bytKey, byte[] bytIV, bool skipcontrolcharclear = false)
        {
            byte[] cipherBytes = null;
            string text = value;
            try
            {
                try
                {
                    cipherBytes = System.Convert.FromBase64String(value);
                }
                catch
                {
                    throw new SymmetricEncryptionException("Failed to parse source as base64 string.") { SourceValue = value, DestinationValue = value, Status = EncryptorStatus.Failed };
                }

                using (var RMCrypto = new RijndaelManaged())
                {
                    RMCrypto.Padding = PaddingMode.PKCS7;
                    using (var ms = new System.IO.MemoryStream(cipherBytes))
                    {
                        using (var cs = new CryptoStream(ms, RMCrypto.CreateDecryptor(bytKey, bytIV), CryptoStreamMode.Read))
                        {
                            using (var sr = new StreamReader(cs))
                            {
                                text = sr.ReadToEnd();
                            }
                        }

                        // Control characters are removed unless the caller opts out.
                        if(!skipcontrolcharclear)
                            text = StripControlChars(text);
                    }
                }
            }
            catch (SymmetricEncryptionException ex)
            {
                throw ex;
            }
            catch (CryptographicException ex)
            {
                // Wrong-key and padding failures are logged only at verbose level.
                debug(ex.Message + "\n" + ex.StackTrace);
                throw new SymmetricEncryptionException(ex.Message, ex) { SourceValue = value, DestinationValue = value, Status = EncryptorStatus.Failed };
            }
            catch (Exception ex)
            {
                err(ex);
                throw new SymmetricEncryptionException(ex.Message, ex) { SourceValue = value, DestinationValue = value, Status = EncryptorStatus.Failed };
            }
            return text;
        }

    }
}
