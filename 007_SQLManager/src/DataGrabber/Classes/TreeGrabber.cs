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
        private readonly DBConnector connector;

        public TreeGrabber(DBConnector connector)
        {
            this.connector = connector;
        }

        private static List<SelectablePropertyObject> toProperties(IEnumerable<NameValueItem> values)
        {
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
            database.DescriptionUpdated += (sender, e) => update(database.Description, d => connector.DatabaseUpdateDescription(name, d));
            database.Properties = toProperties(info.Properties);
            database.Options = toProperties(info.Options);
            database.FileGroups = info.FileGroups.Select(x => new DatabaseFileGroupItem(x)).ToList();

            connector.LoadGeneralCache(name);
            connector.LoadTableCache(name);
            try
            {
                database.TablesRoot.Items = connector.GetTables(name).Select(x => (BaseTreeViewItem)tableItem(name, connector.GetTableInfo(name, x.Schema + "." + x.Name))).ToList();
                database.ViewsRoot.Items = connector.GetViews(name).Select(x => (BaseTreeViewItem)viewItem(name, connector.GetViewInfo(name, x.Schema + "." + x.Name))).ToList();
                database.ProgrammabilityRoot.StoredProceduresRoot.Items = connector.GetStoredProcedures(name).Select(x => (BaseTreeViewItem)procedureItem(name, connector.GetStoredProcedureInfo(name, x))).ToList();
                database.ProgrammabilityRoot.FunctionsRoot.Items = connector.GetFunctions(name).Select(x => (BaseTreeViewItem)functionItem(name, connector.GetFunctionInfo(name, x))).ToList();
                database.ProgrammabilityRoot.DefaultsRoot.Items = connector.GetDefaults(name).Select(x => (BaseTreeViewItem)described(new DefaultItem(x.Id, x.Schema, x.Name, x.SQLScript, x.Description), d => connector.DefaultUpdateDescription(name, x.Schema, x.Name, d))).ToList();
                database.SecurityRoot.UsersRoot.Items = connector.GetUsers(name).Select(x => (BaseTreeViewItem)described(new UserItem(x.Id, string.Empty, x.Name, x.SQLScript, x.Description), d => connector.UserUpdateDescription(name, x.Name, d))).ToList();
                database.SecurityRoot.RolesRoot.Items = connector.GetRoles(name).Select(x => (BaseTreeViewItem)new RoleItem(x.Id, string.Empty, x.Name, x.SQLScript, x.Description, x.Users)).ToList();
                database.SecurityRoot.SchemasRoot.Items = connector.GetSchemas(name).Select(x => (BaseTreeViewItem)described(new SchemaItem(x.Id, string.Empty, x.Name, x.SQLScript, x.Description), d => connector.SchemaUpdateDescription(name, x.Name, d))).ToList();
            }
            finally
            {
                connector.ClearTableCache();
                connector.ClearGeneralCache();
            }
            database.InitIncludes();
            database.Loaded = true;

            // a database checked before its objects were read passes its check on to them now
            bool isChecked = database.IsChecked;
            database.IsChecked = false;
            database.IsChecked = isChecked;
        }

        /// <summary>
        /// Writes the user's text through the connector and makes it the description's value
        /// </summary>
        private static void update(DescriptionObject description, Func<string, int> write)
        {
            write(description.UserValue);
            description.Value = description.UserValue;
        }

        private static T described<T>(T item, Func<string, int> write) where T : BaseTreeViewItem
        {
            item.DescriptionUpdated += (sender, e) => update(item.Description, write);
            return item;
        }

        private static List<ColumnItem> columns(DatabaseTable table)
        {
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

        private TableItem tableItem(string database, DatabaseTable table)
        {
            var item = described(new TableItem(table.Id, table.Schema, table.Name, table.SQLScript, table.Description), d => connector.TableUpdateDescription(database, table.Schema, table.Name, d));
            item.Properties = toProperties(table.Properties);
            item.Columns = columns(table);
            item.Indexes = indexes(table);
            item.Triggers = triggers(table);
            item.ForeignKeys = foreignKeys(table);
            item.ColumnDescriptionUpdated += (sender, o) => update(((ColumnItem)o).Description, d => connector.TableColumnUpdateDescription(database, table.Schema, table.Name, ((ColumnItem)o).Name, d));
            item.IndexDescriptionUpdated += (sender, o) => update(((IndexItem)o).Description, d => connector.TableIndexUpdateDescription(database, table.Schema, table.Name, ((IndexItem)o).Name, d));
            item.TriggerDescriptionUpdated += (sender, o) => update(((TriggerItem)o).Description, d => connector.TableTriggerUpdateDescription(database, table.Schema, table.Name, ((TriggerItem)o).Name, d));
            item.ForeignKeyDescriptionUpdated += (sender, o) => update(((ForeignKeyItem)o).Description, d => connector.TableConstraintUpdateDescription(database, table.Schema, table.Name, ((ForeignKeyItem)o).Name, d));
            return item;
        }

        private ViewItem viewItem(string database, DatabaseTable view)
        {
            var item = described(new ViewItem(view.Id, view.Schema, view.Name, view.SQLScript, view.Description), d => connector.ViewUpdateDescription(database, view.Schema, view.Name, d));
            item.Properties = toProperties(view.Properties);
            item.Columns = columns(view);
            item.Indexes = indexes(view);
            item.Triggers = triggers(view);
            item.ForeignKeys = foreignKeys(view);
            item.ColumnDescriptionUpdated += (sender, o) => update(((ColumnItem)o).Description, d => connector.ViewColumnUpdateDescription(database, view.Schema, view.Name, ((ColumnItem)o).Name, d));
            item.IndexDescriptionUpdated += (sender, o) => update(((IndexItem)o).Description, d => connector.ViewIndexUpdateDescription(database, view.Schema, view.Name, ((IndexItem)o).Name, d));
            item.TriggerDescriptionUpdated += (sender, o) => update(((TriggerItem)o).Description, d => connector.ViewTriggerUpdateDescription(database, view.Schema, view.Name, ((TriggerItem)o).Name, d));
            item.ForeignKeyDescriptionUpdated += (sender, o) => update(((ForeignKeyItem)o).Description, d => connector.ViewConstraintUpdateDescription(database, view.Schema, view.Name, ((ForeignKeyItem)o).Name, d));
            return item;
        }

        private StoredProcedureItem procedureItem(string database, StoredProcedure procedure)
        {
            var item = described(new StoredProcedureItem(procedure.Id, procedure.Schema, procedure.Name, procedure.SQLScript, procedure.Description), d => connector.StoredProcedureUpdateDescription(database, procedure.Schema, procedure.Name, d));
            item.Properties = toProperties(procedure.Properties);
            item.Parameters = procedure.Parameters;
            return item;
        }

        private FunctionItem functionItem(string database, SQLFunction function)
        {
            var item = described(new FunctionItem(function.Id, function.Schema, function.Name, function.SQLScript, function.Description, function.Type), d => connector.FunctionUpdateDescription(database, function.Schema, function.Name, d));
            item.Properties = toProperties(function.Properties);
            item.Parameters = function.Parameters;
            return item;
        }
    }
}
