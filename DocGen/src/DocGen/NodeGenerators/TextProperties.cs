/*
 * Supplies a shared abstract base for tree-node generators that holds the output folder, database,
 * server and databases-root names. It also supplies a views generator that writes one output file
 * per view and returns a tree row string for it. The views constructor fills the base properties,
 * so they must be set before generateForView combines them into paths.
 */
using System.IO;
using DocGen.HtmlTree;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;

namespace DocGen.NodeGenerators
{
    internal abstract partial class NodeGenerator
    {
        /// <summary>
        /// Each concrete generator returns its node's output as a string.
        /// </summary>
        internal abstract string GenerateNode();

        internal string OutputFolder { get; set; }

        internal string DatabaseName { get; set; }

        internal string ServerName { get; set; }

        internal string DatabasesRootName { get; set; }

        protected NodeGenerator()
        {
        }
    }

    internal partial class ViewsNodeGenerator : NodeGenerator
    {
        /// <summary>
        /// The root item passed to the constructor, kept for use when generating the views.
        /// </summary>
        private ViewsRootItem viewsRootItem;

        public ViewsNodeGenerator(ViewsRootItem _viewItem, string _outputFolder, string _databaseName, string _serverName, string _databasesRootName)
        {
            viewsRootItem = _viewItem;
            OutputFolder = _outputFolder;
            DatabaseName = _databaseName;
            ServerName = _serverName;
            DatabasesRootName = _databasesRootName;
        }

        /// <summary>
        /// Writes the view's page to disk and returns the tree row that points at it, so callers
        /// can collect rows while the files are produced as a side effect.
        /// </summary>
        private string generateForView(ViewItem view)
        {
            // The folder is created on demand; CreateDirectory also creates any missing parent
            // folders.
            string viewsFolder = Path.Combine(OutputFolder, "".decrypt(), DatabaseName, "".decrypt());
            if (!Directory.Exists(viewsFolder))
            {
                Directory.CreateDirectory(viewsFolder);
            }

            // The row is built from TreeItemBuilder's current NodeIndex, so the order in which
            // views are generated affects the index each row receives.
            string treeRowItem = TreeItemBuilder.GetTreeRowItem(TreeItemBuilder.NodeIndex, view.FullName, "SKP90ODZs/qi".decrypt(), "".decrypt() + DatabaseName + "".decrypt() + view.Name + "D819Qq54".decrypt(), false);
            string viewFilePath = Path.Combine(new string[] { OutputFolder, "".decrypt(), DatabaseName, "x6XGPe+d".decrypt(), view.Name + "".decrypt() });
            string viewContent = getViewRightSide(view);
            // WriteAllText overwrites any existing file at this path, so regenerating a view
            // replaces its earlier output.
            File.WriteAllText(viewFilePath, viewContent);
            return treeRowItem;
        }
    }
}
