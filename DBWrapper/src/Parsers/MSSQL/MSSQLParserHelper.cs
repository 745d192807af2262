/*
 * Static helpers that the SQL Server parsers use to read rows and look up cached metadata.
 * ReadList runs a script and maps each reader row through a delegate. ToInt, ToText and ToDate
 * turn null or DBNull into 0, an empty string and DateTime.MinValue. The lookups scan the cached
 * lists linearly and return an empty string when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DBWrapper.Cache;
using DBWrapper.Enums;
using Utility;

namespace DBWrapper.Parsers.MSSQL
{
    public class MSSQLParserHelper
    {
        internal static String ElementGetDescription(Int32 id, List<MSSQLDescriptionCacheItem> descriptions)
        {
            // Takes the first match on the object id alone, whatever its sub-id or type, so when
            // one object has several descriptions the list order decides which is returned.
            var res = descriptions.FirstOrDefault(x => x.Id == id);
            if (res == null) return String.Empty;
            return res.Value;
        }

        internal static String ElementGetDescription(Int32 id, Int32 subId, Int32 type, List<MSSQLDescriptionCacheItem> descriptions)
        {
            var res = descriptions.FirstOrDefault(x => x.Id == id && x.SubId == subId && x.Type == type);
            if (res == null) return String.Empty;
            return res.Value;
        }

        internal static String ElementGetDescription(Int32 id, Int32 subId, List<MSSQLDescriptionCacheItem> descriptions)
        {
            var res = descriptions.FirstOrDefault(x => x.Id == id && x.SubId == subId);
            if (res == null) return String.Empty;
            return res.Value;
        }

        /// <summary>
        /// The object's definition, its stored pieces joined in their order
        /// </summary>
        internal static String GetProgrammabilitySQLScript(Int32 id, List<MSSQLSysCommentCacheItem> sysComments)
        {
            // The pieces for the id are sorted by ColumnId before they are joined. For example,
            // pieces 2 = "END" and 1 = "BEGIN " give "BEGIN END". An id with no pieces gives an
            // empty string.
            return String.Concat(sysComments.Where(x => x.Id == id).OrderBy(x => x.ColumnId).Select(x => x.Text));
        }

        internal static List<T> ReadList<T>(SqlConnection connection, String script, Func<SqlDataReader, T> read)
        {
            return ReadList(new SqlCommand(script, connection), read);
        }

        internal static List<T> ReadList<T>(SqlCommand command, Func<SqlDataReader, T> read)
        {
            var res = new List<T>();
            // The command and reader are disposed after the last row, even if the read delegate
            // throws. The connection is not closed here and must already be open for
            // ExecuteReader.
            using (command)
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    res.Add(read(reader));
            return res;
        }

        internal static Int32 ToInt(Object value)
        {
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        internal static String ToText(Object value)
        {
            return value == null || value == DBNull.Value ? String.Empty : Convert.ToString(value);
        }

        internal static DateTime ToDate(Object value)
        {
            return value == null || value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        internal static String TableGetCollation(Int32 tableId, List<MSSQLColumnCacheItem> columns)
        {
            // Returns the collation of the table's first cached column in list order. A table with
            // no cached columns gives an empty string.
            var res = new List<MSSQLColumnCacheItem>(columns.Where(x => x.Id == tableId));
            if (res.Count == 0) return String.Empty;
            return res[0].Collation;
        }

        
    }
}
