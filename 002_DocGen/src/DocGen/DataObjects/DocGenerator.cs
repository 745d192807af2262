using System.IO;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;

namespace DocGen.DataObjects
{
    internal partial class TableDocGenerator : DocGeneratorBase
    {
        private TablesRootItem tablesRootItem;

        public TableDocGenerator(TablesRootItem _tableItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName)
        {
            tablesRootItem = _tableItem;
            outputFolder = _outputFolder;
            databaseName = _databaseName;
            this.serverName = _serverName;
            databasesRootName = _databasesRootName;
        }


        private string generateForTable(TableItem table)
        {
            string _tablesDir = Path.Combine(outputFolder, Encryption.Cipher.DecryptStringUTF8("f5cqRa8F"), databaseName, Encryption.Cipher.DecryptStringUTF8("SpETF52FUA=="));
            if (!Directory.Exists(_tablesDir)) { Directory.CreateDirectory(_tablesDir); }

            string _head = DocGeneratorHelper.TreeView.GetTreeRowItem(DocGeneratorHelper.TreeView.NodeIndex, table.FullName, Encryption.Cipher.DecryptStringUTF8(""), Encryption.Cipher.DecryptStringUTF8("") + databaseName
                + Encryption.Cipher.DecryptStringUTF8("hqySmZ+5kTxy") + table.Name + Encryption.Cipher.DecryptStringUTF8("Ba1TUKBG"), false);

            string path = Path.Combine(outputFolder, Encryption.Cipher.DecryptStringUTF8(""), databaseName, Encryption.Cipher.DecryptStringUTF8("AqGLr1U92A=="), table.Name + Encryption.Cipher.DecryptStringUTF8("uivwUblD"));
            string _right = getTableRightSide(table);
            File.WriteAllText(path, _right);

            return _head;
        }
    }
    internal partial class StoredProcedureDocGenerator : DocGeneratorBase
    {
        private StoredProceduresRootItem storedProceduresRootItem;
        private string programmabilityRootName;

        public StoredProcedureDocGenerator(StoredProceduresRootItem _spItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _programmabilityRootName)
        {
            storedProceduresRootItem = _spItem;
            outputFolder = _outputFolder;
            databaseName = _databaseName;
            this.serverName = _serverName;
            databasesRootName = _databasesRootName;
            programmabilityRootName = _programmabilityRootName;
        }

        private string generateForStoredProcedure(StoredProcedureItem sp)
        {
            var path = Path.Combine(outputFolder, Encryption.Cipher.DecryptStringUTF8("e4/GeatB"), databaseName, Encryption.Cipher.DecryptStringUTF8(""));
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

            string _head = DocGeneratorHelper.TreeView.GetTreeRowItem(DocGeneratorHelper.TreeView.NodeIndex, sp.FullName, Encryption.Cipher.DecryptStringUTF8("/pj2/N840A=="), Encryption.Cipher.DecryptStringUTF8("") + databaseName
                + Encryption.Cipher.DecryptStringUTF8("") + sp.Name + Encryption.Cipher.DecryptStringUTF8("MU3vFKw6"), false);

            string _path = Path.Combine(outputFolder, Encryption.Cipher.DecryptStringUTF8("JWPAJyHn"), databaseName, Encryption.Cipher.DecryptStringUTF8("")
                , sp.Name + Encryption.Cipher.DecryptStringUTF8("uivwUblD"));

            var _right = getStoredProcedureRightSide(sp);
            File.WriteAllText(_path, _right);

            return _head;
        }

        private string getStoredProcedureRightSide(StoredProcedureItem sp)
        {
            var _breadCrumb = DocGeneratorHelper.TreeView.GetBreadCrumbs(new BreadCrumbItem[] { new BreadCrumbItem(Encryption.Cipher.DecryptStringUTF8("3XUc+WQfthmhJ385WDUOFA=="), Encryption.Cipher.DecryptStringUTF8("ny3PR7/VARUP1wyHH/v9d7BZscs=")), new BreadCrumbItem(serverName, Encryption.Cipher.DecryptStringUTF8("")),
                new BreadCrumbItem(databasesRootName, Encryption.Cipher.DecryptStringUTF8("")), new BreadCrumbItem(databaseName, Encryption.Cipher.DecryptStringUTF8("fa1ZAf7ZAdH/KYLHa3k=")), new BreadCrumbItem(programmabilityRootName, Encryption.Cipher.DecryptStringUTF8("")),
                new BreadCrumbItem(storedProceduresRootItem.Name,  Encryption.Cipher.DecryptStringUTF8("")), new BreadCrumbItem(sp.FullName) });

            var _head = DocGeneratorHelper.TreeView.GetHead(sp.FullName, Encryption.Cipher.DecryptStringUTF8(""), _breadCrumb);

            if (sp.IsIncludeDescription) { if (sp.Description != null && !string.IsNullOrEmpty(sp.Description.Value)) { _head += DocGeneratorHelper.TreeView.GetDescriptionBlock(sp.Description); } }

            if (sp.IsIncludeProperties)
            {
                _head += DocGeneratorHelper.TreeView.GetBlock(sp.ExpanderPropertiesName, DocGeneratorHelper.TreeView.GetNameValueList(sp.Properties
                    , sp.ColumnHeaderName, sp.ColumnHeaderValue), true, 10);
            }

            if (sp.IsIncludeSQLScript) { _head += DocGeneratorHelper.TreeView.GetSQLScriptBlock(sp.ExpanderSQLScript, sp.SQLScript); }

            _head += DocGeneratorHelper.TreeView.GetFooter();

            return _head;
        }
    }
    internal partial class DefaultDocGenerator : DocGeneratorBase
    {
        private DefaultsRootItem defaultsRootItem;
        private string programmabilityRootName;

