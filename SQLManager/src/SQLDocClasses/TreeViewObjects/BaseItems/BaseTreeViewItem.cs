/*
 * Extends the named, checkable item with an id, schema, SQL script, description and property list,
 * plus include flags that all start true. SQLScriptVisibility and PropertiesVisibility are derived
 * and have no setters, so the SQLScript and Properties setters also raise changes for them.
 * Description updates are relayed: the item listens on its DescriptionObject's Updated event and
 * re-raises it as its own DescriptionUpdated, with itself as sender.
 */
using SQLManager.SQLDocClasses.Objects;
using System;
using System.Collections.Generic;

namespace SQLManager.SQLDocClasses.TreeViewObjects.BaseItems
{
    public class BaseTreeViewItem : BaseItem
    {
        public BaseTreeViewItem() : this(0, string.Empty, string.Empty, string.Empty, string.Empty, false) { }
        public BaseTreeViewItem(int Id, string Schema, string Name, string SQLScript, string Description, bool IsChecked) : base(Name, IsChecked)
        {
            this.Id = Id;
            this.Schema = Schema;

            // Assigning through the property rather than the field hooks the Updated handler on
            // the new DescriptionObject.
            this.Description = new DescriptionObject(Description);

            this.SQLScript = SQLScript;
            Properties = new List<SelectablePropertyObject>();

            IsIncludeSQLScript = true;
            IsIncludeDescription = true;
            IsIncludeProperties = true;
        }

        /// <summary>
        /// The Id and Schema setters raise no change notification, unlike most other setters here.
        /// </summary>
        private int id;
        public int Id { get { return id; } set { id = value; } }

        private string schema;
        public string Schema { get { return schema; } set { schema = value; } }

        private bool isIncludeSQLScript;
        public bool IsIncludeSQLScript { get { return isIncludeSQLScript; } set { if (isIncludeSQLScript != value) { isIncludeSQLScript = value; OnPropertyChanged(() => IsIncludeSQLScript); } } }

        private string sqlScript;
        public string SQLScript { get { return sqlScript; } set { if (sqlScript != value) { sqlScript = value; OnPropertyChanged(() => SQLScript); OnPropertyChanged(() => SQLScriptVisibility); } } }

        private bool isIncludeDescription;
        public bool IsIncludeDescription { get { return isIncludeDescription; } set { if (isIncludeDescription != value) { isIncludeDescription = value; OnPropertyChanged(() => IsIncludeDescription); } } }

        private DescriptionObject description;
        /// <summary>
        /// Unhooks the handler from the old description before hooking the new one, so a replaced
        /// description no longer forwards updates to this item; a null on either side is skipped.
        /// </summary>
        public DescriptionObject Description { get { return description; } set { if (description != value) { if (description != null) description.Updated -= Description_DescriptionUpdated; description = value; if (description != null) description.Updated += new EventHandler(Description_DescriptionUpdated); OnPropertyChanged(() => Description); } } }

        private bool isIncludeProperties;
        public bool IsIncludeProperties { get { return isIncludeProperties; } set { if (isIncludeProperties != value) { isIncludeProperties = value; OnPropertyChanged(() => IsIncludeProperties); } } }

        private List<SelectablePropertyObject> properties;
        public List<SelectablePropertyObject> Properties { get { return properties; } set { if (properties != value) { properties = value; OnPropertyChanged(() => Properties); OnPropertyChanged(() => PropertiesVisibility); } } }

        /// <summary>
        /// False when Properties is null as well as when it is empty.
        /// </summary>
        public bool PropertiesVisibility { get { return Properties == null ? false : Properties.Count > 0; } }

        public bool SQLScriptVisibility { get { return !string.IsNullOrEmpty(SQLScript); } }

        /// <summary>
        /// Schema "dbo" and name "Users" give "dbo.Users"; an empty or null schema gives just
        /// "Users".
        /// </summary>
        public string FullName { get { return string.IsNullOrEmpty(Schema) ? Name : string.Format("{0}.{1}", Schema, Name); } }

        private void Description_DescriptionUpdated(object sender, EventArgs e)
        {
            if (DescriptionUpdated != null)
                DescriptionUpdated(this, new EventArgs());
        }

        public delegate void DescriptionUpdatedDelegate(object sender, EventArgs e);
        public event DescriptionUpdatedDelegate DescriptionUpdated;
    }
}
