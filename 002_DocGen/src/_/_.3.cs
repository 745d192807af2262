using System;
using System.IO;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;

namespace 儼
{
    partial class 兕 : 兎
    {
        private SchemasRootItem schemasRootItem;

        private string securityRootName;

        public 兕(SchemasRootItem _schemaItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _securityRootName)
        {
            this.schemasRootItem = _schemaItem;
            this.免 = _outputFolder;
            this.dd = _databaseName;
            this.兏 = _serverName;
            this.児 = _databasesRootName;
            this.securityRootName = _securityRootName;
        }

        private string generateForSchema(SchemaItem schema)
        {
            string text = System.IO.Path.Combine(this.免, 
                儿.兡.DecryptStringUTF8("JWPAJyHn"), this.dd, 
                儿.兡.DecryptStringUTF8(""));
            bool flag = !System.IO.Directory.Exists(text);
            if (flag)
            {
                System.IO.Directory.CreateDirectory(text);
            }
            string text2 = 儽.兞.GetTreeRowItem(儽.兞.NodeIndex, schema.Name, 儿.兡.DecryptStringUTF8(""), 儿.兡.DecryptStringUTF8("") + 
                this.dd + 儿.兡.DecryptStringUTF8("tEwz3VKH7vgaEg==") + 
                schema.Name + 儿.兡.DecryptStringUTF8("TEtSY0dt"), false);
            string text3 = System.IO.Path.Combine(new string[]
            {
                this.免, 儿.兡.DecryptStringUTF8(""), 
                this.dd, 儿.兡.DecryptStringUTF8(""), 
                schema.Name + 儿.兡.DecryptStringUTF8("7c3LeGi+")
            });
            string schemaRightSide = this.getSchemaRightSide(schema);
            System.IO.File.WriteAllText(text3, schemaRightSide);
            return text2;
        }

        private string getSchemaRightSide(SchemaItem schema)
        {
            // Breadcrumbs section
            string breadCrumbs = 儽.兞.GetBreadCrumbs(new[]
            {
                new 党(儿.兡.DecryptStringUTF8("dWM9H8PkOcY="), 儿.兡.DecryptStringUTF8("")),
                new 党(this.兏, 儿.兡.DecryptStringUTF8("6Kuk0gaeEhcrWPQeGCoLwgrU")),
                new 党(this.児, 儿.兡.DecryptStringUTF8("")),
                new 党(this.dd, 儿.兡.DecryptStringUTF8("2EtUgtXMZrYckL9ycvw=")),
                new 党(this.securityRootName, 儿.兡.DecryptStringUTF8("")),
                new 党(this.schemasRootItem.Name, 儿.兡.DecryptStringUTF8("")),
                new 党(schema.Name)
            });

            string head = 儽.兞.GetHead(schema.Name, 儿.兡.DecryptStringUTF8(""), breadCrumbs);

            // Add properties if defined
            if (schema.IsIncludeProperties)
            {
                head += 儽.兞.GetBlock(
                    schema.ExpanderPropertiesName,
                    儽.兞.GetNameValueList(
                        schema.Properties,
                        schema.ColumnHeaderName,
                        schema.ColumnHeaderValue),
                    true,
                    10);
            }

            // Add SQL script if defined and not empty
            if (schema.IsIncludeSQLScript && !string.IsNullOrEmpty(schema.SQLScript))
            {
                head += 儽.兞.GetBlock(
                    schema.ExpanderSQLScript,
                    儿.兡.DecryptStringUTF8("krmo5PQ8ZjYFTXIjtRmtHD+m/Z8OMN7saZ/oNQ==") +
                    schema.SQLScript.Replace(儿.兡.DecryptStringUTF8("WG8="), 儿.兡.DecryptStringUTF8("ST+ZXK6W")) +
                    儿.兡.DecryptStringUTF8(""));
            }

            // Footer
            head += 儽.兞.GetFooter();

            return head;
        }

        private static bool isItemChecked(BaseTreeViewItem x) => x.IsChecked;
    }
}
