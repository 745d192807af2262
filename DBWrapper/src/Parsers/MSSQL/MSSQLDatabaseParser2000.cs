/*
 * Each query's column order feeds one of the shared readers, ReadNameValues, ReadScalarText,
 * ReadGroups or ReadFiles.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using DBWrapper.Classes;

namespace DBWrapper.Parsers.MSSQL
{
    /// <summary>
    /// Database scripts for SQL Server 2000, on the system tables
    /// </summary>
    public class MSSQLDatabaseParser2000 : MSSQLDatabaseParser
    {
        internal override string DatabaseGetAllScript
        {
            // The status is cast to text so ParseStatus can match it to EDatabaseStatus.
            get { return "SELECT name, CAST(DATABASEPROPERTYEX(name, 'Status') AS nvarchar(60)) FROM master.dbo.sysdatabases ORDER BY name"; }
        }

        internal override string DatabaseGetPropertiesScript
        {
            get
            {
                return "SELECT DB_NAME() AS Name, SUSER_SNAME(sid) AS Owner, crdate AS DateCreated, cmptlevel AS CompatibilityLevel, " +
                    "DATABASEPROPERTYEX(DB_NAME(), 'Version') AS Version FROM master.dbo.sysdatabases WHERE name = DB_NAME()";
            }
        }

        internal override string DatabaseGetDescription(SqlConnection connection)
        {
            // With every level left at default, only the database's own MS_Description is listed.
            return ReadScalarText(connection, "SELECT CAST(value AS nvarchar(4000)) FROM ::fn_listextendedproperty(N'MS_Description', default, default, default, default, default, default)");
        }

        internal override List<FileGroupInfo> DatabaseGetGroups(SqlConnection connection)
        {
            // Bit 8 of status fills the read-only column and bit 16 the default column; a status
            // of 24 sets both.
            return ReadGroups(connection, "SELECT groupid, groupname, CASE WHEN status & 8 <> 0 THEN 1 ELSE 0 END, CASE WHEN status & 16 <> 0 THEN 1 ELSE 0 END FROM sysfilegroups");
        }

        internal override List<DatabaseFileInfo> DatabaseGetFiles(SqlConnection connection)
        {
            // Group 0 marks a log file; ReadFiles turns the page counts into MB, so 1280 pages
            // give 10 MB.
            return ReadFiles(connection, "SELECT name, filename, groupid, CASE WHEN groupid = 0 THEN 1 ELSE 0 END, size, maxsize, growth, CASE WHEN status & 1048576 <> 0 THEN 1 ELSE 0 END FROM sysfiles");
        }
    }
}
