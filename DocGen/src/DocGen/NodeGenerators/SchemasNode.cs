/*
 * Produces the tree row and the HTML page for each checked schema of one database. GenerateRoot
 * calls generateForSchema once per checked schema and advances the shared NodeIndex after each
 * call. generateForSchema builds the row and link, writes the page from getSchemaRightSide and
 * returns only the row text. The page is breadcrumbs, optional properties and script blocks, and
 * the footer.
 */
using System;
using System.IO;
using DocGen.DataObjects;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;

namespace DocGen.NodeGenerators
{
    partial class SchemasNode : NodeGenerator
    {
        /// <summary>
        /// The schemas root that GenerateRoot enumerates; its Name is also the breadcrumb above
        /// each schema.
        /// </summary>
        private SchemasRootItem schemasRootItem;

        /// <summary>
        /// Label of the breadcrumb between the database and the schemas root.
        /// </summary>
        private string securityRootName;

        /// <summary>
        /// The values are stored without any check; null folder or database names surface later in
        /// Path.Combine.
        /// </summary>
        public SchemasNode(SchemasRootItem _schemaItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _securityRootName)
        {
            this.schemasRootItem = _schemaItem;
            this.OutputFolder = _outputFolder;
            this.DatabaseName = _databaseName;
            this.ServerName = _serverName;
            this.DatabasesRootName = _databasesRootName;
            this.securityRootName = _securityRootName;
        }

        private string generateForSchema(SchemaItem schema)
        {
            // Combines the output folder, the database name and strings from StringDecryptor;
            // CreateDirectory also creates any missing parent folders.
            string folder = System.IO.Path.Combine(this.OutputFolder, 
                StringProtection.StringDecryptor.DecryptStringUTF8("JWPAJyHn"), this.DatabaseName, 
                StringProtection.StringDecryptor.DecryptStringUTF8(""));
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }
            // A leaf row (false) at the current NodeIndex, which GenerateRoot advances after this
            // method returns; its link is the database and schema names joined by strings from
            // StringDecryptor.
            string content = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, schema.Name, StringProtection.StringDecryptor.DecryptStringUTF8(""), StringProtection.StringDecryptor.DecryptStringUTF8("") + 
                this.DatabaseName + StringProtection.StringDecryptor.DecryptStringUTF8("tEwz3VKH7vgaEg==") + 
                schema.Name + StringProtection.StringDecryptor.DecryptStringUTF8("TEtSY0dt"), false);
            // The file name comes from schema.Name, so two checked schemas with the same Name in
            // one database share this path.
            string pagePath = System.IO.Path.Combine(new string[]
            {
                this.OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8(""), 
                this.DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8(""), 
                schema.Name + StringProtection.StringDecryptor.DecryptStringUTF8("7c3LeGi+")
            });
            string schemaRightSide = this.getSchemaRightSide(schema);
            // WriteAllText replaces any existing page at that path.
            System.IO.File.WriteAllText(pagePath, schemaRightSide);
            return content;
        }

        /// <summary>
        /// Builds the page in one string, head first, then the optional blocks, then the footer.
        /// </summary>
        private string getSchemaRightSide(SchemaItem schema)
        {
            // Breadcrumbs section
            string breadCrumbs = HtmlTree.TreeItemBuilder.GetBreadCrumbs(new[]
            {
                new BreadCrumbItem(StringProtection.StringDecryptor.DecryptStringUTF8("dWM9H8PkOcY="), StringProtection.StringDecryptor.DecryptStringUTF8("")),
                new BreadCrumbItem(this.ServerName, StringProtection.StringDecryptor.DecryptStringUTF8("6Kuk0gaeEhcrWPQeGCoLwgrU")),
                new BreadCrumbItem(this.DatabasesRootName, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                new BreadCrumbItem(this.DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("2EtUgtXMZrYckL9ycvw=")),
                new BreadCrumbItem(this.securityRootName, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                new BreadCrumbItem(this.schemasRootItem.Name, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                new BreadCrumbItem(schema.Name)
            });

            // The head takes the schema name, a string from StringDecryptor and the breadcrumb
            // HTML built above.
            string head = HtmlTree.TreeItemBuilder.GetHead(schema.Name, StringProtection.StringDecryptor.DecryptStringUTF8(""), breadCrumbs);

            // Add properties if defined
            if (schema.IsIncludeProperties)
            {
                // The properties list uses the schema's own column headers and expander title.
                head += HtmlTree.TreeItemBuilder.GetBlock(
                    schema.ExpanderPropertiesName,
                    HtmlTree.TreeItemBuilder.GetNameValueList(
                        schema.Properties,
                        schema.ColumnHeaderName,
                        schema.ColumnHeaderValue),
                    true,
                    10);
            }

            // Add SQL script if defined and not empty
            if (schema.IsIncludeSQLScript && !string.IsNullOrEmpty(schema.SQLScript))
            {
                // This uses the two-argument GetBlock rather than GetSQLScriptBlock. The script is
                // wrapped between two strings, and String.Replace first swaps every occurrence of
                // one string in it for another, returning a new string.
                head += HtmlTree.TreeItemBuilder.GetBlock(
                    schema.ExpanderSQLScript,
                    StringProtection.StringDecryptor.DecryptStringUTF8("krmo5PQ8ZjYFTXIjtRmtHD+m/Z8OMN7saZ/oNQ==") +
                    schema.SQLScript.Replace(StringProtection.StringDecryptor.DecryptStringUTF8("WG8="), StringProtection.StringDecryptor.DecryptStringUTF8("ST+ZXK6W")) +
                    StringProtection.StringDecryptor.DecryptStringUTF8(""));
            }

            // Footer
            head += HtmlTree.TreeItemBuilder.GetFooter();

            // The finished page text, which generateForSchema writes to disk.
            return head;
        }

        private static bool isItemChecked(BaseTreeViewItem x) => x.IsChecked;
    }
}
