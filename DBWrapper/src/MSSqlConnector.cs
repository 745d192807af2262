using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DBWrapper.Cache;
using DBWrapper.Classes;
using DBWrapper.Enums;
using DBWrapper.Parsers.MSSQL;
using IDE_Base;
using Utility;

namespace DBWrapper
{
    public partial class MSSqlConnector : DBConnector
    {
        private string server = string.Empty;
        private string user = string.Empty;
        private string pass = string.Empty;
        private int serverMainVersion = 8;

        #region Parser instance

        private MSSQLParserQuery databaseQueryParser = new MSSQLParserQuery();
        private MSSQLDatabaseParser databaseParser = new MSSQLDatabaseParser2000();
        private MSSQLSecurityParser securityParser = new MSSQLSecurityParser();
        private MSSQLCacheParser databaseGetCache = new MSSQLCacheParser2000();

        #endregion

        #region DataCache

        internal List<MSSQLDescriptionCacheItem> DescriptionCache = new List<MSSQLDescriptionCacheItem>();
        internal List<MSSQLColumnIndexCacheItem> IndexCache = new List<MSSQLColumnIndexCacheItem>();
        internal List<MSSQLColumnIndexKeyCacheItem> IndexKeysCache = new List<MSSQLColumnIndexKeyCacheItem>();
        internal List<MSSQLSysObjectCacheItem> SysObjectsCache = new List<MSSQLSysObjectCacheItem>();
        internal List<MSSQLColumnCacheItem> ColumnsCache = new List<MSSQLColumnCacheItem>();
        internal List<MSSQLFileGroupCacheItem> FileGroupsCache = new List<MSSQLFileGroupCacheItem>();
        internal List<MSSQLSysTypeCacheItem> SysTypesCache = new List<MSSQLSysTypeCacheItem>();
        internal List<MSSQLSysCommentCacheItem> SysCommentsCache = new List<MSSQLSysCommentCacheItem>();
        internal List<MSSQLFullTextCacheItem> FullTextInfoCache = new List<MSSQLFullTextCacheItem>();
        internal List<MSSQLRowsCountCacheItem> RowsCountCache = new List<MSSQLRowsCountCacheItem>();
        internal List<MSSQLSchemaCacheItem> SchemaCache = new List<MSSQLSchemaCacheItem>();
        internal List<MSSQLForeignKeyConstraintCacheItem> ForeignKeysCache = new List<MSSQLForeignKeyConstraintCacheItem>();
        internal List<MSSQLFileGroupToObjectCacheItem> FileGroupsToObjectsCache = new List<MSSQLFileGroupToObjectCacheItem>();
        internal List<MSSQLEasyIndexCacheItem> EasyIndexCache = new List<MSSQLEasyIndexCacheItem>();
        #endregion

        #region public

        public MSSqlConnector(string _server) : this(_server, string.Empty, string.Empty) { }

