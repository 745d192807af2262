/*
 * Gives the table, stored procedure and default generators their GenerateNode. Each one hands its
 * root item and its per-item generation method to GenerateRoot. getTableRightSide builds a table
 * page's head from a breadcrumb trail running from server to databases root, database, tables root
 * and table name, and follows it with the table's blocks.
 */
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;

namespace DocGen.DataObjects
{
    internal partial class TableDocGenerator
    {
        internal override string GenerateNode()
        {
            return GenerateRoot<TableItem>(tablesRootItem, generateForTable);
        }

        private string getTableRightSide(TableItem table)
        {
            var crumbs = HtmlTree.TreeItemBuilder.GetBreadCrumbs(new[] { new BreadCrumbItem(ServerName), new BreadCrumbItem(DatabasesRootName), new BreadCrumbItem(DatabaseName), new BreadCrumbItem(tablesRootItem.Name), new BreadCrumbItem(table.FullName) });
            return HtmlTree.TreeItemBuilder.GetHead(table.FullName, string.Empty, crumbs) + GetTableBlocks(table);
        }
    }

    internal partial class StoredProcedureDocGenerator
    {
        internal override string GenerateNode()
        {
            return GenerateRoot<StoredProcedureItem>(storedProceduresRootItem, generateForStoredProcedure);
        }
    }

    internal partial class DefaultDocGenerator
    {
        internal override string GenerateNode()
        {
            return GenerateRoot<DefaultItem>(defaultsRootItem, generateForDefault);
        }
    }
}
