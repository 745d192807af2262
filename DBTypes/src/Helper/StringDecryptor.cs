/*
 * Recovers text from encoded strings. DecryptString and DecryptStringUTF8 Base64-decode the input,
 * take its first byte as a seed and transform each later byte with two running state values. They
 * differ only in reading the result as UTF-16 or UTF-8, and any exception yields null.
 * DecryptStringFast instead shifts each character back by an offset that grows with its position.
 */
using System;
using System.Text;

namespace DBTypes.Helper
{
    internal class StringDecryptor
    {
        internal static string DecryptString(string str)
        {
            try
            {
                uint a = 591983395u;
                uint b = 1916441025u;
                byte[] array = Convert.FromBase64String(str);
                // An empty decoded array makes this length -1, which throws and so returns null.
                byte[] array2 = new byte[array.Length - 1];
                byte b2 = array[0];
                for (int i = 0; i < array2.Length; i++)
                {
                    array2[i] = array[i + 1];
                    // Each state update mixes in the previous output byte, so bytes must be
                    // processed in order and one wrong byte alters all that follow.
                    a = (a * 4343255u + b2 + 5235457u) % 4294967294u;
                    b = (b * 5354354u + b2 + 22646641u) % 4294967294u;
                    array2[i] = (byte)(array2[i] - (byte)b);
                    array2[i] = (byte)(array2[i] ^ (byte)a);
                    b2 = array2[i];
                }
                return Encoding.Unicode.GetString(array2);
            }
            catch
            {
                return null;
            }
        }

        internal static string DecryptStringUTF8(string str)
        {
            try
            {
                uint a = 591983395u;
                uint b = 1916441025u;
                byte[] array = Convert.FromBase64String(str);
                byte[] array2 = new byte[array.Length - 1];
                byte b2 = array[0];
                for (int i = 0; i < array2.Length; i++)
                {
                    array2[i] = array[i + 1];
                    a = (a * 4343255u + b2 + 5235457u) % 4294967294u;
                    b = (b * 5354354u + b2 + 22646641u) % 4294967294u;
                    array2[i] = (byte)(array2[i] - (byte)b);
                    array2[i] = (byte)(array2[i] ^ (byte)a);
                    b2 = array2[i];
                }
                return Encoding.UTF8.GetString(array2);
            }
            catch
            {
                return null;
            }
        }
        
        internal static string DecryptStringFast(string str)
        {
            // Null or empty input is returned unchanged.
            if (str == null || str.Length == 0) return str;

            var data = str.ToCharArray();
            for (int i = 0; i < data.Length; i++)
                data[i] -= (char)(5725 + i);

            return new string(data);
        }
    }
}
