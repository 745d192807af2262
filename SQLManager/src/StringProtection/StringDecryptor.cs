/*
 * Turns Base64 text into strings with a byte-wise rolling transform. DecryptString and
 * DecryptStringUTF8 share the same steps and differ only in reading the result as UTF-16 or UTF-8.
 * DecryptStringFast instead shifts each char by an amount that depends on its position. The first
 * two catch every exception and return null.
 */
using System;
using System.Text;

namespace StringProtection
{
    internal class StringDecryptor
    {
        internal static string DecryptString(string str)
        {
            try
            {
                uint num = 591983395U;
                uint num2 = 1916441025U;
                byte[] array = Convert.FromBase64String(str);
                // The first decoded byte is a seed, not output, so the result is one byte shorter
                // than the decoded input.
                byte[] array2 = new byte[array.Length - 1];
                byte b = array[0];
                for (int i = 0; i < array2.Length; i++)
                {
                    array2[i] = array[i + 1];
                    // Both states advance once per byte, mixed with the previous output byte (the
                    // seed at first). Each output byte is the input minus the low byte of num2,
                    // then XORed with the low byte of num, so bytes must be processed in order.
                    num = (num * 4343255U + b + 5235457U) % 4294967294U;
                    num2 = (num2 * 5354354U + b + 22646641U) % 4294967294U;
                    array2[i] -= (byte)num2;
                    array2[i] ^= (byte)num;
                    b = array2[i];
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
                uint num = 591983395U;
                uint num2 = 1916441025U;
                byte[] array = Convert.FromBase64String(str);
                byte[] array2 = new byte[array.Length - 1];
                byte b = array[0];
                for (int i = 0; i < array2.Length; i++)
                {
                    array2[i] = array[i + 1];
                    num = (num * 4343255U + b + 5235457U) % 4294967294U;
                    num2 = (num2 * 5354354U + b + 22646641U) % 4294967294U;
                    array2[i] -= (byte)num2;
                    array2[i] ^= (byte)num;
                    b = array2[i];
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
            if (str == null || str.Length == 0)
            {
                return str;
            }
            char[] array = str.ToCharArray();
            for (int i = 0; i < array.Length; i++)
            {
                // Char subtraction wraps modulo 65536; for example, index 2 subtracts 5727.
                array[i] -= (char)(5725 + i);
            }
            return new string(array);
        }
    }
}
