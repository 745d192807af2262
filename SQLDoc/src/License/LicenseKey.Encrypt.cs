using System;
using System.Security.Cryptography;
using System.Text;

namespace SQLDoc.License
{
    partial class LicenseKey
    {
        /// <summary>
        /// The initialization vector: AES takes 16 bytes, the MD5 hash of initVector
        /// </summary>
        private byte[] initVectorBytes
        {
            get
            {
                using (var md5 = MD5.Create())
                    return md5.ComputeHash(Encoding.ASCII.GetBytes(initVector));
            }
        }

        /// <summary>
        /// The inverse of Decrypt: the UTF-8 text, padded with zero bytes to whole blocks, encrypted and written as Base64
        /// </summary>
        private string Encrypt(string plainText)
        {
            byte[] keyBytes = new Rfc2898DeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue)).GetBytes(32);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            Array.Resize(ref plainTextBytes, (plainTextBytes.Length + 15) / 16 * 16);
            using (var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.None })
            using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length));
        }
    }
}
