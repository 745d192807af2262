// The decoder names the module's files call, joined to the module's own decoder.

namespace DBWrapper
{
    internal class CString : Utility.Connection
    {
    }
}

namespace DBWrapper.Parsers.MSSQL
{
    internal class ML9MVM : Utility.Connection
    {
    }
}

namespace SecurityUtils
{
    internal class DataSecurityService : Utility.Connection
    {
    }
}
