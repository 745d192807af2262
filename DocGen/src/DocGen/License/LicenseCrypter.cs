/*
 * Converts license objects of any type to encrypted bytes and back. Crypt<T> serializes the
 * object, turns the text into UTF-16 bytes and then into Base64, encrypts that Base64 string with
 * Encrypt and returns the result as UTF-16 bytes. Decrypt<T> undoes these steps in reverse order.
 * The private Decrypt uses AES-style CBC decryption with a key derived by PBKDF2 from the
 * keyPassword and keySalt fields, and an IV taken from initVector, so the encrypting side must use
 * the same three values.
 */
namespace DocGen.License
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using LanverixBaseLib;

    internal partial class LicenseCrypter
    {
        /// <summary>
        /// Пароль для получения ключа.
        /// </summary>
        private readonly string keyPassword = StringProtection.StringDecryptor.DecryptStringUTF8("vM90f/BE7DcV85k9yMAlEH425Kt66wOj6gtEXuyObOT=");

        /// <summary>
        /// Соль для получения ключа.
        /// </summary>
        private readonly string keySalt = StringProtection.StringDecryptor.DecryptStringUTF8("IXWQWai0MQmG");

        /// <summary>
        /// вектор инициалиации.
        /// </summary>
        private readonly string initVector = StringProtection.StringDecryptor.DecryptStringUTF8("99ruL6ykJssnNhUhn2q4ZA==");

        /// <summary>
        /// The constructor is protected, so outside code gets instances through Create.
        /// </summary>
        protected LicenseCrypter()
        {
        }

        /// <summary>
        /// Создание зашифрованного ключа.
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        internal byte[] Crypt<T>(T Key)
        {
            // сериализуем объект в строку
            string serilaized = Serializator.Serialize(Key);
            // The serialized text is Base64-encoded before encryption, so the cipher only ever
            // sees ASCII text. For example, the text "ab" becomes UTF-16LE bytes 61 00 62 00,
            // which encode to "YQBiAA==".
            string base64 = Convert.ToBase64String(Encoding.Unicode.GetBytes(serilaized));
            // The encrypted string is returned as UTF-16 bytes, so callers must pass these exact
            // bytes back to Decrypt<T>, which reads them with the same encoding.
            return Encoding.Unicode.GetBytes(Encrypt(base64));
        }

        /// <summary>
        /// Декодирование зашифрованного ключа ключа.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cryptedKey"></param>
        /// <returns></returns>
        internal T Decrypt<T>(byte[] cryptedKey)
        {
            // The private Decrypt returns the Base64 text that Crypt built, so the next step
            // decodes it and reads the result as UTF-16, the same encoding Crypt used.
            string decrypt = Decrypt(Encoding.Unicode.GetString(cryptedKey));
            string s = Encoding.Unicode.GetString(Convert.FromBase64String(decrypt));
            return Serializator.Deserialize<T>(s);
        }

        internal static LicenseCrypter Create()
        {
            return new LicenseCrypter();
        }

        private string Decrypt(string encryptedText)
        {
            byte[] cipherTextBytes = Convert.FromBase64String(encryptedText);

            // PBKDF2 (Rfc2898DeriveBytes, default iteration count and hash) turns the password and
            // the ASCII salt into 32 bytes, which gives a 256-bit key.
            byte[] keyBytes = new Rfc2898DeriveBytes(keyPassword, Encoding.ASCII.GetBytes(keySalt)).GetBytes(256 / 8);
            RijndaelManaged symmetricKey = new RijndaelManaged();
            symmetricKey.Mode = CipherMode.CBC;
            // With no padding, the ciphertext length must be a whole number of 16-byte blocks.
            // Filler characters that the encrypting side added are removed by the TrimEnd below.
            symmetricKey.Padding = PaddingMode.None;

            // The IV is the ASCII bytes of initVector, and its length must equal the 16-byte
            // default block size or CreateDecryptor throws.
            byte[] iVectorBytes = Encoding.ASCII.GetBytes(initVector);
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, iVectorBytes);

            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Without padding, the plaintext is as long as the ciphertext, so a buffer of that
            // size holds the whole result.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];
            int byteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            memoryStream.Close();
            cryptoStream.Close();

            // Only byteCount bytes are decoded, and trailing filler characters are trimmed so the
            // Base64 text can be parsed.
            return Encoding.UTF8.GetString(
                plainTextBytes,
                0,
                byteCount).TrimEnd(StringProtection.StringDecryptor.DecryptString("mPmK").ToCharArray());
        }
    }
}
