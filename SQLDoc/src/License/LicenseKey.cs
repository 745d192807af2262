using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using SQLDoc.Controls.ExceptionEngine;
using LanverixBaseLib;
using System.Windows;
using System.Xml.Serialization;
namespace SQLDoc.License
{
    partial class LicenseKey
    {
        #region Variables
        private readonly string passPhrase = "Pas5pr@se";
        private readonly string saltValue = "s@1tValue";
        private readonly string initVector = "MD5";  
        #endregion
        #region Constructor
        protected LicenseKey()
        {

        } 
        #endregion

        #region Internal Methods
        internal byte[] Crypt<T>(T Key) {
            string xml = Serializator.Serialize<T>(Key);
            string base64 = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(xml));  
            return  System.Text.Encoding.Unicode.GetBytes(Encrypt(base64));
        }
        internal T Decrypt<T>(byte[] cryptedKey) {
            string base64 = this.Decrypt(System.Text.Encoding.Unicode.GetString(cryptedKey));
            string xml = System.Text.Encoding.Unicode.GetString(  Convert.FromBase64String(base64));  
            return Serializator.Deserialize<T>(xml);  
        }

        #endregion
        #region Static Internal Methods

        internal static LicenseKey Create()
        {
            return new LicenseKey();
        }

        #endregion

        #region Private Methods

        private string Decrypt(string encryptedText)
        {
            // Convert strings defining encryption key characteristics.
           
            byte[] keyBytes = new Rfc2898DeriveBytes(passPhrase, System.Text.Encoding.ASCII.GetBytes(saltValue)).GetBytes(32);
            // Before decrypting data, we will first base64 decode the string to bytes.
            byte[] cipherTextBytes = Convert.FromBase64String(encryptedText);

            // Declare and Initialize the RijndaelManaged class used to decrypt the data.
            RijndaelManaged symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.None };
            // Generate decryptor from the existing key bytes and initialization vector.
            // Key size will be defined based on the number of the key bytes.
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);
            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);
            // Define cryptographic stream which will be used to read the decrypted data.
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
            memoryStream.Close();
            cryptoStream.Close();
            return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount).TrimEnd("\0".ToCharArray());


        }

        #endregion
    }
}
