/*
 * Produces the tree row and the HTML page for each checked role of one database. GenerateRoot
 * calls generateForRole once per checked role and advances the shared NodeIndex after each call.
 * generateForRole builds the row and its link, writes the page and returns only the row text.
 * getRoleRightSide assembles that page from breadcrumbs, an optional properties block, an optional
 * script block and the footer.
 */
namespace DocGen.NodeGenerators
{
    using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
    using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
    using System.IO;
    using DocGen.DataObjects;
    using System.Linq;

    internal partial class RolesNode : NodeGenerator
    {
        /// <summary>
        /// The roles root that GenerateRoot enumerates; its Name is also the breadcrumb just above
        /// each role.
        /// </summary>
        private readonly RolesRootItem rolesItem;
        /// <summary>
        /// Label of the breadcrumb between the database and the roles root.
        /// </summary>
        private readonly string securityRootName;

        /// <summary>
        /// The values are stored without any check; a null folder or database name fails later,
        /// inside Path.Combine.
        /// </summary>
        public RolesNode(RolesRootItem _roleItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _securityRootName)
        {
            this.rolesItem = _roleItem;
            this.OutputFolder = _outputFolder;
            this.DatabaseName = _databaseName;
            this.ServerName = _serverName;
            this.DatabasesRootName = _databasesRootName;
            this.securityRootName = _securityRootName;
        }

        private string generateForRole(RoleItem role)
        {
            // Combines the output folder, the database name and two strings from StringDecryptor;
            // CreateDirectory also creates any missing parent folders.
            var roleFolder = Path.Combine(this.OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("u4+GOesB"), this.DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("HVH66hlS"));

            if (!Directory.Exists(roleFolder))
            {
                Directory.CreateDirectory(roleFolder);
            }

            // Read but not advanced, because GenerateRoot increments NodeIndex after this method
            // returns.
            var itemIndex = HtmlTree.TreeItemBuilder.NodeIndex;
            var nodeText = role.Name;
            var nodeType = StringProtection.StringDecryptor.DecryptStringUTF8("R6loLFdVAzKK");
            // The link is five pieces joined in order, with the database name and the role name
            // placed between strings from StringDecryptor.
            var link = string.Concat(new string[]
                {
                    StringProtection.StringDecryptor.DecryptStringUTF8("2k1bRnrqmg=="),
                    this.DatabaseName,
                    StringProtection.StringDecryptor.DecryptStringUTF8("QCz+lUFsq+8="),
                    role.Name,
                    StringProtection.StringDecryptor.DecryptStringUTF8("TU3rmMhe")
                });

            // A leaf row (false) that shows the role's Name.
            var content = HtmlTree.TreeItemBuilder.GetTreeRowItem(itemIndex, nodeText, nodeType, link, false);

            // The file name comes from role.Name, so two checked roles with the same Name in one
            // database share this path and the later one wins.
            var pagePath = Path.Combine(new string[]
                {
                    this.OutputFolder,
                    StringProtection.StringDecryptor.DecryptStringUTF8("LlVPIq5e"),
                    this.DatabaseName,
                    StringProtection.StringDecryptor.DecryptStringUTF8("aWne7lU+"),
                    role.Name + StringProtection.StringDecryptor.DecryptStringUTF8("X63NMt5I")
                });
            var rightSide = this.getRoleRightSide(role);

            // WriteAllText replaces any existing page at that path.
            File.WriteAllText(pagePath, rightSide);

            return content;
        }

        private string getRoleRightSide(RoleItem role)
        {
            // Seven crumbs lead down to the role; only the last one, the role itself, is built
            // without a link argument.
            var crumbs = HtmlTree.TreeItemBuilder.GetBreadCrumbs(new BreadCrumbItem[]
                {
                    new BreadCrumbItem(StringProtection.StringDecryptor.DecryptStringUTF8("U5+PWckaL8Q="), StringProtection.StringDecryptor.DecryptStringUTF8("")),
                    new BreadCrumbItem(this.ServerName, StringProtection.StringDecryptor.DecryptStringUTF8("8Mvcao4Wun/jYEym0EJTKvKs")),
                    new BreadCrumbItem(this.DatabasesRootName, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                    new BreadCrumbItem(this.DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                    new BreadCrumbItem(this.securityRootName, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                    new BreadCrumbItem(this.rolesItem.Name, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                    new BreadCrumbItem(role.Name)
                });

            var content = HtmlTree.TreeItemBuilder.GetHead(role.Name, StringProtection.StringDecryptor.DecryptStringUTF8(""), crumbs);

            // The properties block uses the role's own column headers and expander title.
            if (role.IsIncludeProperties)
            {
                var nameValues = HtmlTree.TreeItemBuilder.GetNameValueList(role.Properties, role.ColumnHeaderName, role.ColumnHeaderValue);
                content += HtmlTree.TreeItemBuilder.GetBlock(role.ExpanderPropertiesName, nameValues, true, 10);
            }

            // Unlike the properties block, the script block is also skipped when the script is
            // null or empty.
            if (role.IsIncludeSQLScript && !string.IsNullOrEmpty(role.SQLScript))
            {
                content += HtmlTree.TreeItemBuilder.GetSQLScriptBlock(role.ExpanderSQLScript, role.SQLScript);
            }

            content += HtmlTree.TreeItemBuilder.GetFooter();

            return content;
        }
    }
}
