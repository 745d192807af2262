/*
 * Shared helpers that turn checked tree items into nested HTML tree rows and page blocks, plus the
 * views generator that uses them. GenerateRoot and GenerateContainer each write a row, open a
 * section with PointsSectionStart, append the child rows and close the section. Both advance the
 * static HtmlTree.TreeItemBuilder.NodeIndex, so every emitted row gets its own index. Because that
 * index is one global counter, the numbers depend on the order in which the generators run.
 * GetTableBlocks builds a table-like page through dynamic member access.
 */
using System;
using System.Linq;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;

namespace DocGen.NodeGenerators
{
    internal abstract partial class NodeGenerator
    {
        /// <summary>
        /// The tree rows of a root and, in its section, of each of its checked items (each item's
        /// page is written by generateForItem); nothing when no item is checked
        /// </summary>
        protected static string GenerateRoot<T>(BaseTreeViewRoot root, Func<T, string> generateForItem) where T : BaseTreeViewItem
        {
            // A null Items list counts as empty. Filtering comes before Cast, so only checked
            // items have to be T, and a checked item of another type throws InvalidCastException.
            var items = root.Items == null ? new T[0] : root.Items.Where(x => x.IsChecked).Cast<T>().ToArray();
            // Returning early leaves NodeIndex untouched, so a root with no checked items uses no
            // index.
            if (items.Length == 0)
                return string.Empty;

            // The root row has no type and no link, and it is expandable (true).
            string content = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, root.Name, string.Empty, string.Empty, true) + HtmlTree.TreeItemBuilder.PointsSectionStart();
            // Example: with NodeIndex 5 and two checked items, the root row gets 5, the items read
            // 6 and 7, and NodeIndex ends at 8, provided generateForItem does not advance it
            // itself.
            HtmlTree.TreeItemBuilder.NodeIndex++;
            foreach (var item in items)
            {
                content += generateForItem(item);
                // The increment comes after the item, because the item generators read NodeIndex
                // for their own row.
                HtmlTree.TreeItemBuilder.NodeIndex++;
            }
            return content + HtmlTree.TreeItemBuilder.PointsSectionFinish();
        }

        /// <summary>
        /// A container's row with its children's rows in its section; nothing when no child has any
        /// </summary>
        protected static string GenerateContainer(string name, params string[] children)
        {
            // The child strings were built before this call, so their rows have already used their
            // indices; string.Concat treats null elements as empty.
            string inner = string.Concat(children);
            // When every child is empty, nothing is emitted and no index is used.
            if (string.IsNullOrEmpty(inner))
                return string.Empty;

            // The container row takes the index left after its children ran, which is higher than
            // theirs. Example: if the children used 10 and 11, the container row gets 12 and
            // NodeIndex becomes 13.
            string content = HtmlTree.TreeItemBuilder.GetTreeRowItem(HtmlTree.TreeItemBuilder.NodeIndex, name, string.Empty, string.Empty, true) + HtmlTree.TreeItemBuilder.PointsSectionStart();
            HtmlTree.TreeItemBuilder.NodeIndex++;
            return content + inner + HtmlTree.TreeItemBuilder.PointsSectionFinish();
        }

