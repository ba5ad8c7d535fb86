/*
 * Hashing and reversible encryption helpers: an MD5 hex digest used for the login password hash,
 * and DES encryption to and from Base64 for stored passwords.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Raldavan
{
    public static class GameSDK
    {
        private static readonly byte[] DesKey = Encoding.ASCII.GetBytes("Rald@van");

        //返回小写十六进制 MD5
        public static string getMd5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    // x2 pads each byte to two digits, e.g. 10 becomes 0a, so the 16 hash bytes
                    // always give 32 characters.
                    sb.Append(data[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        //DES 加密，返回 Base64
        public static string EncryptDES(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                // Default PKCS7 padding rounds up to 8 bytes, e.g. six bytes become one block and
                // 12 Base64 characters; the same text always gives the same output.
                return Convert.ToBase64String(des.CreateEncryptor(DesKey, DesKey).TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string DecryptDES(string text)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                // Input that is not Base64 throws FormatException, and data that does not decrypt
                // to valid padding throws CryptographicException.
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(des.CreateDecryptor(DesKey, DesKey).TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
