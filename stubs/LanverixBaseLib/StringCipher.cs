// Stand-in for the maker's LanverixBaseLib.StringCipher: AES encryption of a text with a pass phrase.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LanverixBaseLib
{
    public static class StringCipher
    {
        private const int SaltSize = 16;
        private const int Iterations = 1000;

        /// <summary>
        /// Base64 of the salt, the IV and the AES cipher text of the UTF-8 text; the key comes from the pass phrase and the salt.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase)
        {
            byte[] salt = new byte[SaltSize];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);

            using (var aes = createAes(passPhrase, salt))
            using (var stream = new MemoryStream())
            {
                aes.GenerateIV();
                stream.Write(salt, 0, salt.Length);
                stream.Write(aes.IV, 0, aes.IV.Length);
                using (var crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(plainText);
                    crypto.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            byte[] all = Convert.FromBase64String(cipherText);
            byte[] salt = new byte[SaltSize];
            Array.Copy(all, salt, SaltSize);

            using (var aes = createAes(passPhrase, salt))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(all, SaltSize, iv, 0, iv.Length);
                aes.IV = iv;
                int offset = SaltSize + iv.Length;
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(all, offset, all.Length - offset));
            }
        }

        private static Aes createAes(string passPhrase, byte[] salt)
        {
            var aes = Aes.Create();
            using (var key = new Rfc2898DeriveBytes(passPhrase, salt, Iterations))
                aes.Key = key.GetBytes(32);
            return aes;
        }
    }
}
