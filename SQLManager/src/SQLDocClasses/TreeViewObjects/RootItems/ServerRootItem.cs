/*
 * The server node holds its connection details, its property and setting lists, and its databases
 * as SubRootItems. Databases and CheckedDatabases are views over those sub roots, while
 * XmlDatabases is the list serialized in their place. BeforeSerialize fills that list and
 * AfterDeserialize turns it back into sub roots.
 */
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    /// <summary>
    /// The server: how it was connected to, its properties and settings, and its databases (the sub roots)
    /// </summary>
    [Serializable]
    public class ServerRootItem : BaseTreeViewRoot
    {
        public ServerRootItem() : this(string.Empty) { }

        public ServerRootItem(string Name)
            : base(Name)
        {
            this.Properties = new List<SelectablePropertyObject>();
            this.Settings = new List<SelectablePropertyObject>();
            this.AdvancedSettings = new List<SelectablePropertyObject>();
            this.IsIncludeProperties = true;
            this.IsIncludeSettings = true;
            this.IsIncludeAdvancedSettings = true;
            // Starts with no databases, so Databases is empty rather than failing on a null list.
            this.SubRootItems = new List<BaseTreeViewRoot>();
        }

        public bool WindowsAuthentication { get; set; }
        public bool SQLServerAuthentication { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public List<SelectablePropertyObject> Properties { get; set; }
        public List<SelectablePropertyObject> Settings { get; set; }
        public List<SelectablePropertyObject> AdvancedSettings { get; set; }
        public bool IsIncludeProperties { get; set; }
        public bool IsIncludeSettings { get; set; }
        public bool IsIncludeAdvancedSettings { get; set; }

        public List<DatabaseRootItem> XmlDatabases { get; set; }

        [XmlIgnore]
        public IEnumerable<DatabaseRootItem> Databases
        {
            // Cast throws InvalidCastException during enumeration if any sub root is not a
            // DatabaseRootItem.
            get { return this.SubRootItems.Cast<DatabaseRootItem>(); }
        }

        [XmlIgnore]
        public IEnumerable<DatabaseRootItem> CheckedDatabases
        {
            // Filtered lazily, so each enumeration reflects the databases' current checks.
            get { return this.Databases.Where(x => x.IsChecked); }
        }

        public override void InitIncludes()
        {
            foreach (var database in this.Databases)
                database.InitIncludes();
        }

        internal void BeforeSerialize()
        {
            // A snapshot: databases added after this call are not serialized until it runs again.
            this.XmlDatabases = this.Databases.ToList();
            foreach (var database in this.XmlDatabases)
                database.BeforeSerialize();
        }

        internal void AfterDeserialize()
        {
            foreach (var database in this.XmlDatabases)
                database.AfterDeserialize();
            // Each database finishes its own restore first, and the list then becomes the sub
            // roots.
            this.SubRootItems = new List<BaseTreeViewRoot>(this.XmlDatabases);
        }
    }
}
