/*
 * A fake DBConnector serves a server with one database, "db", holding one table, Orders, and
 * records each cache load, cache clear and description write in Calls. The test builds the tree
 * with TreeGrabber.GetServer, fills the database with LoadDatabase and checks the order of the
 * cache calls. It then edits descriptions and checks that they reach the connector. Last, it saves
 * and reopens the tree, joins a new grabber to the opened tree, and checks that an edit there
 * reaches the same connector.
 */
using System.Collections.Generic;
using System.Linq;
using DBWrapper.Classes;
using IDE_Base;
using SQLManager.DataGrabber.Classes;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using Xunit;

namespace SQLDoc.Tests
{
    public class TreeGrabberTests
    {
        /// <summary>
        /// A connector with one database holding one table, which records the cache loads and description writes.
        /// </summary>
        private class RecordingConnector : DBConnector
        {
            /// <summary>
            /// Tests compare this list as an exact sequence, so the order of entries matters.
            /// </summary>
            public readonly List<string> Calls = new List<string>();

            /// <summary>
            /// The column's ninth argument, "Key", becomes the column's description in the tree.
            /// </summary>
            public readonly DatabaseTable Table = new DatabaseTable(1, "Orders", "dbo", "All orders", new List<NameValueItem>(),
                new List<TableColumn> { new TableColumn(1, "Id", "", 56, "int", 4, 10, false, "Key", "", "") },
                new List<ColumnIndex>(), new List<ForeignKey>(), new List<TableTrigger>(), "CREATE TABLE Orders", "PRIMARY");

            public override bool TestConnection() => true;
            public override List<Database> DatabasesGetAll() => new List<Database> { new Database("db") };
            /// <summary>
            /// The database comes with the description "old", which the later edit replaces.
            /// </summary>
            public override Database DatabaseGetInfo(string databaseName) => new Database(databaseName) { Description = "old" };
            /// <summary>
            /// One server property, Edition with the value Express, which the test reads back from
            /// server.Properties.
            /// </summary>
            public override SQLServerInfo ServerInfoGet() => new SQLServerInfo("SRV", "10.0", new List<NameValueItem> { new NameValueItem("Edition", "Express") }, new List<NameValueItem>(), new List<NameValueItem>());
            /// <summary>
            /// The list gives only a bare Orders table; the description "All orders" that the test
            /// expects exists only in Table, which GetTableInfo returns.
            /// </summary>
            public override List<DatabaseTable> GetTables(string databaseName) => new List<DatabaseTable> { new DatabaseTable(1, "Orders") { Schema = "dbo" } };
            public override List<DatabaseTable> GetViews(string databaseName) => new List<DatabaseTable>();
            public override DatabaseTable GetTableInfo(string databaseName, string tableName) => Table;
            public override DatabaseTable GetViewInfo(string databaseName, string viewName) => null;
            public override List<StoredProcedure> GetStoredProcedures(string databaseName) => new List<StoredProcedure>();
            public override StoredProcedure GetStoredProcedureInfo(string databaseName, StoredProcedure procedure) => procedure;
            public override List<SQLFunction> GetFunctions(string databaseName) => new List<SQLFunction>();
            public override SQLFunction GetFunctionInfo(string databaseName, SQLFunction function) => function;
            public override List<SQLDefault> GetDefaults(string databaseName) => new List<SQLDefault>();
            /// <summary>
            /// Each write is recorded as one string with its arguments joined by "|", so a whole
            /// call is compared at once.
            /// </summary>
            public override int DatabaseUpdateDescription(string databaseName, string description) { Calls.Add("DatabaseUpdateDescription:" + string.Join("|", databaseName, description)); return 1; }
            public override int TableUpdateDescription(string databaseName, string schema, string table, string description) { Calls.Add("TableUpdateDescription:" + string.Join("|", databaseName, schema, table, description)); return 1; }
            public override int TableColumnUpdateDescription(string databaseName, string schema, string table, string column, string description) { Calls.Add("TableColumnUpdateDescription:" + string.Join("|", databaseName, schema, table, column, description)); return 1; }
            /// <summary>
            /// These writes return 0 and record nothing, so Calls holds only the table column and
            /// database writes.
            /// </summary>
            public override int ViewUpdateDescription(string databaseName, string schema, string view, string description) => 0;
            public override int ViewColumnUpdateDescription(string databaseName, string schema, string view, string column, string description) => 0;
            public override int TableIndexUpdateDescription(string databaseName, string schema, string table, string index, string description) => 0;
            public override int ViewIndexUpdateDescription(string databaseName, string schema, string view, string index, string description) => 0;
            public override int TableConstraintUpdateDescription(string databaseName, string schema, string table, string constraint, string description) => 0;
            public override int ViewConstraintUpdateDescription(string databaseName, string schema, string view, string constraint, string description) => 0;
            public override int StoredProcedureUpdateDescription(string databaseName, string schema, string procedure, string description) => 0;
            public override int FunctionUpdateDescription(string databaseName, string schema, string function, string description) => 0;
            public override int TableTriggerUpdateDescription(string databaseName, string schema, string table, string trigger, string description) => 0;
            public override int ViewTriggerUpdateDescription(string databaseName, string schema, string view, string trigger, string description) => 0;
            public override int DefaultUpdateDescription(string databaseName, string schema, string defaults, string description) => 0;
            public override int UserUpdateDescription(string databaseName, string user, string description) => 0;
            public override int SchemaUpdateDescription(string databaseName, string schema, string description) => 0;
            public override List<SQLUser> GetUsers() => new List<SQLUser>();
            public override List<SQLUser> GetUsers(string databaseName) => new List<SQLUser>();
            public override List<SQLRole> GetRoles() => new List<SQLRole>();
            public override List<SQLRole> GetRoles(string databaseName) => new List<SQLRole>();
            /// <summary>
            /// The cache calls are recorded with the database name, so the load order can be
            /// checked.
            /// </summary>
            public override void LoadGeneralCache(string databaseName) { Calls.Add("LoadGeneralCache:" + databaseName); }
            public override void ClearGeneralCache() { Calls.Add("ClearGeneralCache"); }
            public override void LoadTableCache(string databaseName) { Calls.Add("LoadTableCache:" + databaseName); }
            public override void ClearTableCache() { Calls.Add("ClearTableCache"); }
            public override List<Schema> GetSchemas(string databaseName) => new List<Schema>();
        }

