/*
 * Reversible obfuscation for passwords and connection strings kept in the INI file and the Users
 * table: the UTF-8 bytes are XORed with a fixed key and written as Base64, which is INI-safe. Text
 * that is not Base64 decodes to itself, and neither call ever throws.
 */
using System;
using System.Text;

namespace ClassLib_Utilities
{
    public static class clsPasswordUtils
    {
        private static readonly byte[] key = Encoding.ASCII.GetBytes("ClassLib_Utilities.Co");

        private static byte[] Xor(byte[] b)
        {
            for (int i = 0; i < b.Length; i++)
                b[i] ^= key[i % key.Length];
            return b;
        }

        /// <summary>
        /// "" and null give "".
        /// </summary>
        public static string CoEncode(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// Returns the input unchanged when it is not an encoded string.
        /// </summary>
        public static string CoDecode(string text)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            try
            {
                return new UTF8Encoding(false, true).GetString(Xor(Convert.FromBase64String(text)));
            }
            catch
            {
                return text;
            }
        }
    }
}
