// The decoder name the generator's files call, joined to SQLManager's decoder (linked into this
// project by DocGen.csproj).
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
