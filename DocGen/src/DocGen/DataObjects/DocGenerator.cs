/*
 * Builds HTML documentation pages for database tables, stored procedures and defaults. Each
 * generator takes a root item plus the output folder, database, server and root names. Its
 * per-item method makes sure an output directory exists and builds a tree-row entry through
 * HtmlTree.TreeItemBuilder. It then writes the item's detail page to a file under the output
 * folder and returns the tree row for the caller to assemble. BreadCrumbItem and ImageLinkItem are
 * plain holders for the names, links and image sizes these pages use.
 */
using System.IO;
using DocGen.NodeGenerators;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;

namespace DocGen.DataObjects
{
    internal partial class TableDocGenerator : NodeGenerator
    {
        /// <summary>
        /// Root of the tables branch, kept from the constructor.
        /// </summary>
        private TablesRootItem tablesRootItem;

        /// <summary>
        /// All four name and folder values must be set here, because the path and tree-row code
        /// reads them later. Nothing here checks them for null.
        /// </summary>
        public TableDocGenerator(TablesRootItem _tableItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName)
        {
            tablesRootItem = _tableItem;
            OutputFolder = _outputFolder;
            DatabaseName = _databaseName;
            this.ServerName = _serverName;
            DatabasesRootName = _databasesRootName;
        }


        /// <summary>
        /// The side effect is writing the table's detail page to disk. The return value is only the
        /// tree-row markup, which the caller places in the navigation tree.
        /// </summary>
        private string generateForTable(TableItem table)
        {
            // The directory is built from the output folder, a fixed segment, the database name
            // and another fixed segment, each resolved through DecryptStringUTF8.
            string _tablesDir = Path.Combine(OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("f5cqRa8F"), DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("SpETF52FUA=="));
            // CreateDirectory also creates any missing parent folders. The Exists check just skips
            // the call when the folder is already there.
            if (!Directory.Exists(_tablesDir)) { Directory.CreateDirectory(_tablesDir); }

            // The row is keyed by the builder's current NodeIndex and labelled with the table's
            // full name. Its link target is pieced together from the database name and table name.
            string _head = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, table.FullName, StringProtection.StringDecryptor.DecryptStringUTF8(""), StringProtection.StringDecryptor.DecryptStringUTF8("") + DatabaseName
                + StringProtection.StringDecryptor.DecryptStringUTF8("hqySmZ+5kTxy") + table.Name + StringProtection.StringDecryptor.DecryptStringUTF8("Ba1TUKBG"), false);

            string path = Path.Combine(OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8(""), DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("AqGLr1U92A=="), table.Name + StringProtection.StringDecryptor.DecryptStringUTF8("uivwUblD"));
            // getTableRightSide supplies the full page body. File.WriteAllText then replaces any
            // existing file with the same name.
            string _right = getTableRightSide(table);
            File.WriteAllText(path, _right);

