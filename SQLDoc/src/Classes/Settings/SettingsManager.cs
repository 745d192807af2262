/*
 * Stores settings objects as files in this assembly's machine-wide isolated storage. Save
 * serializes an object to XML, encrypts it with a key set once in the static constructor and
 * writes the result as ASCII bytes, replacing any existing file. Load reads the bytes, decrypts
 * them and deserializes the XML. Both methods share the static storage handle and key, which the
 * runtime initializes on first use of the class. A missing file gives default(T). So does a file
 * whose reading throws FormatException, and that file is deleted as well.
 */
using LanverixBaseLib;
using System.IO;
using System.IO.IsolatedStorage;
using System.Text;

namespace SQLDoc.Classes.Settings
{
    public class SettingsManager
    {
        #region Private Properties

        /// <summary>
        /// The machine-scoped store means every user on the machine reads and writes the same
        /// settings files.
        /// </summary>
        private static IsolatedStorageFile isf = null;
        private static string key = string.Empty;

        #endregion Private Properties

        #region Konstruktor

        /// <summary>
        /// Runs once before the first Save or Load, so both always use the same key and store.
        /// </summary>
        static SettingsManager()
        {
            key = StringProtection.StringDecryptor.DecryptStringUTF8("FrjhT");
            isf = IsolatedStorageFile.GetMachineStoreForAssembly();
        }

        #endregion Konstruktor

        public static void Save<T>(T settings, string fileName)
        {
            string XML = Serializator.Serialize<T>(settings);

            string encryptedString = StringCipher.Encrypt(XML, key);

            // Load decodes with the same ASCII encoding, so the two methods must change together.
            byte[] buffer = Encoding.ASCII.GetBytes(encryptedString);

            // The delete is needed because FileMode.CreateNew throws when the file already exists.
            if (isf.FileExists(fileName))
                isf.DeleteFile(fileName);

            using (IsolatedStorageFileStream iss = isf.OpenFile(fileName, FileMode.CreateNew))
            {
                iss.Write(buffer, 0, buffer.Length);
                iss.Close();
            }
        }

        /// <summary>
        /// For reference types, a null result means no usable settings. DocGenParameterWindow
        /// replaces null with a new StyleManager.
        /// </summary>
        public static T Load<T>(string fileName)
        {
            if (isf.FileExists(fileName))
            {
                try
                {
                    byte[] buffer = null;

                    using (IsolatedStorageFileStream iss = isf.OpenFile(fileName, FileMode.Open))
                    {
                        // The buffer is sized to the whole file, and the file is read in one call.
                        buffer = new byte[iss.Length];

                        iss.Read(buffer, 0, (int)iss.Length);
                        iss.Close();
                    }

                    string encryptedXML = Encoding.ASCII.GetString(buffer);
                    string decryptedXML = StringCipher.Decrypt(encryptedXML, key);

                    T _settings = Serializator.Deserialize<T>(decryptedXML);
                    return _settings;
                }
                catch (System.FormatException) //invalid chars base64 string
                {
                    // The file that failed is removed, so the next Load finds no file and returns
                    // default directly. Exceptions other than FormatException reach the caller.
                    isf.DeleteFile(fileName);
                    return default(T);
                }
            }
            else
                return default(T);
        }
    }
}
