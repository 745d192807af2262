using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DBWrapper.Cache;

namespace DBWrapper.Parsers.MSSQL
{
    public abstract class MSSQLCacheParser
    {
        internal abstract String GetDescriptionsScript { get; }

        internal abstract String GetSysObjectsScript { get; }

        internal abstract String GetSysColumnsScript { get; }

        internal abstract String GetSysTypesScript { get; }

        internal abstract String GetSysCommentsScript { get; }

        internal abstract String GetSchemasScript { get; }

        internal abstract String GetForeignKeysScript { get; }

        internal abstract String GetFileGroupToObjectScript { get; }

        internal abstract String GetEasyIndexsesScript { get; }

        internal abstract List<MSSQLFileGroupCacheItem> LoadFileGroups(SqlConnection connection);
    }
}
