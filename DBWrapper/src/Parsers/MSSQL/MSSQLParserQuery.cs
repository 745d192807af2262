/*
 * Gathers SQL Server metadata into ordered name/value lists, fills in stored procedure and
 * function details, and composes schema scripts. The server methods work on a live SqlConnection:
 * they read a list once through a helper, pick entries from it by case-insensitive name with
 * addNameValueToList, and mix in single values read straight from the connection. Table, procedure
 * and function methods never touch the connection; they match caller-supplied cache lists by
 * object id or table name. The order of the calls in each method sets the order of the returned
 * list, and a lookup that finds nothing just leaves its entry out.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DBTypes;
using DBTypes.MSSQL;
using DBWrapper.Cache;
using DBWrapper.Classes;
using DBWrapper.Parsers.Helpers;
using LanverixBaseLib;
using Utility;

namespace DBWrapper.Parsers.MSSQL
{
    partial class MSSQLParserQuery
    {
        /// <summary>
        /// Returns server properties in a fixed order; entries taken from the information list can
        /// be missing, while res.Add entries are always present with whatever the helper returns.
        /// </summary>
        internal virtual List<NameValueItem> ServerGetProperties(SqlConnection connection) 
        {
            List<NameValueItem> res = new List<NameValueItem>();

            // Read once and reused by every addNameValueToList call below instead of being fetched
            // per entry.
            List<NameValueItem> serverInformation = getServerInformationList(connection);

            addNameValueToList(serverInformation, StringDecryptor.DecryptStringUTF8(@"sFnwAHbpsivx3Zwq"), res);

            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"b1Wqqh924GE="), getServerProperty(connection, StringDecryptor.DecryptStringUTF8(@"LlVC+hiPgIkX7yluH18o"))));

            addNameValueToList(serverInformation, StringDecryptor.DecryptStringUTF8(@"2K1BbZpPjTU5"), res);
            addNameValueToList(serverInformation, StringDecryptor.DecryptStringUTF8(@"MVv3ufutd79Y"), res);

            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"OXbZqPTtChk="), getServerProperty(connection, StringDecryptor.DecryptStringUTF8(@"Z1K/ribL6Ks=")))); 
            
            addNameValueToList(serverInformation, StringDecryptor.DecryptStringUTF8(@"AZvpI26YYIDa5UJhgb7w"), res);
            addNameValueToList(serverInformation, StringDecryptor.DecryptStringUTF8(@"OGQxVCb8S3nEO5tAwYF2"), res);
            addNameValueToList(serverInformation, StringDecryptor.DecryptStringUTF8(@"fpWY/E1rYaE4T6bsHsNC"), res);

            // Stored as a bool: only an integer value of exactly 1 gives true, so 0 or any other
            // number gives false.
            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"4kYlrQqzQKGOUGdl"), (getServerPropertyIntValue(connection, StringDecryptor.DecryptStringUTF8(@"mbLy8kN8V8it65rM")) == 1)));
            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"rlfF0C874r4C6RSBAOAt"), getServerRootPath(connection)));
            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"nkj1iCYg/ufcpw=="), getServerProperty(connection, StringDecryptor.DecryptStringUTF8(@"AIhLEmyiLKkOxQ=="))));
 
            return res; 
        }

        /// <summary>
        /// Adds four values read directly from the connection first, then up to three entries from
        /// the settings list with their names capitalized.
        /// </summary>
        internal virtual List<NameValueItem> ServerGetSettings(SqlConnection connection) 
        {
            List<NameValueItem> res = new List<NameValueItem>();

            // One settings list serves all three lookups at the end of the method.
            List<NameValueItem> serverSettings = getServerSettingsList(connection);

            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), getServerProperty(connection, StringDecryptor.DecryptStringUTF8(@""))));
            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), getServerDefaultBackupPath(connection)));
            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), getServerProperty(connection, StringDecryptor.DecryptStringUTF8(@"K2ZVEEQPMW53HPOxmFceFv8R7jWywhA="))));
            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), (getServerPropertyIntValue(connection, StringDecryptor.DecryptStringUTF8(@"")) == 1)));

            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);

            return res; 
        }

        /// <summary>
        /// Every entry comes from a single settings list with capitalized names; names not found
        /// are dropped, so the result can hold fewer than the twelve requested items.
        /// </summary>
        internal virtual List<NameValueItem> ServerGetAdvancedSettings(SqlConnection connection)
        {
            List<NameValueItem> res = new List<NameValueItem>();

            List<NameValueItem> serverSettings = getServerSettingsList(connection);

            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@"eIvp/n+YrPJTFsTLF6XypQ=="), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@"XXHA77XALWktAdpAdW1agvkNtbX09KEfYg=="), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@"Ymubi1a/wInRH+E4xmIFy5fWBYrEEk0T"), res, true);
            addNameValueToList(serverSettings, StringDecryptor.DecryptStringUTF8(@""), res, true);

            return res; 
        }

        /// <summary>
        /// Convenience overload that keeps the source item's name unchanged.
        /// </summary>
        private void addNameValueToList(List<NameValueItem> sourceList, string itemName, List<NameValueItem> destList)
        {
            addNameValueToList(sourceList, itemName, destList, false);
        }

        /// <summary>
        /// Copies the first matching item into destList, optionally capitalizing its name through
        /// StringHelper.ToCapital; absent names add nothing, and asking for the same name twice
        /// adds it twice.
        /// </summary>
        private void addNameValueToList(List<NameValueItem> sourceList, string itemName, List<NameValueItem> destList, bool nameToCapital)
        {
            // The match ignores case by lowering both sides, so a requested "Abc" finds an item
            // named "aBC"; only the first match is used.
            NameValueItem tmp = sourceList.FirstOrDefault(x => x.Name.ToLower() == itemName.ToLower());
            if (tmp == null) return;

            // The name is changed on the item found in sourceList before it is added.
            if (nameToCapital) tmp.Name = StringHelper.ToCapital(tmp.Name);
            destList.Add(tmp);
        }

        /// <summary>
        /// Returns a single server property as a string, with no list assembly.
        /// </summary>
        internal virtual string ServerGetVersion(SqlConnection connection) 
        {
            return getServerProperty(connection, StringDecryptor.DecryptStringUTF8(@""));
        }

        /// <summary>
        /// Builds table properties from cache lists only; collation is always added, while
        /// full-text, row-count and date entries appear only when a matching cache item exists.
        /// </summary>
        internal virtual List<NameValueItem> TableGetProperties(int tableId, string tableName, List<MSSQLColumnCacheItem> columns, List<MSSQLFullTextCacheItem> fullTextInfo, List<MSSQLRowsCountCacheItem> rowsCount, List<MSSQLSysObjectCacheItem> sysObjects)
        {
            List<NameValueItem> res = new List<NameValueItem>();

            res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), MSSQLParserHelper.TableGetCollation(tableId, columns)));

            // Full-text info is matched by table name ignoring case, while the other caches are
            // matched by tableId.
            MSSQLFullTextCacheItem fullText = fullTextInfo.FirstOrDefault(x => x.TableName.ToLower() == tableName.ToLower());

            if (fullText != null) 
            {
                res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), fullText.FullTextCatalogName));
                res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), fullText.FullTextIndexName));
            }

            // Only the first row-count item with this id is used, even if the cache holds more.
            MSSQLRowsCountCacheItem rowCount = rowsCount.FirstOrDefault(x => x.Id == tableId);
            if (rowCount != null) res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"CKdDpoo="), rowCount.RowsCount));

            MSSQLSysObjectCacheItem table = sysObjects.FirstOrDefault(x => x.Id == tableId);

            if (table != null) 
            {
                res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), table.CreateDate));
                res.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), table.ModifyDate));
            } 

            return res;
        }

        /// <summary>
        /// Fills in and returns the same procedure object, so each call appends to its existing
        /// Properties list again.
        /// </summary>
        internal virtual StoredProcedure StoredProcedureGetInfo(StoredProcedure procedure, List<MSSQLDescriptionCacheItem> descriptions, List<MSSQLSysCommentCacheItem> sysComments, List<MSSQLColumnCacheItem> columns, List<MSSQLSysTypeCacheItem> sysTypes, List<MSSQLSysObjectCacheItem> sysObjects)
        {
            // Without a sys-object entry for the id, the four flag and date properties are skipped
            // but the script, parameters and description are still filled in.
            MSSQLSysObjectCacheItem sysObject = sysObjects.FirstOrDefault(x => x.Id == procedure.Id);

            if (sysObject != null) 
            {
                procedure.Properties.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), sysObject.QuotedIdentOn));
                procedure.Properties.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@""), sysObject.AnsiNullsOn));
                procedure.Properties.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"aFgur1SHis4="), sysObject.CreateDate));
                procedure.Properties.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"w4qcwyhiBW51"), sysObject.ModifyDate));
            }

            // This assignment replaces any earlier SQLScript, which is why the description script
            // is appended only afterwards.
            procedure.SQLScript = MSSQLParserHelper.GetProgrammabilitySQLScript(procedure.Id, sysComments);
            procedure.Parameters = StoredProcedureGetParameters(procedure, columns, sysTypes);

            procedure.Description = MSSQLParserHelper.ElementGetDescription(procedure.Id, 0, descriptions);
            // The description script is added to the end of the procedure body only when a
            // description was found, so the script also restores the description.
            if (!string.IsNullOrEmpty(procedure.Description)) procedure.SQLScript += MSSQLDescriptionUpdater.StoredProcedureGetDescriptionScript(procedure.Schema, procedure.Name, procedure.Description);

            return procedure;
        }

        /// <summary>
        /// Same steps as StoredProcedureGetInfo, using the function-specific parameter reader and
        /// description script builder.
        /// </summary>
        internal virtual SQLFunction FunctionGetInfo(SQLFunction function, List<MSSQLDescriptionCacheItem> descriptions, List<MSSQLSysCommentCacheItem> sysComments, List<MSSQLColumnCacheItem> columns, List<MSSQLSysTypeCacheItem> sysTypes, List<MSSQLSysObjectCacheItem> sysObjects)
        {
            MSSQLSysObjectCacheItem sysObject = sysObjects.FirstOrDefault(x => x.Id == function.Id);

            if (sysObject != null) 
            {
                function.Properties.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"eo5TueTZoU3LHRZcyOysy3gR"), sysObject.QuotedIdentOn));
                function.Properties.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"U66tMOFKWGCQMvY="), sysObject.AnsiNullsOn));
                function.Properties.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"LGASy1CDrko="), sysObject.CreateDate));
                function.Properties.Add(new NameValueItem(StringDecryptor.DecryptStringUTF8(@"aU7+4dIcbzQ3"), sysObject.ModifyDate));
            }

            function.SQLScript = MSSQLParserHelper.GetProgrammabilitySQLScript(function.Id, sysComments);
            function.Parameters = FunctionGetParameters(function, columns, sysTypes);

            function.Description = MSSQLParserHelper.ElementGetDescription(function.Id, 0, descriptions);
            // Must run after the script assignment at the top of this block, which would otherwise
            // overwrite the appended description script.
            if (!string.IsNullOrEmpty(function.Description)) function.SQLScript += MSSQLDescriptionUpdater.FunctionGetDescriptionScript(function.Schema, function.Name, function.Description);

            return function;
        }

        /// <summary>
        /// Builds a script by joining fixed fragments around the schema name and the given owner
        /// name, in that order.
        /// </summary>
        internal virtual string SchemaGetSQLScript(Schema schema, string ownerName)
        {
            string res = StringDecryptor.DecryptStringUTF8(@"5svo2Z7t1ZXo3Lp9") + schema.Name + StringDecryptor.DecryptStringUTF8(@"T5o=");
            res += StringDecryptor.DecryptStringUTF8(@".o0=") + ownerName + StringDecryptor.DecryptStringUTF8(@"Apo=");
            res += StringDecryptor.DecryptStringUTF8(@"");

            // A description script is appended only for a non-empty description; with none, the
            // result ends with the fixed fragments.
            if (!string.IsNullOrEmpty(schema.Description)) res += MSSQLDescriptionUpdater.SchemaGetDescriptionScript(schema.Name, schema.Description);

            return res;
        }
    } 
}
