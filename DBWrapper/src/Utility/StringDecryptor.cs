using System;
using System.Data.SqlClient;
using System.Text;

namespace Utility
{
    /// <summary>
    /// Security class for decryption of strings
    /// </summary>
    internal class StringDecryptor
    {
        #region Encryption Methods

        /// <summary>
        /// Decrypt a string outputting a Unicode text
        /// </summary>
        /// <param name="str">B64 encryption</param>
        /// <returns>Returns original string or null in case of encryption information is invalid/corrupted</returns>
        internal static String DecryptString(String str)
        {
            try
            {
                UInt32 aKey1 = 591983395;
                UInt32 aKey2 = 1916441025;

                var arrBytes = Convert.FromBase64String(str);
                var arrRet = new Byte[arrBytes.Length - 1];
                Byte prevValue = arrBytes[0];

                for (Int32 intCntr = 0; intCntr < arrRet.Length; intCntr++)
                {
                    arrRet[intCntr] = arrBytes[intCntr + 1];

                    aKey1 = (aKey1 * 4343255 + prevValue + 5235457) % 4294967294;
                    aKey2 = (aKey2 * 5354354 + prevValue + 22646641) % 4294967294;

                    arrRet[intCntr] = (Byte)(arrRet[intCntr] - (Byte)aKey2);
                    arrRet[intCntr] = (Byte)(arrRet[intCntr] ^ aKey1);

                    prevValue = arrRet[intCntr];
                }

                return Encoding.Unicode.GetString(arrRet);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Decrypt a string outputting a UTF8 text
        /// </summary>
        /// <param name="str">B64 encryption</param>
        /// <returns>Returns original string or null in case of encryption information is invalid/corrupted</returns>
        internal static String DecryptStringUTF8(String str)
        {
            try
            {
                UInt32 aKey1 = 591983395;
                UInt32 aKey2 = 1916441025;

                var arrBytes = Convert.FromBase64String(str);
                var arrRet = new Byte[arrBytes.Length - 1];
                Byte prevValue = arrBytes[0];

                for (Int32 intCntr = 0; intCntr < arrRet.Length; intCntr++)
                {
                    arrRet[intCntr] = arrBytes[intCntr + 1];

                    aKey1 = (aKey1 * 4343255 + prevValue + 5235457) % 4294967294;
                    aKey2 = (aKey2 * 5354354 + prevValue + 22646641) % 4294967294;

                    arrRet[intCntr] = (Byte)(arrRet[intCntr] - (Byte)aKey2);
                    arrRet[intCntr] = (Byte)(arrRet[intCntr] ^ aKey1);

                    prevValue = arrRet[intCntr];
                }

                return Encoding.UTF8.GetString(arrRet);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Fast string decryption method
        /// </summary>
        /// <param name="str">String to decrypt</param>
        /// <returns>Decrypted string</returns>
        internal static String DecryptStringFast(String str)
        {
            //returns the same string
            if (str == null || str.Length == 0) return str;

            char[] arrRet = str.ToCharArray();
            for (Int32 intCntr = 0; intCntr < arrRet.Length; intCntr++) arrRet[intCntr] = (Char)(arrRet[intCntr] - (UInt16)(5725 + intCntr));
            return new String(arrRet);
        }

        #endregion
    }
}
