/*
 * Builds the object tree of a SQL Server from a DBConnector and routes edited descriptions back to
 * the database through it. GetServer makes the server node, with its property lists and one
 * name-only node per database. LoadDatabase later fills a single database's node with its details
 * and objects, filling the connector's general and table caches only while it reads. After
 * reading, join subscribes to the description events of the database and its objects, so an edit
 * calls the connector's matching update with the database, schema and object names. Join does the
 * same for a tree that came from an opened project file.
 */
using DBWrapper.Classes;
using IDE_Base;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SQLManager.DataGrabber.Classes
{
    /// <summary>
    /// Fills the object tree from a connector, and hands each description the user edits back to it
    /// </summary>
    public class TreeGrabber
    {
        /// <summary>
        /// The single connector that both the reads and the description writes go through, for the
        /// whole life of the grabber.
        /// </summary>
        private readonly DBConnector connector;

        public TreeGrabber(DBConnector connector)
        {
            this.connector = connector;
        }

        private static List<SelectablePropertyObject> toProperties(IEnumerable<NameValueItem> values)
        {
            // Each name/value pair becomes a property row. Convert.ToString turns a null value
            // into an empty string, so a missing value still gets a row.
            return values.Select(x => new SelectablePropertyObject(x.Name, Convert.ToString(x.Value), true)).ToList();
        }

        /// <summary>
        /// The server with its information (ServerInfoGet) and its databases, whose contents are read by LoadDatabase
        /// </summary>
        public ServerRootItem GetServer(SQLServerInfo info)
        {
            var server = new ServerRootItem(info.Name);
            server.Properties = toProperties(info.Properties);
            server.Settings = toProperties(info.Settings);
            server.AdvancedSettings = toProperties(info.AdvancedSettings);
            // Only the database names are read here. MainWindow's Database_PropertyChanged calls
            // LoadDatabase when a database is first checked, which keeps connecting cheap on
            // servers with many databases.
            foreach (var database in connector.DatabasesGetAll())
                server.SubRootItems.Add(new DatabaseRootItem(database.Name));
            return server;
        }

        /// <summary>
        /// Reads the database's details and objects into its roots
        /// </summary>
        public void LoadDatabase(DatabaseRootItem database)
        {
            string name = database.Name;
            Database info = connector.DatabaseGetInfo(name);
            database.Description = new DescriptionObject(info.Description);
            database.Properties = toProperties(info.Properties);
            database.Options = toProperties(info.Options);
            database.FileGroups = info.FileGroups.Select(x => new DatabaseFileGroupItem(x)).ToList();

            // The caches are filled before the per-object reads below and cleared in finally, in
            // reverse order. A read that throws therefore still leaves the connector without
            // cached data.
            connector.LoadGeneralCache(name);
            connector.LoadTableCache(name);
            try
            {
                // Each table that GetTables lists is read again in full under its "schema.name"
                // key, for example dbo.Orders. tableItem then fills the new TableItem's columns,
                // indexes, triggers and foreign keys.
                database.TablesRoot.Items = connector.GetTables(name).Select(x => connector.GetTableInfo(name, x.Schema + "." + x.Name))
                    .Select(x => tableItem(new TableItem(x.Id, x.Schema, x.Name, x.SQLScript, x.Description), x)).ToList();
                database.ViewsRoot.Items = connector.GetViews(name).Select(x => connector.GetViewInfo(name, x.Schema + "." + x.Name))
                    .Select(x => tableItem(new ViewItem(x.Id, x.Schema, x.Name, x.SQLScript, x.Description), x)).ToList();
                // The cast to BaseTreeViewItem is needed because the root's Items holds the base
                // type. A List of StoredProcedureItem could not be assigned to it.
                database.ProgrammabilityRoot.StoredProceduresRoot.Items = connector.GetStoredProcedures(name).Select(x => (BaseTreeViewItem)procedureItem(connector.GetStoredProcedureInfo(name, x))).ToList();
                database.ProgrammabilityRoot.FunctionsRoot.Items = connector.GetFunctions(name).Select(x => (BaseTreeViewItem)functionItem(connector.GetFunctionInfo(name, x))).ToList();
                database.ProgrammabilityRoot.DefaultsRoot.Items = connector.GetDefaults(name).Select(x => (BaseTreeViewItem)new DefaultItem(x.Id, x.Schema, x.Name, x.SQLScript, x.Description)).ToList();
                // Users, roles and schemas have no schema of their own, so they are given an empty
                // one.
                database.SecurityRoot.UsersRoot.Items = connector.GetUsers(name).Select(x => (BaseTreeViewItem)new UserItem(x.Id, string.Empty, x.Name, x.SQLScript, x.Description)).ToList();
                database.SecurityRoot.RolesRoot.Items = connector.GetRoles(name).Select(x => (BaseTreeViewItem)new RoleItem(x.Id, string.Empty, x.Name, x.SQLScript, x.Description, x.Users)).ToList();
                database.SecurityRoot.SchemasRoot.Items = connector.GetSchemas(name).Select(x => (BaseTreeViewItem)new SchemaItem(x.Id, string.Empty, x.Name, x.SQLScript, x.Description)).ToList();
            }
            finally
            {
                connector.ClearTableCache();
                connector.ClearGeneralCache();
            }
            // join must run after the lists above are assigned, because it subscribes to the items
            // they hold. Run before, it would subscribe to items that are no longer in the tree.
            join(database);
            database.InitIncludes();
            // Loaded is set before the check is repeated. Otherwise MainWindow's handler, which
            // loads only while Loaded is false, would call LoadDatabase again.
            database.Loaded = true;

            // a database checked before its objects were read passes its check on to them now
            bool isChecked = database.IsChecked;
            // For a database that was checked, this goes true, then false, then true. The two
            // changes make the check reach the children that were just added, while Loaded keeps
            // the handler from reloading.
            database.IsChecked = false;
            database.IsChecked = isChecked;
        }

        /// <summary>
        /// Joins a tree read before (an opened project's) to the connector: each description edited
        /// in a database already read is written through it, as in a tree read by LoadDatabase
        /// </summary>
        public void Join(ServerRootItem server)
        {
            // Databases that have not been loaded hold no objects yet; LoadDatabase joins them
            // when they are read.
            foreach (var database in server.Databases.Where(x => x.Loaded))
                join(database);
        }

        /// <summary>
        /// Hands each description edited in the database's tree to the connector's matching update
        /// </summary>
        private void join(DatabaseRootItem database)
        {
            string name = database.Name;
            // The handler reads database.Description when the event fires, so it writes whatever
            // text the user has entered by then.
            database.DescriptionUpdated += (sender, e) => update(database.Description, d => connector.DatabaseUpdateDescription(name, d));
            // The loop casts each item to TableItem. This holds for trees built by tableItem,
            // which puts only TableItems in TablesRoot.
            foreach (TableItem x in database.TablesRoot.Items)
                joinTable(name, x, x.Columns, x.Indexes, x.Triggers, x.ForeignKeys, connector.TableUpdateDescription, connector.TableColumnUpdateDescription,
                    connector.TableIndexUpdateDescription, connector.TableTriggerUpdateDescription, connector.TableConstraintUpdateDescription);
            foreach (ViewItem x in database.ViewsRoot.Items)
                joinTable(name, x, x.Columns, x.Indexes, x.Triggers, x.ForeignKeys, connector.ViewUpdateDescription, connector.ViewColumnUpdateDescription,
                    connector.ViewIndexUpdateDescription, connector.ViewTriggerUpdateDescription, connector.ViewConstraintUpdateDescription);
            foreach (var x in database.ProgrammabilityRoot.StoredProceduresRoot.Items)
                described(x, d => connector.StoredProcedureUpdateDescription(name, x.Schema, x.Name, d));
            foreach (var x in database.ProgrammabilityRoot.FunctionsRoot.Items)
                described(x, d => connector.FunctionUpdateDescription(name, x.Schema, x.Name, d));
            foreach (var x in database.ProgrammabilityRoot.DefaultsRoot.Items)
                described(x, d => connector.DefaultUpdateDescription(name, x.Schema, x.Name, d));
            foreach (var x in database.SecurityRoot.UsersRoot.Items)
                described(x, d => connector.UserUpdateDescription(name, x.Name, d));
            foreach (var x in database.SecurityRoot.SchemasRoot.Items)
                described(x, d => connector.SchemaUpdateDescription(name, x.Name, d));
        }

        /// <summary>
        /// Writes the user's text through the connector and makes it the description's value
        /// </summary>
        private static void update(DescriptionObject description, Func<string, int> write)
        {
            // The int returned by write is not used. If write throws, Value is not assigned and
            // keeps the previous text.
            write(description.UserValue);
            description.Value = description.UserValue;
        }

        private static void described(BaseTreeViewItem item, Func<string, int> write)
        {
            // Each call adds one more handler, so joining the same item twice would make every
            // edit write twice.
            item.DescriptionUpdated += (sender, e) => update(item.Description, write);
        }

        private static List<ColumnItem> columns(DatabaseTable table)
        {
            // Each column keeps its id, type, lengths, nullability and both kinds of default as
            // the connector reported them.
            return table.Columns.Select(c => new ColumnItem(c.ColumnId, c.Name, c.TypeName, c.Description, c.MaxLength, c.Size, c.IsNullable, c.Default, c.BoundDefault)).ToList();
        }

        private static List<IndexItem> indexes(DatabaseTable table)
        {
            return table.Indexes.Select(x => new IndexItem(x.Id, x.IsClustered, x.IsPrimary, x.Name, x.Column, x.IsUnique, x.Description)).ToList();
        }

        private static List<TriggerItem> triggers(DatabaseTable table)
        {
            return table.Triggers.Select(x => new TriggerItem(x.Id, x.Name, x.ANSINullsON, x.QuotedIdentifierON, x.Action, x.Type, x.Description)).ToList();
        }

        private static List<ForeignKeyItem> foreignKeys(DatabaseTable table)
        {
            return table.ForeignKeys.Select(x => new ForeignKeyItem(x.Id, x.Name, x.Column, x.ConnectedTable, x.ConnectedColumn, x.Description)).ToList();
        }

        /// <summary>
        /// The table's or view's item (a TableItem or a ViewItem, which hold the same lists) with the table's details
        /// </summary>
        private BaseTreeViewItem tableItem(BaseTreeViewItem item, DatabaseTable table)
        {
            item.Properties = toProperties(table.Properties);
            // dynamic lets one method fill both TableItem and ViewItem through their matching
            // property names. The assignments are bound at run time, so a type without these
            // properties would throw a RuntimeBinderException here.
            dynamic details = item;
            details.Columns = columns(table);
            details.Indexes = indexes(table);
            details.Triggers = triggers(table);
            details.ForeignKeys = foreignKeys(table);
            return item;
        }

        /// <summary>
        /// Hands each description edited in a table or view, its columns, indexes, triggers and foreign keys to the matching update
        /// </summary>
        private void joinTable(string database, BaseTreeViewItem item, List<ColumnItem> columns, List<IndexItem> indexes, List<TriggerItem> triggers, List<ForeignKeyItem> foreignKeys,
            Func<string, string, string, string, int> updateItem, Func<string, string, string, string, string, int> updateColumn, Func<string, string, string, string, string, int> updateIndex,
            Func<string, string, string, string, string, int> updateTrigger, Func<string, string, string, string, string, int> updateConstraint)
        {
            // The schema and name are read from the item when the event fires, not when the
            // handler is added.
            described(item, d => updateItem(database, item.Schema, item.Name, d));
            foreach (var x in columns)
                x.DescriptionUpdated += (sender, e) => update(x.Description, d => updateColumn(database, item.Schema, item.Name, x.Name, d));
            foreach (var x in indexes)
                x.DescriptionUpdated += (sender, e) => update(x.Description, d => updateIndex(database, item.Schema, item.Name, x.Name, d));
            foreach (var x in triggers)
                x.DescriptionUpdated += (sender, e) => update(x.Description, d => updateTrigger(database, item.Schema, item.Name, x.Name, d));
            foreach (var x in foreignKeys)
                x.DescriptionUpdated += (sender, e) => update(x.Description, d => updateConstraint(database, item.Schema, item.Name, x.Name, d));
        }

        private StoredProcedureItem procedureItem(StoredProcedure procedure)
        {
            var item = new StoredProcedureItem(procedure.Id, procedure.Schema, procedure.Name, procedure.SQLScript, procedure.Description);
            item.Properties = toProperties(procedure.Properties);
            // The parameters are handed over as the connector's objects, without the conversion
            // toProperties applies to the properties.
            item.Parameters = procedure.Parameters;
            return item;
        }

        private FunctionItem functionItem(SQLFunction function)
        {
            // Unlike stored procedures, a function also carries its type from the connector.
            var item = new FunctionItem(function.Id, function.Schema, function.Name, function.SQLScript, function.Description, function.Type);
            item.Properties = toProperties(function.Properties);
            item.Parameters = function.Parameters;
            return item;
        }
    }
}
