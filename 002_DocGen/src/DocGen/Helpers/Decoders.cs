// The decoder names the generator's files call, joined to SQLManager's decoder (linked into this
// project by DocGen.csproj).
using System;

namespace 儿
{
    internal class 兡 : StringProtection.StringDecryptor
    {
        /// <summary>
        /// A hidden text kept as bytes: handed to the string decoder as their base64 text
        /// </summary>
        internal static string DecryptStringUTF8(byte[] bytes)
        {
            return DecryptStringUTF8(Convert.ToBase64String(bytes));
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
