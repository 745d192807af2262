/*
 * Produces the tree row and the HTML page for each checked function of one database. GenerateRoot
 * drives it: it calls generateForFunction once per checked function and advances the shared
 * NodeIndex after each call. generateForFunction reads that index for the row, writes the page
 * that getFunctionRightSide builds, and returns only the row text. The constructor's server,
 * database and root names are used in both the link and the breadcrumb trail.
 */
using System.IO;
using DocGen.DataObjects;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
namespace DocGen.NodeGenerators
{
    partial class FunctionsNode : NodeGenerator
    {
        /// <summary>
        /// The functions root handed to GenerateRoot; its Name is also the breadcrumb just above
        /// each function.
        /// </summary>
        private FunctionsRootItem functionsRootItem;

        /// <summary>
        /// Label of the breadcrumb that sits between the database and the functions root.
        /// </summary>
        private string programmabilityRootName;

        /// <summary>
        /// Nothing is validated here; a null output folder or database name only fails later, when
        /// Path.Combine throws ArgumentNullException.
        /// </summary>
        public FunctionsNode(FunctionsRootItem _functionItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _programmabilityRootName)
        {
            this.functionsRootItem = _functionItem;
            this.OutputFolder = _outputFolder;
            this.DatabaseName = _databaseName;
            this.ServerName = _serverName;
            this.DatabasesRootName = _databasesRootName;
            this.programmabilityRootName = _programmabilityRootName;
        }

        /// <summary>
        /// Reads NodeIndex without advancing it, because the caller increments the index after this
        /// returns.
        /// </summary>
        private string generateForFunction(FunctionItem func)
        {
            string folder = System.IO.Path.Combine(this.OutputFolder, 
                StringProtection.StringDecryptor.DecryptStringUTF8(""), this.DatabaseName, 
                StringProtection.StringDecryptor.DecryptStringUTF8(""));
            // CreateDirectory also creates any missing parent folders; the Exists check just skips
            // the call when the folder is already there.
            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }
            // A leaf row (false): it shows FullName, but its link is built from the plain Name
            // placed between strings around the database name.
            string content = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, func.FullName, StringProtection.StringDecryptor.DecryptStringUTF8("6IzXL//mIxpn457Yv/bl75ih"), 
                StringProtection.StringDecryptor.DecryptStringUTF8("") + 
                this.DatabaseName + 
                StringProtection.StringDecryptor.DecryptStringUTF8("") + 
                func.Name + 
                StringProtection.StringDecryptor.DecryptStringUTF8("uEuu59Nh"), false);
            // The file name comes from func.Name, so two checked functions with the same Name in
            // one database share a path, and the later page replaces the earlier one.
            string pagePath = System.IO.Path.Combine(new string[]
            {
                this.OutputFolder, 
                StringProtection.StringDecryptor.DecryptStringUTF8(""), 
                this.DatabaseName, 
                StringProtection.StringDecryptor.DecryptStringUTF8("XUWwSJ1lKCdaXw=="), 
                func.Name + 
                StringProtection.StringDecryptor.DecryptStringUTF8("")
            });
            string functionRightSide = this.getFunctionRightSide(func);
            // WriteAllText overwrites any existing file, so a rerun refreshes the pages in place.
            System.IO.File.WriteAllText(pagePath, functionRightSide);
            return content;
        }

        /// <summary>
        /// The page is the head with breadcrumbs, then the description, properties and script
        /// blocks in that fixed order, each one optional, then the footer.
        /// </summary>
        private string getFunctionRightSide(FunctionItem func)
        {
            // Seven crumbs run from a top crumb through the server, the databases root, the
            // database, programmability and the functions root; the last crumb, the function
            // itself, has no link argument.
            string breadCrumbs = HtmlTree.TreeItemBuilder.GetBreadCrumbs(new BreadCrumbItem[]
            {
                new BreadCrumbItem(StringProtection.StringDecryptor.DecryptStringUTF8("b1eLDd0+s2g="), StringProtection.StringDecryptor.DecryptStringUTF8("d82XT7f9GZ0n/4QPR1OVH8hxaXM=")), 
                new BreadCrumbItem(this.ServerName, StringProtection.StringDecryptor.DecryptStringUTF8("Css6GEhc5P3ZtuZgKsgZvHi2")), 
                new BreadCrumbItem(this.DatabasesRootName, StringProtection.StringDecryptor.DecryptStringUTF8("DsumZEwYKEpZsRIYv66WEhv5ut4Y")), 
                new BreadCrumbItem(this.DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("jssm5I/WCExmelnodOo=")), 
                new BreadCrumbItem(this.programmabilityRootName, StringProtection.StringDecryptor.DecryptStringUTF8("oiuiYIJokitMi3weotkCRAE1XhAMN6+9")), 
                new BreadCrumbItem(this.functionsRootItem.Name, StringProtection.StringDecryptor.DecryptStringUTF8("+qvqyOClnVLqqVIZKnSOiQ1n")), 
                new BreadCrumbItem(func.FullName)
            });
            string page = HtmlTree.TreeItemBuilder.GetHead(func.FullName, StringProtection.StringDecryptor.DecryptStringUTF8("ZqvObKTAIJygcK/xSxtnYSuq5bGeNpUOfVHgo5M="), breadCrumbs);
            // The three nested checks mean a description block appears only when it is enabled,
            // present and non-empty.
            if (func.IsIncludeDescription)
            {
                if (func.Description != null)
                {
                    if (!string.IsNullOrEmpty(func.Description.Value))
                    {
                        page += HtmlTree.TreeItemBuilder.GetDescriptionBlock(func.Description);
                    }
                }
            }
            if (func.IsIncludeProperties)
            {
                // The properties list uses the item's own column headers, and it goes into an
                // expandable block that takes the same true and 10 arguments as every other block.
                page += HtmlTree.TreeItemBuilder.GetBlock(func.ExpanderPropertiesName, HtmlTree.TreeItemBuilder.GetNameValueList(func.Properties, func.ColumnHeaderName, func.ColumnHeaderValue), true, 10);
            }
            if (func.IsIncludeSQLScript)
            {
                page += HtmlTree.TreeItemBuilder.GetSQLScriptBlock(func.ExpanderSQLScript, func.SQLScript);
            }
            return page + HtmlTree.TreeItemBuilder.GetFooter();
        }
        private static bool isItemChecked(BaseTreeViewItem x) => x.IsChecked;
    }
}
