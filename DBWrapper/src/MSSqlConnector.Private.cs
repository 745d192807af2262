/*
 * Carries out the connector's work against SQL Server. Each call opens its own connection through
 * execute, runs parser scripts on it and closes it afterwards. Database lists and details, server
 * information, users and roles are read directly. The two loaders clear and then refill the
 * in-memory general and table caches. Every description update passes through updateDescription as
 * pairs of level type and name, with the first pair chosen by the server's major version.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DBWrapper.Cache;
using DBWrapper.Classes;
using DBWrapper.Enums;
using DBWrapper.Parsers.MSSQL;

namespace DBWrapper
{
    public partial class MSSqlConnector
    {
        #region Connection

        /// <summary>
        /// Opens a connection to the database (the default one when databaseName is empty) for the work
        /// </summary>
        private T execute<T>(string databaseName, Func<SqlConnection, T> work)
        {
            // An empty or null name uses the parameterless getConnectionString. The connection is
            // disposed when work returns or throws, so work must return fully read results and
            // nothing still tied to the connection.
            using (var connection = new SqlConnection(string.IsNullOrEmpty(databaseName) ? getConnectionString() : getConnectionString(databaseName)))
            {
                connection.Open();
                return work(connection);
            }
        }

        private bool testConnection()
        {
            try
            {
                // Opening the connection is the whole test; the work returns true without running
                // a query.
                return execute(string.Empty, c => true);
            }
            catch (Exception)
            {
                // Any failure, whether of the connection string or of the server, is reported only
                // as false, and the exception is dropped.
                return false;
            }
        }

        private string serverGetVersion()
        {
            return execute(string.Empty, c => databaseQueryParser.ServerGetVersion(c));
        }

        private SQLServerInfo serverInfoGet()
        {
            // All four server queries run on this one connection, in this order; the name is the
            // connector's server field, not a value read from the server.
            return execute(string.Empty, c => new SQLServerInfo(server, databaseQueryParser.ServerGetVersion(c), databaseQueryParser.ServerGetProperties(c),
                databaseQueryParser.ServerGetSettings(c), databaseQueryParser.ServerGetAdvancedSettings(c)));
        }

        #endregion

        #region Databases

        internal static EDatabaseStatus ParseStatus(object value)
        {
            EDatabaseStatus status;
            // Parsing ignores case, so a status text such as "online" matches a member spelled
            // Online if the enum has one; text with no matching member gives Unknown.
            return Enum.TryParse(MSSQLParserHelper.ToText(value), true, out status) ? status : EDatabaseStatus.Unknown;
        }

        private List<Database> databasesGetAll()
        {
            // Column 0 of the script is the name and column 1 the status; the whole list is read
            // while the connection is open.
            return execute(string.Empty, c => MSSQLParserHelper.ReadList(c, databaseParser.DatabaseGetAllScript, r => new Database(MSSQLParserHelper.ToText(r[0]), ParseStatus(r[1]))));
        }

        private Database databaseGetInfo(string databaseName)
        {
            // The connection goes to the named database itself, so scripts that ask for DB_NAME(),
            // as the 2000 parser's do, refer to it.
            return execute(databaseName, c =>
            {
                var database = new Database(databaseName);
                database.Description = databaseParser.DatabaseGetDescription(c);
                var files = databaseParser.DatabaseGetFilesInfo(c);
                database.Files = files.Files;
                database.FileGroups = files.Groups;
                database.Properties = MSSQLDatabaseParser.ReadNameValues(c, databaseParser.DatabaseGetPropertiesScript);
                // The size is added after the script's properties, so it comes last in the list.
                database.Properties.Add(new NameValueItem("Size", databaseParser.DatabaseGetSize(c)));
                database.Options = MSSQLDatabaseParser.ReadNameValues(c, databaseParser.DatabaseGetOptionsScript);
                return database;
            });
        }

        #endregion

        #region Caches

        private void loadGeneralCache(string databaseName)
        {
            // Clearing first stops a reload from adding a second copy of every row to the caches.
            clearGeneralCache();
            execute(databaseName, c =>
            {
                // Each reader maps columns by position into its cache item's constructor, so a
                // script's column order must match that constructor. If one query throws, the
                // caches filled before it keep their rows.
                DescriptionCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetDescriptionsScript, r => new MSSQLDescriptionCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToInt(r[1]), MSSQLParserHelper.ToInt(r[2]), MSSQLParserHelper.ToText(r[3]))));
                SysObjectsCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetSysObjectsScript, r => new MSSQLSysObjectCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToText(r[1]), MSSQLParserHelper.ToText(r[2]),
                    MSSQLParserHelper.ToInt(r[3]), MSSQLParserHelper.ToInt(r[4]), MSSQLParserHelper.ToText(r[5]), MSSQLParserHelper.ToInt(r[6]), MSSQLParserHelper.ToInt(r[7]), MSSQLParserHelper.ToInt(r[8]),
                    MSSQLParserHelper.ToInt(r[9]), MSSQLParserHelper.ToInt(r[10]), MSSQLParserHelper.ToInt(r[11]), MSSQLParserHelper.ToInt(r[12]), MSSQLParserHelper.ToInt(r[13]), MSSQLParserHelper.ToDate(r[14]), MSSQLParserHelper.ToDate(r[15]))));
                ColumnsCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetSysColumnsScript, r => new MSSQLColumnCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToInt(r[1]), MSSQLParserHelper.ToText(r[2]),
                    MSSQLParserHelper.ToInt(r[3]), MSSQLParserHelper.ToInt(r[4]), MSSQLParserHelper.ToText(r[5]), MSSQLParserHelper.ToInt(r[6]), MSSQLParserHelper.ToInt(r[7]), MSSQLParserHelper.ToInt(r[8]), MSSQLParserHelper.ToInt(r[9]))));
                SysTypesCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetSysTypesScript, r => new MSSQLSysTypeCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToText(r[1]), MSSQLParserHelper.ToText(r[2]))));
                SysCommentsCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetSysCommentsScript, r => new MSSQLSysCommentCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToText(r[1]), MSSQLParserHelper.ToInt(r[2]))));
                SchemaCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetSchemasScript, r => new MSSQLSchemaCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToText(r[1]), MSSQLParserHelper.ToInt(r[2]), MSSQLParserHelper.ToText(r[3]))));
                FileGroupsCache.AddRange(databaseGetCache.LoadFileGroups(c));
                FileGroupsToObjectsCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetFileGroupToObjectScript, r => new MSSQLFileGroupToObjectCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToInt(r[1]), MSSQLParserHelper.ToText(r[2]))));
                // This value only satisfies execute's Func type; nothing reads it.
                return true;
            });
        }

        private void loadTableCache(string databaseName)
        {
            // Cleared for the same reason as the general cache: a second load would otherwise
            // duplicate rows.
            clearTableCache();
            execute(databaseName, c =>
            {
                // sp_help_fulltext_tables: TABLE_OWNER, TABLE_NAME, FULLTEXT_KEY_INDEX_NAME, FULLTEXT_KEY_COLID, FULLTEXT_INDEX_ACTIVE, FULLTEXT_CATALOG_NAME
                FullTextInfoCache.AddRange(MSSQLParserHelper.ReadList(c, "EXEC sp_help_fulltext_tables", r => new MSSQLFullTextCacheItem(MSSQLParserHelper.ToText(r[0]), MSSQLParserHelper.ToText(r[1]), MSSQLParserHelper.ToText(r[2]), MSSQLParserHelper.ToText(r[5]))));
                // An indid of 0 is a heap and 1 a clustered index, so indid < 2 yields one row
                // count per table.
                RowsCountCache.AddRange(MSSQLParserHelper.ReadList(c, "SELECT id, OBJECT_NAME(id), rows FROM sysindexes WHERE indid < 2", r => new MSSQLRowsCountCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToText(r[1]), Convert.ToInt64(r[2]))));
                // Each row is one column pair of a foreign key: the constraint's id, the parent
                // and referenced tables, and their column ids.
                ForeignKeysCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetForeignKeysScript, r => new MSSQLForeignKeyConstraintCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToInt(r[1]), MSSQLParserHelper.ToInt(r[2]), MSSQLParserHelper.ToInt(r[3]), MSSQLParserHelper.ToInt(r[4]))));
                // The last three columns arrive as numbers and become flags here: 1 gives true,
                // any other value false.
                EasyIndexCache.AddRange(MSSQLParserHelper.ReadList(c, databaseGetCache.GetEasyIndexesScript, r => new MSSQLEasyIndexCacheItem(MSSQLParserHelper.ToInt(r[0]), MSSQLParserHelper.ToText(r[1]), MSSQLParserHelper.ToText(r[2]),
                    Convert.ToInt64(r[3]), MSSQLParserHelper.ToInt(r[4]) == 1, MSSQLParserHelper.ToInt(r[5]) == 1, MSSQLParserHelper.ToInt(r[6]) == 1)));
                return true;
            });
        }

        #endregion

        #region Security

        private List<SQLUser> getUsers(string databaseName)
        {
            // An empty name reads the users of the connection's default database.
            return execute(databaseName, c => securityParser.UsersGetList(c));
        }

        /// <summary>
        /// The server's roles without a database name, else the database's roles
        /// </summary>
        private List<SQLRole> getRoles(string databaseName)
        {
            // The same empty test picks both the connection and the list: an empty name opens the
            // default database and reads server roles, while any other name reads that database's
            // roles.
            return execute(databaseName, c => string.IsNullOrEmpty(databaseName) ? securityParser.ServerRolesGetList(c) : securityParser.DatabaseRolesGetList(c));
        }

        #endregion

        #region Descriptions

        /// <summary>
        /// Level 0 of an object's description: its schema since SQL Server 2005, its owner before
        /// </summary>
        private string schemaLevel
        {
            // A version 9 server gives SCHEMA and a version 8 server gives USER, and this becomes
            // the first pair of every table, view, procedure, function and default level list
            // below.
            get { return serverMainVersion > 8 ? "SCHEMA" : "USER"; }
        }

        private int updateDescription(string databaseName, string description, params string[] levels)
        {
            // The levels go to the updater as given, in pairs of level type and name from the
            // outermost down.
            return execute(databaseName, c => MSSQLDescriptionUpdater.UpdateDescription(c, description, levels));
        }

        private int databaseUpdateDescription(string databaseName, string description)
        {
            // No levels are passed, so only the connection's database names the target.
            return updateDescription(databaseName, description);
        }

        private int tableUpdateDescription(string databaseName, string schema, string table, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "TABLE", table);
        }

        private int tableColumnUpdateDescription(string databaseName, string schema, string table, string column, string description)
        {
            // For a column the levels go three pairs deep: with schema dbo, table Orders and
            // column Id on a version 9 server they are SCHEMA, dbo, TABLE, Orders, COLUMN, Id.
            return updateDescription(databaseName, description, schemaLevel, schema, "TABLE", table, "COLUMN", column);
        }

        private int viewUpdateDescription(string databaseName, string schema, string view, string description)
        {
            // A view uses the same first level as a table, with VIEW as the second level type.
            return updateDescription(databaseName, description, schemaLevel, schema, "VIEW", view);
        }

        private int viewColumnUpdateDescription(string databaseName, string schema, string view, string column, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "VIEW", view, "COLUMN", column);
        }

        private int tableIndexUpdateDescription(string databaseName, string schema, string table, string index, string description)
        {
            // Indexes, like columns, constraints and triggers, sit at the third level below their
            // table or view.
            return updateDescription(databaseName, description, schemaLevel, schema, "TABLE", table, "INDEX", index);
        }

        private int viewIndexUpdateDescription(string databaseName, string schema, string view, string index, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "VIEW", view, "INDEX", index);
        }

        private int tableConstraintUpdateDescription(string databaseName, string schema, string table, string constraint, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "TABLE", table, "CONSTRAINT", constraint);
        }

        private int viewConstraintUpdateDescription(string databaseName, string schema, string view, string constraint, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "VIEW", view, "CONSTRAINT", constraint);
        }

        private int storedProcedureUpdateDescription(string databaseName, string schema, string procedure, string description)
        {
            // Procedures, functions and defaults sit directly under the schema level, two pairs
            // deep.
            return updateDescription(databaseName, description, schemaLevel, schema, "PROCEDURE", procedure);
        }

        private int functionUpdateDescription(string databaseName, string schema, string function, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "FUNCTION", function);
        }

        private int tableTriggerUpdateDescription(string databaseName, string schema, string table, string trigger, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "TABLE", table, "TRIGGER", trigger);
        }

        private int viewTriggerUpdateDescription(string databaseName, string schema, string view, string trigger, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "VIEW", view, "TRIGGER", trigger);
        }

        private int defaultUpdateDescription(string databaseName, string schema, string defaults, string description)
        {
            return updateDescription(databaseName, description, schemaLevel, schema, "DEFAULT", defaults);
        }

        private int userUpdateDescription(string databaseName, string user, string description)
        {
            // A user is itself level 0, so the pair is USER and the user's name, with nothing
            // below it.
            return updateDescription(databaseName, description, "USER", user);
        }

        private int schemaUpdateDescription(string databaseName, string schema, string description)
        {
            // The type here is SCHEMA even on a version 8 server, where schemaLevel would give
            // USER.
            return updateDescription(databaseName, description, "SCHEMA", schema);
        }

        #endregion
    }
}
