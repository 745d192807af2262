/*
 * Supplies the MSSQLCacheParser base with the query text it reads through its script properties.
 * Each overridden script property returns StringDecryptor.DecryptStringUTF8 applied to a fixed
 * argument, and LoadFileGroups hands an inline query to ReadFileGroups together with the caller's
 * connection. The getters keep no state and decode again on every read, so a caller that reads a
 * script repeatedly pays that cost each time.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using DBWrapper.Cache;
using Utility;

namespace DBWrapper.Parsers.MSSQL
{
    public class MSSQLCacheParser2000 : MSSQLCacheParser
    {
        /// <summary>
        /// Every script property below follows this same pattern, so the returned text exists only
        /// when the getter runs.
        /// </summary>
        internal override string GetDescriptionsScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{select_script_ms_sql_2000}}");
            }
        }
        
        internal override string GetSysObjectsScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{sys_objects_ms_sql_2000}}");
            }
        }
        
        internal override string GetSysColumnsScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{sys_columns_ms_sql_2000}}");
            }
        }
        
        internal override string GetSysTypesScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{sys_types_ms_sql_2000}}");
            }
        }
        
        internal override string GetSysCommentsScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{sys_comments_ms_sql_2000}}");
            }
        }
        
        internal override string GetSchemasScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{schemas_ms_sql_2000}}");
            }
        }
        
        internal override string GetForeignKeysScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{foreign_keys_ms_sql_2000}}");
            }
        }
        
        internal override string GetFileGroupToObjectScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{file_groups_to_object_ms_sql_2000}}");
            }
        }
        
        internal override string GetEasyIndexesScript
        {
            get
            {
                return StringDecryptor.DecryptStringUTF8("{{easy_indexses_ms_sql_2000}}");
            }
        }
        
        /// <summary>
        /// Has nothing to set up; all behaviour comes from the overrides.
        /// </summary>
        public MSSQLCacheParser2000()
        {
        }

        /// <summary>
        /// The query returns four columns in a fixed order: groupid, a 0-or-1 value from testing
        /// bit 16 of status, a 0-or-1 value from testing bit 8, and groupname. For example, a
        /// status of 24 passes both tests and yields 1 and 1.
        /// </summary>
        internal override List<MSSQLFileGroupCacheItem> LoadFileGroups(SqlConnection connection)
        {
            return ReadFileGroups(connection, "SELECT groupid, CASE WHEN status & 16 <> 0 THEN 1 ELSE 0 END, CASE WHEN status & 8 <> 0 THEN 1 ELSE 0 END, groupname FROM sysfilegroups");
        }
    }
}
