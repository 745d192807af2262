/*
 * Base for SQL Server database parsers: subclasses supply the listing and property scripts, the
 * description, and the raw group and file lists. DatabaseGetFilesInfo loads groups and files on
 * one connection and fills each group's file count and total size from the files. It then runs the
 * file-side group pass on the same two lists and returns both together. DatabaseGetSize runs a
 * fixed scalar query and scales its result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DBWrapper.Classes;
using Utility;

namespace DBWrapper.Parsers.MSSQL
{
    /// <summary>
    /// Base class for MSSQL database parsers
    /// </summary>
    public abstract partial class MSSQLDatabaseParser
    {
        #region Abstracts

        internal abstract String DatabaseGetAllScript { get; }

        internal abstract String DatabaseGetPropertiesScript { get; }

        internal abstract String DatabaseGetDescription(SqlConnection connection);

        internal abstract List<FileGroupInfo> DatabaseGetGroups(SqlConnection connection);

        internal abstract List<DatabaseFileInfo> DatabaseGetFiles(SqlConnection connection);
        

        internal virtual FullFileInfo DatabaseGetFilesInfo(SqlConnection connection)
        {
            var groups = this.DatabaseGetGroups(connection);
            var files = this.DatabaseGetFiles(connection);
            // Counting runs before the file pass, on the same list objects that are returned. A
            // group whose id no file carries gets count 0 and size 0.
            this.databaseGroupsUpdateCount(groups, files);
            this.databaseFilesUpdateGroup(groups, files);
            return new FullFileInfo(files, groups);
        }

        internal virtual Decimal DatabaseGetSize(SqlConnection connection)
        {
            using (var cmd = new SqlCommand(StringDecryptor.DecryptStringUTF8("lr18+sG0h7beppXUmb4hKeXQ0r7pTaLYurrstlq/lQ418y/eICnACUfrBqrpQcsc"), connection))
            {
                cmd.CommandType = CommandType.Text;
                var res = cmd.ExecuteScalar();
                // A null or DBNull scalar returns 0 here instead of reaching Convert.ToDecimal.
                if (res == null || res == DBNull.Value) return 0;
                // The scalar is divided by 128 as a decimal, so 1280 gives 10 and 200 gives
                // 1.5625.
                return Convert.ToDecimal(res)/128;
            }
        }

        #endregion

        #region Privates

        private void databaseGroupsUpdateCount(List<FileGroupInfo> groups, List<DatabaseFileInfo> files)
        {
            foreach (var group in groups)
            {
                // Files match a group by GroupId only, not by their Group name. For example, two
                // files in group 1 with sizes 10 and 5.5 give FilesCount 2 and GroupSize 15.5.
                group.FilesCount = files.Count(x => x.GroupId == group.GroupId);
                var arr = new List<DatabaseFileInfo>(files.Where(x => x.GroupId == group.GroupId));
                group.GroupSize = arr.Sum(y => y.Size);
            }
        }

        #endregion
    }
}
