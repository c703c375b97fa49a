using System;
using System.Net.NetworkInformation;
using System.Security;
using System.Text;
namespace System
{
    public static class SecurityStringExtensions
    {
        /// <summary>
        /// A BSTR stores its byte count in the 4 bytes before the pointer. Lengths are compared
        /// first, then each byte. Both copies are zeroed and freed in finally, including on early
        /// return.
        /// </summary>
        public static bool IsEqualTo(this SecureString ss1, SecureString ss2)
        {
            IntPtr bstr1 = IntPtr.Zero;
            IntPtr bstr2 = IntPtr.Zero;
            try
            {
                bstr1 = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(ss1);
                bstr2 = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(ss2);
                int len1 = System.Runtime.InteropServices.Marshal.ReadInt32(bstr1, -4);
                int len2 = System.Runtime.InteropServices.Marshal.ReadInt32(bstr2, -4);
                if (len1 == len2)
                {
                    for (int x = 0; x < len1; ++x)
                    {
                        byte b1 = System.Runtime.InteropServices.Marshal.ReadByte(bstr1, x);
                        byte b2 = System.Runtime.InteropServices.Marshal.ReadByte(bstr2, x);
                        if (b1 != b2) return false;
                    }
                }
                else return false;
                return true;
            }
            finally
            {
                if (bstr2 != IntPtr.Zero) System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(bstr2);
                if (bstr1 != IntPtr.Zero) System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(bstr1);
            }
        }
        /// <summary>
        /// Any failure, including an unavailable 1252 code page, returns an empty array instead of
        /// throwing. Null throws ArgumentException before any allocation.
        /// </summary>
        public static byte[] ConvertToUnsecuredByte(this SecureString password)
        {
            if (password == null)
                throw new ArgumentException("The parameter cannot be null", nameof(password));
            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(password);
                return Encoding.GetEncoding(1252)
                                 .GetBytes(Runtime.InteropServices.Marshal.PtrToStringUni(unmanagedString));
            }
            catch
            {
                return new byte[] { };
            }
            finally
            {
                Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }
        /// <summary>
        /// Any conversion failure returns an empty string. The unmanaged copy is always zeroed
        /// before being freed.
        /// </summary>
        public static string ConvertToUnsecuredString(this SecureString password)
        {
            if (password == null)
                throw new ArgumentException("The parameter cannot be null", nameof(password));
            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                unmanagedString = Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(password);
                return Runtime.InteropServices.Marshal.PtrToStringUni(unmanagedString);
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }
        /// <summary>
        /// A null password throws from the foreach. The returned SecureString is writable and owned
        /// by the caller, who should dispose it.
        /// </summary>
        public static SecureString ConvertToSecureString(this string password)
        {
            var secureString = new SecureString();

            foreach (char c in password)
                secureString.AppendChar(c);
            return secureString;
        }
    }
}
