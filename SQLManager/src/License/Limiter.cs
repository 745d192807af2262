/*
 * Builds a reduced copy of a server tree under fixed per-category caps exposed as static
 * properties. The copy takes the server's connection and include settings, marks its name with a
 * suffix, and keeps only the first checked databases up to DatabasesLimit. Each kept database goes
 * through its own limiter.
 */
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;

namespace SQLManager.License {
    public partial class Limiter {
        /// <summary>
        /// Suffix that marks limited server names. It is decoded once, when the type is
        /// initialised.
        /// </summary>
        private static string LimitedSuffix = StringProtection.StringDecryptor.DecryptStringUTF8("vyfRxNjvRYU=");

        public static int DatabasesLimit { get => 2; }
        public static int ViewsLimit { get => 5; }
        public static int TablesLimit { get => 5; }
        public static int SchemasLimit { get => 5; }
        public static int UsersLimit { get => 5; }
        public static int RolesLimit { get => 5; }
        public static int StoredProceduresLimit { get => 5; }
        public static int FunctionsLimit { get => 5; }
        public static int DefaultsLimit { get => 5; }

        public static ServerRootItem GetLimitedServerRootItem(ServerRootItem serverItem) {
            ServerRootItem limited = new ServerRootItem();
            limited.AdvancedSettings = serverItem.AdvancedSettings;
            limited.IsChecked = serverItem.IsChecked;
            limited.IsIncludeAdvancedSettings = serverItem.IsIncludeAdvancedSettings;
            limited.IsIncludeProperties = serverItem.IsIncludeProperties;
            limited.IsIncludeSettings = serverItem.IsIncludeSettings;
            // The Contains check stops the suffix from being added twice when an item that is
            // already limited is limited again.
            limited.Name = serverItem.Name.Contains(LimitedSuffix) ? serverItem.Name : serverItem.Name + LimitedSuffix;
            limited.Password = serverItem.Password;
            limited.Properties = serverItem.Properties;
            limited.Settings = serverItem.Settings;
            limited.SQLServerAuthentication = serverItem.SQLServerAuthentication;
            limited.UserName = serverItem.UserName;
            limited.WindowsAuthentication = serverItem.WindowsAuthentication;
            // Adds a database only while ItemsCount is below DatabasesLimit (2). With three
            // checked databases, the first two in enumeration order are kept and the third is
            // dropped without an error.
            foreach (DatabaseRootItem database in serverItem.CheckedDatabases) {
                if (limited.ItemsCount < DatabasesLimit) {
                    limited.SubRootItems.Add(getLimitedDatabaseRootItem(database));
                }
            }
            return limited;
        }
    }
}
