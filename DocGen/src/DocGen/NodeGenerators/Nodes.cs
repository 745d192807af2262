/*
 * Builds the whole server tree from the per-object generators. For each checked database,
 * DatabasesNode writes an expandable row and then nests, in order, table rows, view rows, a
 * programmability container (procedures, functions, defaults) and a security container (users,
 * roles, schemas). After the nested rows it writes the database page. The GenerateNode overrides
 * here hand each root and its per-item method to GenerateRoot. Every generator receives the output
 * folder, the database name, the server name and the root labels, which it uses for paths, links
 * and breadcrumbs.
 */
namespace DocGen.NodeGenerators
{
    using DocGen.DataObjects;
    using DocGen.NodeGenerators;
    using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
    using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
    using System.IO;
    using System.Linq;

    internal partial class FunctionsNode
    {
        /// <summary>
        /// Only checked functions become rows; with none, an empty string comes back, and the
        /// programmability container can then drop out.
        /// </summary>
        internal override string GenerateNode() => GenerateRoot<FunctionItem>(this.functionsRootItem, this.generateForFunction);
    }

    internal partial class SchemasNode
    {
        /// <summary>
        /// Schemas follow the same pattern, with generateForSchema writing each schema's page.
        /// </summary>
        internal override string GenerateNode() => GenerateRoot<SchemaItem>(this.schemasRootItem, this.generateForSchema);
    }

    internal partial class UsersNode
    {
        /// <summary>
        /// Users are handled by generateForUser through the same GenerateRoot loop.
        /// </summary>
        internal override string GenerateNode() => GenerateRoot<UserItem>(this.usersRootItem, this.generateForUser);
    }

    internal partial class RolesNode
    {
        /// <summary>
        /// Roles use the rolesItem root and generateForRole.
        /// </summary>
        internal override string GenerateNode() => GenerateRoot<RoleItem>(this.rolesItem, this.generateForRole);
    }

    internal partial class ServerNode
    {
        /// <summary>
        /// The server's page: its properties, settings and advanced settings
        /// </summary>
        private string getServerRightSide()
        {
            // The server page has a single unlinked crumb, and its blocks use literal titles and
            // column headers.
            var content = HtmlTree.TreeItemBuilder.GetHead(this.serverItem.Name, string.Empty, HtmlTree.TreeItemBuilder.GetBreadCrumbs(new BreadCrumbItem[] { new BreadCrumbItem(this.serverItem.Name) }));
            // Properties, settings and advanced settings are each optional and always appear in
            // this order.
            if (this.serverItem.IsIncludeProperties)
                content += HtmlTree.TreeItemBuilder.GetBlock("Properties", HtmlTree.TreeItemBuilder.GetNameValueList(this.serverItem.Properties, "Name", "Value"), true, 10);
            if (this.serverItem.IsIncludeSettings)
                content += HtmlTree.TreeItemBuilder.GetBlock("Settings", HtmlTree.TreeItemBuilder.GetNameValueList(this.serverItem.Settings, "Name", "Value"), true, 10);
            if (this.serverItem.IsIncludeAdvancedSettings)
                content += HtmlTree.TreeItemBuilder.GetBlock("Advanced settings", HtmlTree.TreeItemBuilder.GetNameValueList(this.serverItem.AdvancedSettings, "Name", "Value"), true, 10);
            return content + HtmlTree.TreeItemBuilder.GetFooter();
        }
    }

    /// <summary>
    /// The databases of the server: each checked database's row, its page, and the nodes of its objects
    /// </summary>
    internal class DatabasesNode : NodeGenerator
    {
        /// <summary>
        /// Serves both as the label of the container row and as DatabasesRootName, which every
        /// nested generator puts in its breadcrumbs.
        /// </summary>
        internal const string RootName = "Databases";
        private readonly ServerRootItem serverItem;

        public DatabasesNode(ServerRootItem _serverItem, string _outputFolder)
        {
            this.serverItem = _serverItem;
            this.OutputFolder = _outputFolder;
            // ServerName comes from the server item, so the nested generators all show the same
            // server crumb.
            this.ServerName = _serverItem.Name;
            this.DatabasesRootName = RootName;
        }

        internal override string GenerateNode()
        {
            // ToArray runs generateForDatabase for every checked database before GenerateContainer
            // is called, so the database rows get lower indices than the Databases row that
            // encloses them.
            return GenerateContainer(RootName, this.serverItem.CheckedDatabases.Select(generateForDatabase).ToArray());
        }