        /// <summary>
        /// The page blocks of a table or view (TableItem and ViewItem have the same members):
        /// description, properties, columns, indexes, triggers, foreign keys and script
        /// </summary>
        protected static string GetTableBlocks(dynamic table)
        {
            // Members of a dynamic argument are bound at run time, so an object without one of
            // these members throws RuntimeBinderException only when that line runs.
            string content = string.Empty;
            // The cast to string makes IsNullOrEmpty a normally bound call that returns bool,
            // instead of a dynamic call.
            if (table.IsIncludeDescription && table.Description != null && !string.IsNullOrEmpty((string)table.Description.Value))
                content += HtmlTree.TreeItemBuilder.GetDescriptionBlock(table.Description);
            if (table.IsIncludeProperties)
                content += HtmlTree.TreeItemBuilder.GetBlock(table.ExpanderPropertiesName, HtmlTree.TreeItemBuilder.GetNameValueList(table.Properties, table.ColumnHeaderName, table.ColumnHeaderValue), true, 10);
            // Each table block needs both its flag and at least one entry; the first row is the
            // header row (true).
            if (table.IsIncludeColumns && table.Columns.Count > 0)
            {
                string rows = HtmlTree.TreeItemBuilder.GetTableRow(true, new string[] { table.ColumnHeaderName, table.ColumnHeaderType, table.ColumnHeaderMaxLength, table.ColumnHeaderSize, table.ColumnHeaderIsNullable, table.ColumnHeaderDefault, table.ColumnHeaderBoundDefault, table.ColumnHeaderDescription });
                // The header order above must match this value order; numbers and flags are turned
                // into text with ToString.
                foreach (var c in table.Columns)
                    rows += HtmlTree.TreeItemBuilder.GetTableRow(new string[] { c.Name, c.Type, c.MaxLength.ToString(), c.Size.ToString(), c.IsNullable.ToString(), c.Default, c.BoundDefault, c.Description.Value });
                content += HtmlTree.TreeItemBuilder.GetBlock(table.ExpanderColumns, rows, true, 10);
            }
            // Index rows use the same header-then-values pattern, with the columns Name, Column,
            // IsUnique, IsClustered, IsPrimary and Description.
            if (table.IsIncludeIndexes && table.Indexes.Count > 0)
            {
                string rows = HtmlTree.TreeItemBuilder.GetTableRow(true, new string[] { table.ColumnHeaderName, table.ColumnHeaderColumn, table.ColumnHeaderIsUnique, table.ColumnHeaderIsClustered, table.ColumnHeaderIsPrimary, table.ColumnHeaderDescription });
                foreach (var i in table.Indexes)
                    rows += HtmlTree.TreeItemBuilder.GetTableRow(new string[] { i.Name, i.Column, i.IsUnique.ToString(), i.IsClustered.ToString(), i.IsPrimary.ToString(), i.Description.Value });
                content += HtmlTree.TreeItemBuilder.GetBlock(table.ExpanderIndexes, rows, true, 10);
            }
            // Trigger rows turn Action and both flags into text with ToString.
            if (table.IsIncludeTriggers && table.Triggers.Count > 0)
            {
                string rows = HtmlTree.TreeItemBuilder.GetTableRow(true, new string[] { table.ColumnHeaderName, table.ColumnHeaderAction, table.ColumnHeaderANSINullsON, table.ColumnHeaderQuotedIdentifierON, table.ColumnHeaderDescription });
                foreach (var t in table.Triggers)
                    rows += HtmlTree.TreeItemBuilder.GetTableRow(new string[] { t.Name, t.Action.ToString(), t.ANSINullsON.ToString(), t.QuotedIdentifierON.ToString(), t.Description.Value });
                content += HtmlTree.TreeItemBuilder.GetBlock(table.ExpanderTriggers, rows, true, 10);
            }
            // Foreign key rows pair each local column with the table and column it connects to.
            if (table.IsIncludeForeignKeys && table.ForeignKeys.Count > 0)
            {
                string rows = HtmlTree.TreeItemBuilder.GetTableRow(true, new string[] { table.ColumnHeaderName, table.ColumnHeaderColumn, table.ColumnHeaderConnectedTable, table.ColumnHeaderConnectedColumn, table.ColumnHeaderDescription });
                foreach (var k in table.ForeignKeys)
                    rows += HtmlTree.TreeItemBuilder.GetTableRow(new string[] { k.Name, k.Column, k.ConnectedTable, k.ConnectedColumn, k.Description.Value });
                content += HtmlTree.TreeItemBuilder.GetBlock(table.ExpanderForeignKeys, rows, true, 10);
            }
            // The script block is added on the flag alone, with no check of the script's length.
            if (table.IsIncludeSQLScript)
                content += HtmlTree.TreeItemBuilder.GetSQLScriptBlock(table.ExpanderSQLScript, table.SQLScript);
            return content + HtmlTree.TreeItemBuilder.GetFooter();
        }
    }

    internal partial class ViewsNodeGenerator
    {
        internal override string GenerateNode()
        {
            // Rows for the checked views, each made by generateForView, with GenerateRoot handling
            // the index and the section.
            return GenerateRoot<SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems.ViewItem>(viewsRootItem, generateForView);
        }

        private string getViewRightSide(SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems.ViewItem view)
        {
            // The view breadcrumbs have five levels and no links: server, databases root,
            // database, views root and view.
            var crumbs = HtmlTree.TreeItemBuilder.GetBreadCrumbs(new[] { new DataObjects.BreadCrumbItem(ServerName), new DataObjects.BreadCrumbItem(DatabasesRootName), new DataObjects.BreadCrumbItem(DatabaseName), new DataObjects.BreadCrumbItem(viewsRootItem.Name), new DataObjects.BreadCrumbItem(view.FullName) });
            // The view is passed as dynamic, so its members must match the names GetTableBlocks
            // reads.
            return HtmlTree.TreeItemBuilder.GetHead(view.FullName, string.Empty, crumbs) + GetTableBlocks(view);
        }
    }
}
