using System.Collections.Generic;
using System.Data.SqlClient;
using DBWrapper.Cache;

namespace DBWrapper.Parsers.MSSQL
{
    public class MSSQLCacheParser2000 : MSSQLCacheParser
    {
        internal override string GetDescriptionsScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{select_script_ms_sql_2000}}");
            }
        }
        
        internal override string GetSysObjectsScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{sys_objects_ms_sql_2000}}");
            }
        }
        
        internal override string GetSysColumnsScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{sys_columns_ms_sql_2000}}");
            }
        }
        
        internal override string GetSysTypesScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{sys_types_ms_sql_2000}}");
            }
        }
        
        internal override string GetSysCommentsScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{sys_comments_ms_sql_2000}}");
            }
        }
        
        internal override string GetSchemasScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{schemas_ms_sql_2000}}");
            }
        }
        
        internal override string GetForeignKeysScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{foreign_keys_ms_sql_2000}}");
            }
        }
        
        internal override string GetFileGroupToObjectScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{file_groups_to_object_ms_sql_2000}}");
            }
        }
        
        internal override string GetEasyIndexsesScript
        {
            get
            {
                return SecurityUtils.DataSecurityService.DecryptStringUTF8("{{easy_indexses_ms_sql_2000}}");
            }
        }
        
        public MSSQLCacheParser2000()
        {
        }

        internal override List<MSSQLFileGroupCacheItem> LoadFileGroups(SqlConnection connection)
        {
            return ReadFileGroups(connection, "SELECT groupid, CASE WHEN status & 16 <> 0 THEN 1 ELSE 0 END, CASE WHEN status & 8 <> 0 THEN 1 ELSE 0 END, groupname FROM sysfilegroups");
        }
    }
}
