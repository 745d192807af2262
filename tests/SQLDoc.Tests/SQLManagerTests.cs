/*
 * These tests build server trees in memory, the same shape the tree grabber builds, and check how
 * the check boxes and the include flags spread between databases, roots and items. They also check
 * that Limiter cuts a copy of the tree down to its first checked entries, and that a tree saved to
 * a project file and read back keeps its selection. SaveAndOpen does that save and read, and
 * TreeGrabberTests reuses it to get an opened tree.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLManager.Classes;
using SQLManager.License;
using SQLManager.SQLDocClasses.TreeViewObjects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using Xunit;

namespace SQLDoc.Tests
{
    /// <summary>
    /// The tree as the tree grabber builds it: a server, its databases and their roots' items.
    /// </summary>
    public class SQLManagerTests
    {
        private static ServerRootItem Server(int databases, int tables)
        {
            // Each database gets the given number of tables and always three users; InitIncludes
            // runs only after the item lists are set.
            var server = new ServerRootItem("SRV");
            for (int d = 0; d < databases; d++)
            {
                var database = new DatabaseRootItem("db" + d);
                // The fourth TableItem argument is the script and the fifth is the description, so
                // table t2 has the description "table 2".
                database.TablesRoot.Items = Enumerable.Range(0, tables).Select(i => (BaseTreeViewItem)new TableItem(i, "dbo", "t" + i, "CREATE TABLE t" + i, "table " + i)).ToList();
                database.SecurityRoot.UsersRoot.Items = Enumerable.Range(0, 3).Select(i => (BaseTreeViewItem)new UserItem(i, "", "u" + i, "", "")).ToList();
                database.InitIncludes();
                server.SubRootItems.Add(database);
            }
            return server;
        }

        [Fact]
        public void CheckingARootChecksItsItemsAndAnItemChecksItsRoots()
        {
            var database = Server(1, 3).Databases.Single();

            // Checking the database pushes the check down through its roots: every table and the
            // users root.
            database.IsChecked = true;
            Assert.All(database.TablesRoot.Items, x => Assert.True(x.IsChecked));
            Assert.True(database.SecurityRoot.UsersRoot.IsChecked);

            database.IsChecked = false;
            Assert.All(database.TablesRoot.Items, x => Assert.False(x.IsChecked));

            // Checking a single table turns on its root and the database, but leaves the other
            // tables and the views root unchecked.
            database.TablesRoot.Items[1].IsChecked = true;
            Assert.True(database.TablesRoot.IsChecked);
            Assert.True(database.IsChecked);
            // the root checked by its item leaves the other items as they are
            Assert.Equal(new[] { false, true, false }, database.TablesRoot.Items.Select(x => x.IsChecked));
            Assert.False(database.ViewsRoot.IsChecked);

            // Once the only checked table is unchecked, its root and the database turn off as
            // well.
            database.TablesRoot.Items[1].IsChecked = false;
            Assert.False(database.TablesRoot.IsChecked);
            Assert.False(database.IsChecked);
        }

        [Fact]
        public void TheUsersRootChecksItsUsersAndAUserChecksOnlyItself()
        {
            // A database with no tables and three users.
            var users = Server(1, 0).Databases.Single().SecurityRoot.UsersRoot;

            users.IsChecked = true;
            Assert.All(users.Items, x => Assert.True(x.IsChecked));

            users.IsChecked = false;
            // Checking one user turns on its root without touching the other two users.
            users.Items[2].IsChecked = true;
            Assert.True(users.IsChecked);
            Assert.Equal(new[] { false, false, true }, users.Items.Select(x => x.IsChecked));
        }

        [Fact]
        public void IncludesReachEveryItem()
        {
            var tables = Server(1, 2).Databases.Single().TablesRoot;

            // Unchecking a root's include flags clears the matching flag on each table, while
            // IncludeIndexes, which was left alone, stays true.
            tables.IncludeColumns.IsChecked = false;
            tables.IncludeSQLScript.IsChecked = false;

            Assert.All(tables.Items.Cast<TableItem>(), x => Assert.False(x.IsIncludeColumns));
            Assert.All(tables.Items, x => Assert.False(x.IsIncludeSQLScript));
            Assert.All(tables.Items.Cast<TableItem>(), x => Assert.True(x.IsIncludeIndexes));

            // the security root passes its includes on to its users, roles and schemas
            var security = Server(1, 0).Databases.Single().SecurityRoot;
            // The security root's description flag spreads to the schemas root and to each user.
            security.IncludeDescription.IsChecked = false;
            Assert.False(security.SchemasRoot.IncludeDescription.IsChecked);
            Assert.All(security.UsersRoot.Items, x => Assert.False(x.IsIncludeDescription));
        }

        [Fact]
        public void AnItemsDescriptionAndScriptKeepTheirPlaces()
        {
            var table = new TableItem(1, "dbo", "Orders", "CREATE TABLE Orders", "All orders");
            Assert.Equal("All orders", table.Description.Value);
            Assert.Equal("CREATE TABLE Orders", table.SQLScript);
        }

        [Fact]
        public void TheLimiterKeepsTheFirstCheckedDatabasesAndItems()
        {
            // Databases db1, db2 and db3 are checked and db0 is not; in db1 every table except t6
            // is checked, so t0 to t5 are checked.
            var server = Server(4, 7);
            foreach (var database in server.Databases.Skip(1))
                database.IsChecked = true;
            server.Databases.ElementAt(1).TablesRoot.Items[6].IsChecked = false;

            // The expected values show two databases kept out of three checked ones, and five
            // tables kept out of db1's six checked ones.
            var limited = Limiter.GetLimitedServerRootItem(server);

            Assert.Equal(new[] { "db1", "db2" }, limited.Databases.Select(x => x.Name));
            Assert.Equal(new[] { "t0", "t1", "t2", "t3", "t4" }, limited.Databases.First().TablesRoot.Items.Select(x => x.Name));
            // All three users stay, so the cut to five applies to the tables here and not to this
            // users list.
            Assert.Equal(3, limited.Databases.First().SecurityRoot.UsersRoot.Items.Count);
            Assert.StartsWith("SRV", limited.Name);
            // Limiting a tree that is already limited leaves the name as it is, so the suffix
            // after "SRV" is not added twice.
            Assert.Equal(limited.Name, Limiter.GetLimitedServerRootItem(limited).Name);
            // the source tree is left as it was
            Assert.Equal(7, server.Databases.ElementAt(1).TablesRoot.Items.Count);
        }

        [Fact]
        public void AProjectFileKeepsTheSelection()
        {
            // Two databases with three tables each; checking t2 in db1 also checks db1.
            var server = Server(2, 3);
            server.UserName = "sa";
            var database = server.Databases.Last();
            database.TablesRoot.Items[2].IsChecked = true;
            database.TablesRoot.IncludeTriggers.IsChecked = false;
            // These items are added after InitIncludes, so they only take part in the checks and
            // events that the opened tree joins again.
            database.ProgrammabilityRoot.StoredProceduresRoot.Items = new List<BaseTreeViewItem> { new StoredProcedureItem(1, "dbo", "p", "", "") };
            ((TableItem)database.TablesRoot.Items[0]).Columns = new List<ColumnItem> { new ColumnItem(1, "id", "int", "", 4, 4, false, "", "") };
            database.ViewsRoot.Items = new List<BaseTreeViewItem> { new ViewItem(2, "dbo", "v", "", "") { Columns = new List<ColumnItem> { new ColumnItem(1, "id", "int", "", 4, 4, false, "", "") } } };

            var opened = SaveAndOpen(server);

            Assert.Equal("sa", opened.UserName);
            Assert.Equal(new[] { "db0", "db1" }, opened.Databases.Select(x => x.Name));
            var tables = opened.Databases.Last().TablesRoot;
            Assert.Equal(new[] { false, false, true }, tables.Items.Select(x => x.IsChecked));
            Assert.Equal("table 2", tables.Items[2].Description.Value);
            Assert.False(tables.IncludeTriggers.IsChecked);
            // db1 comes back checked because its table t2 was saved as checked.
            Assert.True(opened.Databases.Last().IsChecked);

            // the opened tree is joined again: checks travel up and down, descriptions are heard
            tables.Items[0].IsChecked = true;
            tables.Items[2].IsChecked = false;
            // Unchecking the database clears t0, which was checked just before, along with the
            // others.
            opened.Databases.Last().IsChecked = false;
            Assert.All(tables.Items, x => Assert.False(x.IsChecked));
            var programmability = opened.Databases.Last().ProgrammabilityRoot;
            // Checking the procedure turns on the programmability root above its stored procedures
            // root.
            programmability.StoredProceduresRoot.Items[0].IsChecked = true;
            Assert.True(programmability.IsChecked);
            bool updated = false;
            tables.Items[1].DescriptionUpdated += (sender, e) => updated = true;
            // Running the command raises DescriptionUpdated on the item that owns the description.
            tables.Items[1].Description.UpdateDescriptionCommand.Execute(null);
            Assert.True(updated);
            // so are the descriptions of the columns read into an opened table and view
            var columns = new List<object>();
            var table = (TableItem)tables.Items[0];
            var view = (ViewItem)opened.Databases.Last().ViewsRoot.Items[0];
            table.ColumnDescriptionUpdated += (sender, column) => columns.Add(column);
            view.ColumnDescriptionUpdated += (sender, column) => columns.Add(column);
            table.Columns[0].Description.UpdateDescriptionCommand.Execute(null);
            view.Columns[0].Description.UpdateDescriptionCommand.Execute(null);
            // The column events come in the order the commands ran, and each passes the column
            // itself.
            Assert.Equal(new object[] { table.Columns[0], view.Columns[0] }, columns);
        }

        /// <summary>
        /// The server's tree as a project file written and read again gives it
        /// </summary>
        internal static ServerRootItem SaveAndOpen(ServerRootItem server)
        {
            // Open reads the file inside the using, before the temp folder is deleted.
            using (var dir = new TestDirectory())
            {
                string path = Path.Combine(dir.Path, "project.xml");
                var project = new ProjectFile();
                project.Items.Add(new ProjectItem(server));
                project.Save(path);
                // The project holds a single item, so Single returns the server that was saved.
                return ProjectFile.Open(path).Items.Single().Server;
            }
        }
    }
}
