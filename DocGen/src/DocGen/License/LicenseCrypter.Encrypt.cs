namespace DocGen.License
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    internal partial class LicenseCrypter
    {
        /// <summary>
        /// The inverse of Decrypt: the UTF-8 text, padded with zero bytes to whole blocks, encrypted and written as Base64
        /// </summary>
        private string Encrypt(string plainText)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            Array.Resize(ref plainTextBytes, (plainTextBytes.Length + 15) / 16 * 16);
            byte[] keyBytes = new Rfc2898DeriveBytes(keyPassword, Encoding.ASCII.GetBytes(keySalt)).GetBytes(256 / 8);
            using (var symmetricKey = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.None })
            using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, Encoding.ASCII.GetBytes(initVector)))
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length));
        }
    }
}
