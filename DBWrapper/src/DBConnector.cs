/*
 * Declares what a database connector must offer, with no implementation or state of its own: a
 * connection test, server and database information, lists and details of objects, users, roles and
 * schemas, description updates, and the loading and clearing of caches. Object reads and updates
 * take the database name as a string. The user and role lists also come in an overload without
 * one. Nothing here enforces an order of calls, such as loading a cache before reading objects.
 */
using System.Collections.Generic;
using DBWrapper.Classes;

namespace IDE_Base
{
    /// <summary>
    /// What a database connector offers the documentation tool: server and database information,
    /// the database's objects read from its caches, and the description updates.
    /// </summary>
    public abstract class DBConnector
    {
        /// <summary>
        /// Only a yes or no comes back, so a caller learns nothing of why a connection failed.
        /// </summary>
        public abstract bool TestConnection();
        public abstract List<Database> DatabasesGetAll();
        public abstract Database DatabaseGetInfo(string databaseName);
        public abstract SQLServerInfo ServerInfoGet();
        public abstract List<DatabaseTable> GetTables(string databaseName);
        public abstract List<DatabaseTable> GetViews(string databaseName);
        /// <summary>
        /// Tables and views are looked up by name, while the procedure and function lookups below
        /// take the object itself and return one of the same type.
        /// </summary>
        public abstract DatabaseTable GetTableInfo(string databaseName, string tableName);
        public abstract DatabaseTable GetViewInfo(string databaseName, string viewName);
        public abstract List<StoredProcedure> GetStoredProcedures(string databaseName);
        public abstract StoredProcedure GetStoredProcedureInfo(string databaseName, StoredProcedure procedure);
        public abstract List<SQLFunction> GetFunctions(string databaseName);
        public abstract SQLFunction GetFunctionInfo(string databaseName, SQLFunction function);
        public abstract List<SQLDefault> GetDefaults(string databaseName);
        /// <summary>
        /// Each description update returns an int and takes the database name, then the names
        /// leading down to the object: the schema, then the owning table or view for a child
        /// object, then the object itself, and last the new text.
        /// </summary>
        public abstract int DatabaseUpdateDescription(string databaseName, string description);
        public abstract int TableUpdateDescription(string databaseName, string schema, string table, string description);
        public abstract int TableColumnUpdateDescription(string databaseName, string schema, string table, string column, string description);
        public abstract int ViewUpdateDescription(string databaseName, string schema, string view, string description);
        public abstract int ViewColumnUpdateDescription(string databaseName, string schema, string view, string column, string description);
        public abstract int TableIndexUpdateDescription(string databaseName, string schema, string table, string index, string description);
        public abstract int ViewIndexUpdateDescription(string databaseName, string schema, string view, string index, string description);
        public abstract int TableConstraintUpdateDescription(string databaseName, string schema, string table, string constraint, string description);
        public abstract int ViewConstraintUpdateDescription(string databaseName, string schema, string view, string constraint, string description);
        public abstract int StoredProcedureUpdateDescription(string databaseName, string schema, string procedure, string description);
        public abstract int FunctionUpdateDescription(string databaseName, string schema, string function, string description);
        public abstract int TableTriggerUpdateDescription(string databaseName, string schema, string table, string trigger, string description);
        public abstract int ViewTriggerUpdateDescription(string databaseName, string schema, string view, string trigger, string description);
        public abstract int DefaultUpdateDescription(string databaseName, string schema, string defaults, string description);
        /// <summary>
        /// Users and schemas are named alone, with no schema before them.
        /// </summary>
        public abstract int UserUpdateDescription(string databaseName, string user, string description);
        public abstract int SchemaUpdateDescription(string databaseName, string schema, string description);
        /// <summary>
        /// User and role lists each come in two overloads, one without and one with a database
        /// name.
        /// </summary>
        public abstract List<SQLUser> GetUsers();
        public abstract List<SQLUser> GetUsers(string databaseName);
        public abstract List<SQLRole> GetRoles();
        public abstract List<SQLRole> GetRoles(string databaseName);
        /// <summary>
        /// Caches come as two load and clear pairs; each load takes a database name and each clear
        /// takes none.
        /// </summary>
        public abstract void LoadGeneralCache(string databaseName);
        public abstract void ClearGeneralCache();
        public abstract void LoadTableCache(string databaseName);
        public abstract void ClearTableCache();
        public abstract List<Schema> GetSchemas(string databaseName);
    }
}
