/*
 * Reads and writes a licence key file as raw bytes in the isolated storage given; Write replaces
 * any file of that name, and Read needs the file to exist.
 */
using System.IO;
using System.IO.IsolatedStorage;

namespace SQLManager.License {
    /// <summary>
    /// The licence key files in the machine's isolated storage
    /// </summary>
    public static class KeyFiles {
        public static byte[] Read(IsolatedStorageFile storage, string fileName) {
            using (var stream = storage.OpenFile(fileName, FileMode.Open, FileAccess.Read)) {
                // The buffer is sized to the stream's length, so an empty file gives an empty
                // array.
                var data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                return data;
            }
        }

        public static void Write(IsolatedStorageFile storage, byte[] data, string fileName) {
            using (var stream = storage.OpenFile(fileName, FileMode.Create, FileAccess.Write))
                stream.Write(data, 0, data.Length);
        }
    }
}