        [Fact]
        public void TheTreeIsFilledFromTheConnectorAndEditedDescriptionsGoBack()
        {
            var connector = new RecordingConnector();
            var grabber = new TreeGrabber(connector);
            var server = grabber.GetServer(connector.ServerInfoGet());
            var database = server.Databases.Single();
            // The database is checked before loading, and the table it gets afterwards is checked
            // too.
            database.IsChecked = true;

            grabber.LoadDatabase(database);

            var table = (TableItem)database.TablesRoot.Items.Single();
            Assert.True(table.IsChecked);
            Assert.Equal(new[] { "All orders", "Key" }, new[] { table.Description.Value, table.Columns[0].Description.Value });
            Assert.Equal("Express", server.Properties.Single().Value);
            // The general cache loads before the table cache, and the two are cleared in the
            // reverse order.
            Assert.Equal(new[] { "LoadGeneralCache:db", "LoadTableCache:db", "ClearTableCache", "ClearGeneralCache" }, connector.Calls);

            // Execute sends the edited UserValue to the connector, then Value takes the new text
            // and the command is hidden.
            table.Columns[0].Description.UserValue = "The order's key";
            table.Columns[0].Description.UpdateDescriptionCommand.Execute(null);
            database.Description.UserValue = "Sales";
            database.Description.UpdateDescriptionCommand.Execute(null);

            // Skip(4) passes over the four cache calls recorded during LoadDatabase.
            Assert.Equal(new[] { "TableColumnUpdateDescription:db|dbo|Orders|Id|The order's key", "DatabaseUpdateDescription:db|Sales" }, connector.Calls.Skip(4));
            Assert.Equal("The order's key", table.Columns[0].Description.Value);
            Assert.False(table.Columns[0].Description.UpdateDescriptionCommandVisible);

            // an opened project's tree is joined to the connector as a read one is
            var opened = SQLManagerTests.SaveAndOpen(server);
            // A new grabber on the same connector, so the edit below shows up in the same Calls
            // list.
            new TreeGrabber(connector).Join(opened);
            var column = ((TableItem)opened.Databases.Single().TablesRoot.Items.Single()).Columns[0];
            column.Description.UserValue = "Key";
            column.Description.UpdateDescriptionCommand.Execute(null);
            Assert.Equal("TableColumnUpdateDescription:db|dbo|Orders|Id|Key", connector.Calls.Last());
        }
    }
}
