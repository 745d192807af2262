namespace 儼
{
    using DocGen.DataObjects;
    using DocGen.NodeGenerators;
    using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
    using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
    using System.IO;
    using System.Linq;

    internal partial class 兔
    {
        internal override string GenerateNode() => GenerateRoot<FunctionItem>(this.functionsRootItem, this.generateForFunction);
    }

    internal partial class 兕
    {
        internal override string GenerateNode() => GenerateRoot<SchemaItem>(this.schemasRootItem, this.generateForSchema);
    }

    internal partial class 兖
    {
        internal override string GenerateNode() => GenerateRoot<UserItem>(this.usersRootItem, this.generateForUser);
    }

    internal partial class RolesNode
    {
        internal override string GenerateNode() => GenerateRoot<RoleItem>(this.rolesItem, this.generateForRole);
    }

    internal partial class ServerNode
    {
        /// <summary>
        /// The server's page: its properties, settings and advanced settings
        /// </summary>
        private string getServerRightSide()
        {
            var content = 儽.兞.GetHead(this.serverItem.Name, string.Empty, 儽.兞.GetBreadCrumbs(new 党[] { new 党(this.serverItem.Name) }));
            if (this.serverItem.IsIncludeProperties)
                content += 儽.兞.GetBlock("Properties", 儽.兞.GetNameValueList(this.serverItem.Properties, "Name", "Value"), true, 10);
            if (this.serverItem.IsIncludeSettings)
                content += 儽.兞.GetBlock("Settings", 儽.兞.GetNameValueList(this.serverItem.Settings, "Name", "Value"), true, 10);
            if (this.serverItem.IsIncludeAdvancedSettings)
                content += 儽.兞.GetBlock("Advanced settings", 儽.兞.GetNameValueList(this.serverItem.AdvancedSettings, "Name", "Value"), true, 10);
            return content + 儽.兞.GetFooter();
        }
    }

    /// <summary>
    /// The databases of the server: each checked database's row, its page, and the nodes of its objects
    /// </summary>
    internal class 兙 : 兎
    {
        internal const string DatabasesRootName = "Databases";
        private readonly ServerRootItem serverItem;

        public 兙(ServerRootItem _serverItem, string _outputFolder)
        {
            this.serverItem = _serverItem;
            this.免 = _outputFolder;
            this.兏 = _serverItem.Name;
            this.児 = DatabasesRootName;
        }

        internal override string GenerateNode()
        {
            return GenerateContainer(DatabasesRootName, this.serverItem.CheckedDatabases.Select(generateForDatabase).ToArray());
        }

        private string generateForDatabase(DatabaseRootItem database)
        {
            string name = database.Name;
            string folder = this.免;
            var programmability = database.ProgrammabilityRoot;
            var security = database.SecurityRoot;

            string content = 儽.兞.GetTreeRowItem(儽.兞.NodeIndex, name, string.Empty, name + ".html", true) + 儽.兞.PointsSectionStart();
            儽.兞.NodeIndex++;
            content += new TableDocGenerator(database.TablesRoot, folder, name, this.兏, this.児).GenerateNode();
            content += new ViewsNodeGenerator(database.ViewsRoot, folder, name, this.兏, this.児).GenerateNode();
            content += GenerateContainer(programmability.Name,
                new StoredProcedureDocGenerator(programmability.StoredProceduresRoot, folder, name, this.兏, this.児, programmability.Name).GenerateNode(),
                new 兔(programmability.FunctionsRoot, folder, name, this.兏, this.児, programmability.Name).GenerateNode(),
                new DefaultDocGenerator(programmability.DefaultsRoot, folder, name, this.兏, this.児, programmability.Name).GenerateNode());
            content += GenerateContainer(security.Name,
                new 兖(security.UsersRoot, folder, name, this.兏, this.児, security.Name).GenerateNode(),
                new RolesNode(security.RolesRoot, folder, name, this.兏, this.児, security.Name).GenerateNode(),
                new 兕(security.SchemasRoot, folder, name, this.兏, this.児, security.Name).GenerateNode());
            File.WriteAllText(Path.Combine(folder, name + ".html"), getDatabaseRightSide(database));
            return content + 儽.兞.PointsSectionFinish();
        }

        /// <summary>
        /// The database's page: description, properties, options and file groups
        /// </summary>
        private string getDatabaseRightSide(DatabaseRootItem database)
        {
            var content = 儽.兞.GetHead(database.Name, string.Empty, 儽.兞.GetBreadCrumbs(new 党[] { new 党(this.兏), new 党(this.児), new 党(database.Name) }));
            if (database.IsIncludeDescription && !string.IsNullOrEmpty(database.Description.Value))
                content += 儽.兞.GetDescriptionBlock(database.Description);
            if (database.IsIncludeProperties)
                content += 儽.兞.GetBlock("Properties", 儽.兞.GetNameValueList(database.Properties, "Name", "Value"), true, 10);
            if (database.IsIncludeOptions)
                content += 儽.兞.GetBlock("Options", 儽.兞.GetNameValueList(database.Options, "Name", "Value"), true, 10);
            if (database.IsIncludeFileGroups && database.FileGroups.Count > 0)
            {
                string rows = 儽.兞.GetTableRow(true, new[] { "Name", "Files", "Size (MB)", "Read only", "Default" });
                foreach (var group in database.FileGroups)
                    rows += 儽.兞.GetTableRow(new[] { group.Name, group.FilesCount.ToString(), group.GroupSize.ToString("F2"), group.IsReadOnly.ToString(), group.IsDefault.ToString() });
                content += 儽.兞.GetBlock("File groups", rows, true, 10);
            }
            return content + 儽.兞.GetFooter();
        }
    }
}
