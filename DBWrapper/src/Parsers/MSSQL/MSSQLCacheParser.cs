/*
 * Declares the queries a concrete SQL Server parser supplies for loading its metadata cache, plus
 * an abstract file-group loader. A shared static helper turns the rows of a file-group script into
 * cache items through MSSQLParserHelper.ReadList.
 */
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

        internal abstract String GetEasyIndexesScript { get; }

        internal abstract List<MSSQLFileGroupCacheItem> LoadFileGroups(SqlConnection connection);

        /// <summary>
        /// Reads file groups from a script whose columns are: group id, is default, is read only, name
        /// </summary>
        internal static List<MSSQLFileGroupCacheItem> ReadFileGroups(SqlConnection connection, String script)
        {
            // Each flag is true only when its column converts to exactly 1, and a null reads as 0,
            // so it becomes false. A null name becomes empty. For example, the row (2, 1, 0, DATA)
            // gives group 2, default, not read only.
            return MSSQLParserHelper.ReadList(connection, script, r => new MSSQLFileGroupCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToInt(r[1]) == 1, MSSQLParserHelper.ToInt(r[2]) == 1, MSSQLParserHelper.ToText(r[3])));
        }
    }
}
