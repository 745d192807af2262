// The decoder names the module's files call, joined to the module's own decoder.

namespace Protection
{
    internal class StringDecryptor : StringProtection.StringDecryptor
    {
    }
}

namespace 儻
{
    internal class 充 : StringProtection.StringDecryptor
    {
    }
}

namespace decryption
{
    internal class Decryption : StringProtection.StringDecryptor
    {
    }
}

namespace SQLManager
{
    internal class StringEncryption : StringProtection.StringDecryptor
    {
    }
}