        private string generateForDatabase(DatabaseRootItem database)
        {
            string name = database.Name;
            string folder = this.OutputFolder;
            var programmability = database.ProgrammabilityRoot;
            var security = database.SecurityRoot;

            // An expandable row whose link is the database name plus .html, the same name the page
            // is written under below.
            string content = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, name, string.Empty, name + ".html", true) + HtmlTree.TreeItemBuilder.PointsSectionStart();
            HtmlTree.TreeItemBuilder.NodeIndex++;
            // Tables and views are built straight in this database's section; programmability and
            // security are wrapped in containers.
            content += new TableDocGenerator(database.TablesRoot, folder, name, this.ServerName, this.DatabasesRootName).GenerateNode();
            content += new ViewsNodeGenerator(database.ViewsRoot, folder, name, this.ServerName, this.DatabasesRootName).GenerateNode();
            // C# evaluates arguments left to right, so procedures, functions and defaults are
            // generated, and numbered, in that order; the container is left out if all three are
            // empty.
            content += GenerateContainer(programmability.Name,
                new StoredProcedureDocGenerator(programmability.StoredProceduresRoot, folder, name, this.ServerName, this.DatabasesRootName, programmability.Name).GenerateNode(),
                new FunctionsNode(programmability.FunctionsRoot, folder, name, this.ServerName, this.DatabasesRootName, programmability.Name).GenerateNode(),
                new DefaultDocGenerator(programmability.DefaultsRoot, folder, name, this.ServerName, this.DatabasesRootName, programmability.Name).GenerateNode());
            // Security follows the same rule, with users, roles and schemas in that order.
            content += GenerateContainer(security.Name,
                new UsersNode(security.UsersRoot, folder, name, this.ServerName, this.DatabasesRootName, security.Name).GenerateNode(),
                new RolesNode(security.RolesRoot, folder, name, this.ServerName, this.DatabasesRootName, security.Name).GenerateNode(),
                new SchemasNode(security.SchemasRoot, folder, name, this.ServerName, this.DatabasesRootName, security.Name).GenerateNode());
            // Written at the root of the output folder, after all child pages; an existing file
            // with that name is replaced.
            File.WriteAllText(Path.Combine(folder, name + ".html"), getDatabaseRightSide(database));
            return content + HtmlTree.TreeItemBuilder.PointsSectionFinish();
        }

        /// <summary>
        /// The database's page: description, properties, options and file groups
        /// </summary>
        private string getDatabaseRightSide(DatabaseRootItem database)
        {
            // Three unlinked crumbs: server, databases root and database.
            var content = HtmlTree.TreeItemBuilder.GetHead(database.Name, string.Empty, HtmlTree.TreeItemBuilder.GetBreadCrumbs(new BreadCrumbItem[] { new BreadCrumbItem(this.ServerName), new BreadCrumbItem(this.DatabasesRootName), new BreadCrumbItem(database.Name) }));
            // The description block needs both the flag and a non-empty Value.
            if (database.IsIncludeDescription && !string.IsNullOrEmpty(database.Description.Value))
                content += HtmlTree.TreeItemBuilder.GetDescriptionBlock(database.Description);
            if (database.IsIncludeProperties)
                content += HtmlTree.TreeItemBuilder.GetBlock("Properties", HtmlTree.TreeItemBuilder.GetNameValueList(database.Properties, "Name", "Value"), true, 10);
            if (database.IsIncludeOptions)
                content += HtmlTree.TreeItemBuilder.GetBlock("Options", HtmlTree.TreeItemBuilder.GetNameValueList(database.Options, "Name", "Value"), true, 10);
            // The file group table appears only when it is enabled and the database has at least
            // one group.
            if (database.IsIncludeFileGroups && database.FileGroups.Count > 0)
            {
                string rows = HtmlTree.TreeItemBuilder.GetTableRow(true, new[] { "Name", "Files", "Size (MB)", "Read only", "Default" });
                foreach (var group in database.FileGroups)
                    rows += HtmlTree.TreeItemBuilder.GetTableRow(new[] { group.Name, group.FilesCount.ToString(), group.GroupSize.ToString("F2"), group.IsReadOnly.ToString(), group.IsDefault.ToString() });
                content += HtmlTree.TreeItemBuilder.GetBlock("File groups", rows, true, 10);
            }
            return content + HtmlTree.TreeItemBuilder.GetFooter();
        }
    }
}