        public DefaultDocGenerator(DefaultsRootItem _defaultItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName, string _programmabilityRootName)
        {
            defaultsRootItem = _defaultItem;
            outputFolder = _outputFolder;
            databaseName = _databaseName;
            this.serverName = _serverName;
            databasesRootName = _databasesRootName;
            programmabilityRootName = _programmabilityRootName;
        }

        private string generateForDefault(DefaultItem def)
        {
            var path = Path.Combine(outputFolder, Encryption.Cipher.DecryptStringUTF8("rlXPoi7e"), databaseName, Encryption.Cipher.DecryptStringUTF8("amGPsxaJvOBQ"));
            if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

            var _head = DocGeneratorHelper.TreeView.GetTreeRowItem(DocGeneratorHelper.TreeView.NodeIndex, def.FullName, Encryption.Cipher.DecryptStringUTF8("GkH/46bZzDCrwiUB"), Encryption.Cipher.DecryptStringUTF8("g5+O4aOpiw==") + databaseName +
                Encryption.Cipher.DecryptStringUTF8("wyxnuK71zqV/tzg=") + def.Name + Encryption.Cipher.DecryptStringUTF8("4a2fJHyq"), false);


            var _path = Path.Combine(outputFolder, Encryption.Cipher.DecryptStringUTF8("JmVHerbW"), databaseName, Encryption.Cipher.DecryptStringUTF8("NnEDZ8r9SORE"), def.Name + Encryption.Cipher.DecryptStringUTF8("gqsIOaH7"));
            
            var _right = getDefaultRightSide(def);
            File.WriteAllText(_path, _right);

            return _head;
        }

        private string getDefaultRightSide(DefaultItem def)
        {
            var _breadCrumb = DocGeneratorHelper.TreeView.GetBreadCrumbs(new BreadCrumbItem[] { new BreadCrumbItem(Encryption.Cipher.DecryptStringUTF8("t2czRSWGK5A="), Encryption.Cipher.DecryptStringUTF8("")), new BreadCrumbItem(serverName, Encryption.Cipher.DecryptStringUTF8("")), new BreadCrumbItem(databasesRootName, Encryption.Cipher.DecryptStringUTF8("")),
                new BreadCrumbItem(databaseName, Encryption.Cipher.DecryptStringUTF8("")), new BreadCrumbItem(programmabilityRootName, Encryption.Cipher.DecryptStringUTF8("+Ms04uy62GVKocbsPCsMMmvzKLo2NVlr")), new BreadCrumbItem(defaultsRootItem.Name, Encryption.Cipher.DecryptStringUTF8("")),
                new BreadCrumbItem(def.FullName) });

            var _head = DocGeneratorHelper.TreeView.GetHead(def.FullName, Encryption.Cipher.DecryptStringUTF8(""), _breadCrumb);

            if (def.IsIncludeDescription) { if (def.Description != null && !string.IsNullOrEmpty(def.Description.Value)) { _head += DocGeneratorHelper.TreeView.GetDescriptionBlock(def.Description); } }

            if (def.IsIncludeProperties)
            {
                _head += DocGeneratorHelper.TreeView.GetBlock(def.ExpanderPropertiesName, DocGeneratorHelper.TreeView.GetNameValueList(def.Properties, def.ColumnHeaderName, def.ColumnHeaderValue), true, 10);
            }

            if (def.IsIncludeSQLScript) { _head += DocGeneratorHelper.TreeView.GetSQLScriptBlock(def.ExpanderSQLScript, def.SQLScript); }

            _head += DocGeneratorHelper.TreeView.GetFooter();

            return _head;
        }
    }
    internal class BreadCrumbItem
    {
        private string name;
        private string link;
        public string Name { get => name; set => name = value; }
        public string Link { get => link; set => link = value; }
        public BreadCrumbItem(string _name) : this(_name, string.Empty) { }

        public BreadCrumbItem(string _name, string _link)
        {
            this.Name = _name;
            this.Link = _link;
        }
    }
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
