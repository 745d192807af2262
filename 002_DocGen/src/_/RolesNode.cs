namespace 儼
{
    using 儿;
    using 儽;
    using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
    using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
    using System.IO;
    using System.Linq;

    internal partial class RolesNode : 兎
    {
        private readonly RolesRootItem rolesItem;
        private readonly string securityRootName;

        public RolesNode(RolesRootItem _roleItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _securityRootName)
        {
            this.rolesItem = _roleItem;
            this.免 = _outputFolder;
            this.dd = _databaseName;
            this.兏 = _serverName;
            this.児 = _databasesRootName;
            this.securityRootName = _securityRootName;
        }

        private string generateForRole(RoleItem role)
        {
            var roleFolder = Path.Combine(this.免, 儿.兡.DecryptStringUTF8("u4+GOesB"), this.dd, 儿.兡.DecryptStringUTF8("HVH66hlS"));

            if (!Directory.Exists(roleFolder))
            {
                Directory.CreateDirectory(roleFolder);
            }

            var itemIndex = 儽.兞.NodeIndex;
            var nodeText = role.Name;
            var nodeType = 儿.兡.DecryptStringUTF8("R6loLFdVAzKK");
            var link = string.Concat(new string[]
                {
                    儿.兡.DecryptStringUTF8("2k1bRnrqmg=="),
                    this.dd,
                    儿.兡.DecryptStringUTF8("QCz+lUFsq+8="),
                    role.Name,
                    儿.兡.DecryptStringUTF8("TU3rmMhe")
                });

            var content = 儽.兞.GetTreeRowItem(itemIndex, nodeText, nodeType, link, false);

            var pagePath = Path.Combine(new string[]
                {
                    this.免,
                    儿.兡.DecryptStringUTF8("LlVPIq5e"),
                    this.dd,
                    儿.兡.DecryptStringUTF8("aWne7lU+"),
                    role.Name + 儿.兡.DecryptStringUTF8("X63NMt5I")
                });
            var rightSide = this.getRoleRightSide(role);

            File.WriteAllText(pagePath, rightSide);

            return content;
        }

        private string getRoleRightSide(RoleItem role)
        {
            var crumbs = 儽.兞.GetBreadCrumbs(new 党[]
                {
                    new 党(儿.兡.DecryptStringUTF8("U5+PWckaL8Q="), 儿.兡.DecryptStringUTF8("")),
                    new 党(this.兏, 儿.兡.DecryptStringUTF8("8Mvcao4Wun/jYEym0EJTKvKs")),
                    new 党(this.児, 儿.兡.DecryptStringUTF8("")),
                    new 党(this.dd, 儿.兡.DecryptStringUTF8("")),
                    new 党(this.securityRootName, 儿.兡.DecryptStringUTF8("")),
                    new 党(this.rolesItem.Name, 儿.兡.DecryptStringUTF8("")),
                    new 党(role.Name)
                });

            var content = 儽.兞.GetHead(role.Name, 儿.兡.DecryptStringUTF8(""), crumbs);

            if (role.IsIncludeProperties)
            {
                var nameValues = 儽.兞.GetNameValueList(role.Properties, role.ColumnHeaderName, role.ColumnHeaderValue);
                content += 儽.兞.GetBlock(role.ExpanderPropertiesName, nameValues, true, 10);
            }

            if (role.IsIncludeSQLScript && !string.IsNullOrEmpty(role.SQLScript))
            {
                content += 儽.兞.GetSQLScriptBlock(role.ExpanderSQLScript, role.SQLScript);
            }

            content += 儽.兞.GetFooter();

            return content;
        }
    }
}