        /// <summary>
        /// MSSql class constructor
        /// </summary>
        /// <param name="_server">Database host</param>
        /// <param name="_user">Database user's username</param>
        /// <param name="_password">User's password</param>
        public MSSqlConnector(string _server, string _user, string _password)
        {
            this.server = _server;
            this.user = _user;
            this.pass = _password;

            try
            {
                string strVersion = this.serverGetVersion();

                if (!string.IsNullOrEmpty(strVersion))
                {
                    Version ver = new Version(strVersion);

                    serverMainVersion = ver.Major;

                    if (serverMainVersion > 8)
                    {
                        this.databaseGetCache = new MSSQLCacheParser2008();
                        this.databaseParser = new MSSQLDatabaseParser2008();
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Tests the conneciton with the database entity
        /// </summary>
        /// <returns>A boolean value indicating if it succeed or wasn't able to connect</returns>
        public override bool TestConnection()
        {
            return this.testConnection();
        }

        /// <summary>
        /// Gets a list with all the databases registered in the database entity
        /// </summary>
        /// <returns>The list of database object</returns>
        public override List<Database> DatabasesGetAll()
        {
            return this.databasesGetAll();
        }

        /// <summary>
        /// Gets an entity containg all the details associated with a database
        /// </summary>
        /// <param name="databaseName">The database's name</param>
        /// <returns>The database information</returns>
        public override Database DatabaseGetInfo(string databaseName)
        {
            return this.databaseGetInfo( databaseName);
        }

        /// <summary>
        /// Gets the summarized version of the database entity's information
        /// </summary>
        /// <returns>The server info object</returns>
        public override SQLServerInfo ServerInfoGet()
        {
            return this.serverInfoGet();
        }
        #region TABLES
        /// <summary>
        /// Gets a list containg all the database's tables
        /// </summary>
        /// <param name="databaseName">The database name</param>
        public override List<DatabaseTable> GetTables( string databaseName)
        {
            return databaseQueryParser.TableGetList( SysObjectsCache, false);
        }
        /// <summary>
        /// Gets a list containg all the Database's views
        /// </summary>
        /// <param name="databaseName">The database name</param>
        public override List<DatabaseTable> GetViews(string databaseName)
        {
            return databaseQueryParser.TableGetList( SysObjectsCache, true);
        }

        /// <summary>
        /// Gets an entity containg all the details associated with a Table
        /// </summary>
        /// <param name="databaseName">The database name</param>
        /// <param name="tableName">Table's name</param>
        public override DatabaseTable GetTableInfo(string databaseName, string tableName)
        {
            return databaseQueryParser.TableGetInfo( tableName, false, DescriptionCache, IndexCache, IndexKeysCache, SysObjectsCache, ColumnsCache, FileGroupsCache, SysTypesCache, SysCommentsCache, FullTextInfoCache, RowsCountCache, SchemaCache, ForeignKeysCache, FileGroupsToObjectsCache, EasyIndexCache);
        }
        /// <summary>
        /// Gets an entity containg all the details associated with a view
        /// </summary>
        /// <param name="databaseName">The database name</param>
        /// <param name="viewName">View's name</param>
        public override DatabaseTable GetViewInfo(string databaseName, string viewName)
        {
            return databaseQueryParser.TableGetInfo( viewName, true, DescriptionCache, IndexCache, IndexKeysCache, SysObjectsCache, ColumnsCache, FileGroupsCache, SysTypesCache, SysCommentsCache, FullTextInfoCache, RowsCountCache, SchemaCache, ForeignKeysCache, FileGroupsToObjectsCache, EasyIndexCache);
        }
        #endregion

        #region STORED PROCEDURES
        /// <summary>
        /// Gets a list containg all the Stored Procedures available to the database
        /// </summary>
        /// <param name="databaseName">The database name</param>
        public override List<StoredProcedure> GetStoredProcedures(string databaseName)
        {
            return databaseQueryParser.StoredProceduresGetList( SysObjectsCache);
        }

        /// <summary>
        /// Gets an entity containg all the details associated with a Stored Procedure
        /// </summary>
        /// <param name="databaseName">The database name</param>
        /// <param name="procedure">Stored procedure information</param>
        public override StoredProcedure GetStoredProcedureInfo(string databaseName, StoredProcedure procedure)
        {
            return databaseQueryParser.StoredProcedureGetInfo( procedure, DescriptionCache, SysCommentsCache, ColumnsCache, SysTypesCache, SysObjectsCache);
        }
        #endregion

        #region FUNCTIONS
        /// <summary>
        /// Gets a list containg all the Functions available to the database
        /// </summary>
        /// <param name="databaseName">The database name</param>
        public override List<SQLFunction> GetFunctions(string databaseName)
        {
            return databaseQueryParser.FunctionsGetList( SysObjectsCache);
        }

        /// <summary>
        /// Gets an entity containg all the details associated with a Function
        /// </summary>
        /// <param name="databaseName">The database name</param>
        /// <param name="function">Function information</param>
        public override SQLFunction GetFunctionInfo(string databaseName, SQLFunction function)
        {
            return databaseQueryParser.FunctionGetInfo( function, DescriptionCache, SysCommentsCache, ColumnsCache, SysTypesCache, SysObjectsCache);
        }
        #endregion

        #region DEFAULTS

        /// <summary>
        /// Gets a list containg all the Database's defaults
        /// </summary>
        /// <param name="databaseName">The database name</param>
        public override List<SQLDefault> GetDefaults(string databaseName)
        {
            return databaseQueryParser.DefaultsGetList( DescriptionCache, SysObjectsCache, SysCommentsCache);
        }

        #endregion

        #region UPDATE DESCRIPTIONS
        /// <summary>
        /// Updates the description (if any) of a specific database.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int DatabaseUpdateDescription(string databaseName, string description)
        {
            return this.databaseUpdateDescription( databaseName, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific table.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our table is located in</param>
        /// <param name="table">The table name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int TableUpdateDescription(string databaseName, string schema, string table, string description)
        {
            return this.tableUpdateDescription( databaseName, schema, table, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific table's column.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our table is located in</param>
        /// <param name="table">The table name</param>
        /// <param name="column">The column name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int TableColumnUpdateDescription(string databaseName, string schema, string table, string column,
                                                string description)
        {
            return this.tableColumnUpdateDescription( databaseName, schema, table, column, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific view.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our view is located in</param>
        /// <param name="view">The view name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int ViewUpdateDescription(string databaseName, string schema, string view, string description)
        {
            return this.viewUpdateDescription( databaseName, schema, view, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific view's column.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our view is located in</param>
        /// <param name="view">The view name</param>
        /// <param name="column">The column name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int ViewColumnUpdateDescription(string databaseName, string schema, string view, string column,
                                               string description)
        {
            return this.viewColumnUpdateDescription( databaseName, schema, view, column, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific table's index.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our table is located in</param>
        /// <param name="table">The table name</param>
        /// <param name="index">The index</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int TableIndexUpdateDescription(string databaseName, string schema, string table, string index,
                                               string description)
        {
            return this.tableIndexUpdateDescription( databaseName, schema, table, index, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific view's index.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our view is located in</param>
        /// <param name="view">The view name</param>
        /// <param name="index">The index</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int ViewIndexUpdateDescription(string databaseName, string schema, string view, string index,
                                              string description)
        {
            return this.viewIndexUpdateDescription( databaseName, schema, view, index, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific tables's constraint.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our table is located in</param>
        /// <param name="table">The table name</param>
        /// <param name="constraint">The constraint</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int TableConstraintUpdateDescription(string databaseName, string schema, string table,
                                                    string constraint,
                                                    string description)
        {
            return this.tableConstraintUpdateDescription(databaseName, schema,table, constraint, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific view's constraint.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our view is located in</param>
        /// <param name="view">The view name</param>
        /// <param name="constraint">The constraint</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int ViewConstraintUpdateDescription(string databaseName, string schema, string view,
                                                   string constraint,
                                                   string description)
        {
            return this.viewConstraintUpdateDescription(databaseName, schema, view, constraint, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific StoredProcedure.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our table is located in</param>
        /// <param name="procedure">The stored procedure name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int StoredProcedureUpdateDescription(string databaseName, string schema, string procedure,
                                                    string description)
        {
            return this.storedProcedureUpdateDescription(databaseName, schema, procedure, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific function.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our table is located in</param>
        /// <param name="function">The function name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int FunctionUpdateDescription(string databaseName, string schema, string function,
                                             string description)
        {
            return this.functionUpdateDescription(databaseName, schema, function, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific table's trigger.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our table is located in</param>
        /// <param name="table">The table name</param>
        /// <param name="trigger">The trigger name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int TableTriggerUpdateDescription(string databaseName, string schema, string table, string trigger,
                                                 string description)
        {
            return this.tableTriggerUpdateDescription(databaseName, schema, table, trigger, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific view's trigger.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our view is located in</param>
        /// <param name="view">The view name</param>
        /// <param name="trigger">The trigger</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int ViewTriggerUpdateDescription(string databaseName, string schema, string view, string trigger,
                                                string description)
        {
            return this.viewTriggerUpdateDescription(databaseName, schema, view, trigger, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific default.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema our table is located in</param>
        /// <param name="defaults">The default name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int DefaultUpdateDescription(string databaseName, string schema, string defaults,
                                            string description)
        {
            return this.defaultUpdateDescription(databaseName, schema, defaults, description);
        }

        /// <summary>
        /// Updates the description (if any) of a specific user.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="user">The user name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int UserUpdateDescription(string databaseName, string user, string description)
        {
            return this.userUpdateDescription(databaseName, user, description);
        }


        /// <summary>
        /// Updates the description (if any) of a specific schema.
        /// If no description have been set previousyl this will create a new entry otherwise will
        /// update it with the new description
        /// </summary>
        /// <param name="databaseName">The name of the database</param>
        /// <param name="schema">The schema name</param>
        /// <param name="description">The new description</param>
        /// <returns>The number of rows afected (if any)</returns>
        public override int SchemaUpdateDescription(string databaseName, string schema, string description)
        {
            return this.schemaUpdateDescription(databaseName, schema, description);
        }
        #endregion

        #region ACCOUNTS
        /// <summary>
        /// Gets a list containg all the current database users
        /// </summary>
        public override List<SQLUser> GetUsers()
        {
            return getUsers(string.Empty);
        }

        /// <summary>
        /// Gets a list containg all the current database users
        /// </summary>
        /// <param name="databaseName">The database name</param>
        public override List<SQLUser> GetUsers(string databaseName)
        {
            return getUsers(databaseName);
        }
        #endregion

        #region ROLES
        /// <summary>
        /// Gets a list containg all the available server roles
        /// </summary>
        public override List<SQLRole> GetRoles()
        {
            return getRoles(string.Empty);
        }

        /// <summary>
        /// Gets a list containg all the database's roles
        /// </summary>
        /// <param name="databaseName">The database name</param>
        public override List<SQLRole> GetRoles(string databaseName)
        {
            return getRoles(databaseName);
        }
        #endregion

        #region CACHE MANAGEMENT
        /// <summary>
        /// Loads all the cache information from the specified database
        /// </summary>
        /// <param name="databaseName">The database's name</param>
        public override void LoadGeneralCache(string databaseName)
        {
            this.loadGeneralCache(databaseName);
        }

        /// <summary>
        /// Deletes all the loaded cache data
        /// </summary>
        public override void ClearGeneralCache()
        {
            this.clearGeneralCache();
        }

        /// <summary>
        /// Loads all the cache information from the specified database
        /// </summary>
        /// <param name="databaseName">The database's name</param>
        public override void LoadTableCache(string databaseName)
        {
            this.loadTableCache(databaseName);
        }

        /// <summary>
        /// Deletes all the loaded cache data
        /// </summary>
        public override void ClearTableCache()
        {
            this.clearTableCache();
        }
        #endregion

        #region SCHEMAS

        /// <summary>
        /// Gets a list with all the schemas available within the current database
        /// </summary>
        /// <param name="databaseName">The database name</param>
        /// <returns>The list of schemas</returns>
        public override List<Schema> GetSchemas(string databaseName)
        {
            return databaseQueryParser.SchemaGetList( serverMainVersion, SchemaCache, DescriptionCache);
        }
        #endregion
        #endregion

        #region Private void

        private void clearTableCache()
        {
            ClearCacheList(IndexCache);
            ClearCacheList(IndexKeysCache);
            ClearCacheList(FullTextInfoCache);
            ClearCacheList(RowsCountCache);
            ClearCacheList(ForeignKeysCache);
            ClearCacheList(EasyIndexCache);
        }

        private void clearGeneralCache()
        {
            ClearCacheList(DescriptionCache);
            ClearCacheList(SysObjectsCache);
            ClearCacheList(FileGroupsCache);
            ClearCacheList(SysCommentsCache);
            ClearCacheList(ColumnsCache);
            ClearCacheList(SysTypesCache);
            ClearCacheList(SchemaCache);
            ClearCacheList(FileGroupsToObjectsCache);
        }

        private void ClearCacheList<T>(List<T> list) where T : class
        {
            lock (list)
            {
                list.Clear();
            }

            list = null;

            list = new List<T>();
        }
        #endregion

        #region Getters
        /// <summary>
        /// Gets the connection string used in order to connect to the nominated database entity.
        /// </summary>
        /// <returns>The connection string</returns>
        private string getConnectionString()
        {
            return getConnectionString(StringDecryptor.DecryptStringUTF8("emnhbS51jF91OUYvoRjSAEJbjFhOqUiHrn4wGkMqMFbvP7KNH3BekHKnQ=="));
        }

        /// <summary>
        /// Gets the connection string used in order to connect to the nominated database entity.
        /// </summary>
        /// <param name="databaseName">The database name to cinnect on</param>
        /// <returns>The connection string</returns>
        private string getConnectionString(string databaseName)
        {
            if (string.IsNullOrEmpty(user))
            {
                return string.Format(StringDecryptor.DecryptStringUTF8("emnhbS418/3g7mw99c6V2GSRIAA7RANrlLAy/EH1OZj+XjNZe0h8aSWD94v4pTeANWVbndlmZVb1+eiYHL5+mQ2Q1p30o/D/jRL0r7KIOMPpcq1FL18GIA"), server, databaseName);
            }

            return string.Format(StringDecryptor.DecryptStringUTF8("emnhbS418/3g7mw99c6V2GSRIAA7RANrlLAy/EH1OZjSVxZ8ig5OiQ9pFogbgcTTikS62CthtkfPHz4lVvzsJ9aG/iVa5mmwQ6aeJPkA+ONl+LMtAFXbTkF1lasujZ7ZpSONFn+SCZ8="), user, databaseName, server, pass);
        }
        #endregion
    }
}
