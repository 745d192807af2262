using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DBTypes.Enums;
using DBWrapper.Classes;

namespace DBWrapper.Parsers.MSSQL
{
    public abstract partial class MSSQLDatabaseParser
    {
        /// <summary>
        /// One row of the current database's options, a column each
        /// </summary>
        internal virtual String DatabaseGetOptionsScript
        {
            get
            {
                return "SELECT DATABASEPROPERTYEX(DB_NAME(), 'IsAutoClose') AS AutoClose, DATABASEPROPERTYEX(DB_NAME(), 'IsAutoShrink') AS AutoShrink, " +
                    "DATABASEPROPERTYEX(DB_NAME(), 'IsAutoCreateStatistics') AS AutoCreateStatistics, DATABASEPROPERTYEX(DB_NAME(), 'IsAutoUpdateStatistics') AS AutoUpdateStatistics, " +
                    "DATABASEPROPERTYEX(DB_NAME(), 'Updateability') AS Updateability, DATABASEPROPERTYEX(DB_NAME(), 'UserAccess') AS UserAccess, " +
                    "DATABASEPROPERTYEX(DB_NAME(), 'Recovery') AS Recovery, DATABASEPROPERTYEX(DB_NAME(), 'Collation') AS Collation";
            }
        }

        /// <summary>
        /// Every column of every row the script returns, as a name and its value
        /// </summary>
        internal static List<NameValueItem> ReadNameValues(SqlConnection connection, String script)
        {
            var res = new List<NameValueItem>();
            using (var cmd = new SqlCommand(script, connection))
            using (var reader = cmd.ExecuteReader())
                while (reader.Read())
                    for (int i = 0; i < reader.FieldCount; i++)
                        res.Add(new NameValueItem(reader.GetName(i), reader.IsDBNull(i) ? null : reader.GetValue(i)));
            return res;
        }

        internal static String ReadScalarText(SqlConnection connection, String script)
        {
            using (var cmd = new SqlCommand(script, connection))
                return MSSQLParserHelper.ToText(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Reads file groups from a script whose columns are: group id, name, is read only, is default
        /// </summary>
        internal static List<FileGroupInfo> ReadGroups(SqlConnection connection, String script)
        {
            return MSSQLParserHelper.ReadList(connection, script, r => new FileGroupInfo(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToText(r[1]), 0, 0, MSSQLParserHelper.ToInt(r[2]) == 1, MSSQLParserHelper.ToInt(r[3]) == 1));
        }

        /// <summary>
        /// Reads files from a script whose columns are: name, file name, group id, is log, size, max size
        /// and growth (in 8 KB pages) and whether the growth is a percentage
        /// </summary>
        internal static List<DatabaseFileInfo> ReadFiles(SqlConnection connection, String script)
        {
            return MSSQLParserHelper.ReadList(connection, script, r => new DatabaseFileInfo(MSSQLParserHelper.ToText(r[0]), MSSQLParserHelper.ToText(r[1]), MSSQLParserHelper.ToInt(r[2]), String.Empty,
                MSSQLParserHelper.ToInt(r[3]) == 1 ? EDatabaseFileType.Log : EDatabaseFileType.Data, PagesToMB(MSSQLParserHelper.ToInt(r[4])),
                FileGrowth(MSSQLParserHelper.ToInt(r[5]), MSSQLParserHelper.ToInt(r[6]), MSSQLParserHelper.ToInt(r[7]) == 1)));
        }

        internal static Decimal PagesToMB(Int32 pages)
        {
            return pages / 128m;
        }

        /// <summary>
        /// A file's growth from the catalog's values: max size in pages (-1 unlimited), growth in pages or percent
        /// </summary>
        internal static DatabaseFileGrowth FileGrowth(Int32 maxSizePages, Int32 growth, Boolean isPercent)
        {
            Int64 maxSize = maxSizePages < 0 ? -1 : (Int64)PagesToMB(maxSizePages);
            if (growth == 0) return new DatabaseFileGrowth(maxSize);
            if (isPercent) return new DatabaseFileGrowth(maxSize, true, growth, EGrowthUnit.Percent);
            return new DatabaseFileGrowth(maxSize, true, (Int64)PagesToMB(growth), EGrowthUnit.MB);
        }

        private void databaseFilesUpdateGroup(List<FileGroupInfo> groups, List<DatabaseFileInfo> files)
        {
            foreach (var file in files)
            {
                var group = groups.FirstOrDefault(x => x.GroupId == file.GroupId);
                if (group != null) file.Group = group.Name;
            }
        }
    }
}
