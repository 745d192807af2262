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

        internal static String TableGetCollation(Int32 tableId, List<MSSQLColumnCacheItem> columns)
        {
            var res = new List<MSSQLColumnCacheItem>(columns.Where(x => x.Id == tableId));
            if (res.Count == 0) return String.Empty;
            return res[0].Collation;
        }

        
    }
}
