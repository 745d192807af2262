/*
 * Builds the copy of a database that the licence limits allow. Descriptive data is shared by
 * reference. For each of eight object roots, only the first checked items are kept, up to that
 * root's limit, and the root's check and include checks are copied.
 */
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;
using System.Linq;

namespace SQLManager.License {
    public partial class Limiter {
        /// <summary>
        /// A copy of the database keeping at most the per-type limit of each root's checked items.
        /// The items themselves are shared with the database given.
        /// </summary>
        private static DatabaseRootItem getLimitedDatabaseRootItem(DatabaseRootItem database) {
            DatabaseRootItem limited = new DatabaseRootItem(database.Name);
            limited.IsChecked = database.IsChecked;
            limited.Description = database.Description;
            limited.Properties = database.Properties;
            limited.Options = database.Options;
            limited.FileGroups = database.FileGroups;
            limited.IsIncludeDescription = database.IsIncludeDescription;
            limited.IsIncludeProperties = database.IsIncludeProperties;
            limited.IsIncludeOptions = database.IsIncludeOptions;
            limited.IsIncludeFileGroups = database.IsIncludeFileGroups;
            limitItems(database.TablesRoot, limited.TablesRoot, TablesLimit);
            limitItems(database.ViewsRoot, limited.ViewsRoot, ViewsLimit);
            limitItems(database.ProgrammabilityRoot.StoredProceduresRoot, limited.ProgrammabilityRoot.StoredProceduresRoot, StoredProceduresLimit);
            limitItems(database.ProgrammabilityRoot.FunctionsRoot, limited.ProgrammabilityRoot.FunctionsRoot, FunctionsLimit);
            limitItems(database.ProgrammabilityRoot.DefaultsRoot, limited.ProgrammabilityRoot.DefaultsRoot, DefaultsLimit);
            limitItems(database.SecurityRoot.UsersRoot, limited.SecurityRoot.UsersRoot, UsersLimit);
            limitItems(database.SecurityRoot.RolesRoot, limited.SecurityRoot.RolesRoot, RolesLimit);
            limitItems(database.SecurityRoot.SchemasRoot, limited.SecurityRoot.SchemasRoot, SchemasLimit);
            return limited;
        }

        /// <summary>
        /// Includes are matched by position, so source and target must be roots of the same type:
        /// for tables, index 0 is the description include and index 6 the properties include.
        /// </summary>
        private static void limitItems(BaseTreeViewRoot source, BaseTreeViewRoot target, int limit) {
            target.IsChecked = source.IsChecked;
            for (int i = 0; i < source.Includes.Count; i++)
                target.Includes[i].IsChecked = source.Includes[i].IsChecked;
            // Example: with a limit of 3 and checked items A, C, D, F in that order, the copy
            // keeps A, C and D; unchecked items are dropped first, and a limit of 0 keeps none.
            target.Items = source.Items.Where(x => x.IsChecked).Take(limit).ToList();
        }
    }
}
