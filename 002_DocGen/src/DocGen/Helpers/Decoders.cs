// The decoder names the generator's files call, joined to SQLManager's decoder (linked into this
// project by DocGen.csproj).
using System.Text;

namespace 儿
{
    internal class 兡 : StringProtection.StringDecryptor
    {
        /// <summary>
        /// Text kept as its UTF-8 bytes
        /// </summary>
        internal static string DecryptStringUTF8(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }
    }
}

namespace Encryption
{
    internal class Cipher : StringProtection.StringDecryptor
    {
    }
}

namespace DocGen
{
    internal static class StringExtensions
    {
        internal static string decrypt(this string str)
        {
            return StringProtection.StringDecryptor.DecryptStringUTF8(str);
        }
    }
}