            return _head;
        }
    }
    internal partial class StoredProcedureDocGenerator : NodeGenerator
    {
        /// <summary>
        /// Root of the stored-procedures branch. Its Name becomes a breadcrumb entry on each
        /// procedure page.
        /// </summary>
        private StoredProceduresRootItem storedProceduresRootItem;
        /// <summary>
        /// Shown as the programmability breadcrumb between the database and the stored-procedures
        /// root.
        /// </summary>
        private string programmabilityRootName;

        public StoredProcedureDocGenerator(StoredProceduresRootItem _spItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _programmabilityRootName)
        {
            storedProceduresRootItem = _spItem;
            OutputFolder = _outputFolder;
            DatabaseName = _databaseName;
            this.ServerName = _serverName;
            DatabasesRootName = _databasesRootName;
            programmabilityRootName = _programmabilityRootName;
        }

        /// <summary>
        /// Follows the same steps as the table version: ensure the directory exists, build the tree
        /// row, write the page, and return the row.
        /// </summary>
        private string generateForStoredProcedure(StoredProcedureItem sp)
        {
            var path = Path.Combine(OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("e4/GeatB"), DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8(""));
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

            // The row's link target joins the database name and the procedure name. The markup is
            // returned so the caller can add it to the navigation tree.
            string _head = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, sp.FullName, StringProtection.StringDecryptor.DecryptStringUTF8("/pj2/N840A=="), StringProtection.StringDecryptor.DecryptStringUTF8("") + DatabaseName
                + StringProtection.StringDecryptor.DecryptStringUTF8("") + sp.Name + StringProtection.StringDecryptor.DecryptStringUTF8("MU3vFKw6"), false);

            string _path = Path.Combine(OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("JWPAJyHn"), DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("")
                , sp.Name + StringProtection.StringDecryptor.DecryptStringUTF8("uivwUblD"));

            // The page is fully built in memory first and then written in a single call.
            var _right = getStoredProcedureRightSide(sp);
            File.WriteAllText(_path, _right);

            return _head;
        }

        /// <summary>
        /// Builds the page in a fixed order: head with breadcrumbs, then the optional description,
        /// properties and SQL script blocks, and the footer last. The item's IsInclude flags decide
        /// which optional blocks appear.
        /// </summary>
        private string getStoredProcedureRightSide(StoredProcedureItem sp)
        {
            // Breadcrumbs run from a fixed top entry through server, databases root, database,
            // programmability and stored-procedures root, ending at the procedure. The final crumb
            // is created without a link.
            var _breadCrumb = HtmlTree.TreeItemBuilder.GetBreadCrumbs(new BreadCrumbItem[] { new BreadCrumbItem(StringProtection.StringDecryptor.DecryptStringUTF8("3XUc+WQfthmhJ385WDUOFA=="), StringProtection.StringDecryptor.DecryptStringUTF8("ny3PR7/VARUP1wyHH/v9d7BZscs=")), new BreadCrumbItem(ServerName, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                new BreadCrumbItem(DatabasesRootName, StringProtection.StringDecryptor.DecryptStringUTF8("")), new BreadCrumbItem(DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("fa1ZAf7ZAdH/KYLHa3k=")), new BreadCrumbItem(programmabilityRootName, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                new BreadCrumbItem(storedProceduresRootItem.Name,  StringProtection.StringDecryptor.DecryptStringUTF8("")), new BreadCrumbItem(sp.FullName) });

            // The head carries the procedure's full name as its title and has the breadcrumb
            // markup embedded in it.
            var _head = HtmlTree.TreeItemBuilder.GetHead(sp.FullName, StringProtection.StringDecryptor.DecryptStringUTF8(""), _breadCrumb);

            // Both checks are needed. The flag alone is not enough, because a null Description or
            // one with an empty Value adds no block. The null test also stops a
            // NullReferenceException when Value is read.
            if (sp.IsIncludeDescription) { if (sp.Description != null && !string.IsNullOrEmpty(sp.Description.Value)) { _head += HtmlTree.TreeItemBuilder.GetDescriptionBlock(sp.Description); } }

            if (sp.IsIncludeProperties)
            {
                // Properties are rendered as a name/value list under the item's own column
                // headers, then wrapped in a block titled ExpanderPropertiesName.
                _head += HtmlTree.TreeItemBuilder.GetBlock(sp.ExpanderPropertiesName, HtmlTree.TreeItemBuilder.GetNameValueList(sp.Properties
                    , sp.ColumnHeaderName, sp.ColumnHeaderValue), true, 10);
            }

            // The script block is titled ExpanderSQLScript and holds the procedure's SQLScript
            // text.
            if (sp.IsIncludeSQLScript) { _head += HtmlTree.TreeItemBuilder.GetSQLScriptBlock(sp.ExpanderSQLScript, sp.SQLScript); }

            // The footer is appended last so that it comes after every optional block.
            _head += HtmlTree.TreeItemBuilder.GetFooter();

            return _head;
        }
    }
    internal partial class DefaultDocGenerator : NodeGenerator
    {
        /// <summary>
        /// Root of the defaults branch. Its Name becomes the second-to-last breadcrumb on each
        /// default's page.
        /// </summary>
        private DefaultsRootItem defaultsRootItem;
        private string programmabilityRootName;

        public DefaultDocGenerator(DefaultsRootItem _defaultItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _programmabilityRootName)
        {
            defaultsRootItem = _defaultItem;
            OutputFolder = _outputFolder;
            DatabaseName = _databaseName;
            this.ServerName = _serverName;
            DatabasesRootName = _databasesRootName;
            programmabilityRootName = _programmabilityRootName;
        }

        /// <summary>
        /// Mirrors generateForStoredProcedure, but uses the default's name and its own directory
        /// segments.
        /// </summary>
        private string generateForDefault(DefaultItem def)
        {
            var path = Path.Combine(OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("rlXPoi7e"), DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("amGPsxaJvOBQ"));
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

            var _head = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, def.FullName, StringProtection.StringDecryptor.DecryptStringUTF8("GkH/46bZzDCrwiUB"), StringProtection.StringDecryptor.DecryptStringUTF8("g5+O4aOpiw==") + DatabaseName +
                StringProtection.StringDecryptor.DecryptStringUTF8("wyxnuK71zqV/tzg=") + def.Name + StringProtection.StringDecryptor.DecryptStringUTF8("4a2fJHyq"), false);


            // The page file name is the default's Name plus a fixed suffix, placed under the
            // database folder.
            var _path = Path.Combine(OutputFolder, StringProtection.StringDecryptor.DecryptStringUTF8("JmVHerbW"), DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("NnEDZ8r9SORE"), def.Name + StringProtection.StringDecryptor.DecryptStringUTF8("gqsIOaH7"));
            
            var _right = getDefaultRightSide(def);
            File.WriteAllText(_path, _right);

            return _head;
        }

        /// <summary>
        /// Same layout as the stored-procedure page: breadcrumbs, optional description, properties
        /// and script blocks, then the footer.
        /// </summary>
        private string getDefaultRightSide(DefaultItem def)
        {
            // The crumb chain ends at the defaults root and then the default itself. The final
            // crumb uses the single-argument constructor, so it has no link.
            var _breadCrumb = HtmlTree.TreeItemBuilder.GetBreadCrumbs(new BreadCrumbItem[] { new BreadCrumbItem(StringProtection.StringDecryptor.DecryptStringUTF8("t2czRSWGK5A="), StringProtection.StringDecryptor.DecryptStringUTF8("")), new BreadCrumbItem(ServerName, StringProtection.StringDecryptor.DecryptStringUTF8("")), new BreadCrumbItem(DatabasesRootName, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                new BreadCrumbItem(DatabaseName, StringProtection.StringDecryptor.DecryptStringUTF8("")), new BreadCrumbItem(programmabilityRootName, StringProtection.StringDecryptor.DecryptStringUTF8("+Ms04uy62GVKocbsPCsMMmvzKLo2NVlr")), new BreadCrumbItem(defaultsRootItem.Name, StringProtection.StringDecryptor.DecryptStringUTF8("")),
                new BreadCrumbItem(def.FullName) });

            var _head = HtmlTree.TreeItemBuilder.GetHead(def.FullName, StringProtection.StringDecryptor.DecryptStringUTF8(""), _breadCrumb);

            // A description block is added only when the flag is set and a non-empty description
            // exists.
            if (def.IsIncludeDescription) { if (def.Description != null && !string.IsNullOrEmpty(def.Description.Value)) { _head += HtmlTree.TreeItemBuilder.GetDescriptionBlock(def.Description); } }

            if (def.IsIncludeProperties)
            {
                _head += HtmlTree.TreeItemBuilder.GetBlock(def.ExpanderPropertiesName, HtmlTree.TreeItemBuilder.GetNameValueList(def.Properties, def.ColumnHeaderName, def.ColumnHeaderValue), true, 10);
            }

            if (def.IsIncludeSQLScript) { _head += HtmlTree.TreeItemBuilder.GetSQLScriptBlock(def.ExpanderSQLScript, def.SQLScript); }

            // The footer closes the page after all included blocks.
            _head += HtmlTree.TreeItemBuilder.GetFooter();

            return _head;
        }
    }
    /// <summary>
    /// Holds one breadcrumb: the text shown and an optional link.
    /// </summary>
    internal class BreadCrumbItem
    {
        private string name;
        private string link;
        public string Name { get => name; set => name = value; }
        public string Link { get => link; set => link = value; }
        /// <summary>
        /// Chains to the two-argument constructor with string.Empty as the link. The generators use
        /// it for the final crumb that names the current item.
        /// </summary>
        public BreadCrumbItem(string _name) : this(_name, string.Empty) { }

        public BreadCrumbItem(string _name, string _link)
        {
            this.Name = _name;
            this.Link = _link;
        }
    }
    /// <summary>
    /// Holds a named image link with its pixel width and height.
    /// </summary>
    internal class ImageLinkItem
    {
        private string name;
        private string image;
        private int width;
        private int height;
        private string link;
        public string Name { get => name; set => name = value; }
        public string Image { get => image; set => image = value; }
        public int Width { get => width; set => width = value; }
        public int Height { get => height; set => height = value; }
        public string Link { get => link; set => link = value; }
        /// <summary>
        /// Only the name is given, so image and link are string.Empty and both width and height are
        /// 0.
        /// </summary>
        public ImageLinkItem(string _name) : this(_name, string.Empty, 0, 0, string.Empty) { }

        public ImageLinkItem(string _name, string _image, int _width, int _height, string _link)
        {
            this.Name = _name;
            this.Image = _image;
            this.Width = _width;
            this.Height = _height;
            this.Link = _link;
        }
    }
}
