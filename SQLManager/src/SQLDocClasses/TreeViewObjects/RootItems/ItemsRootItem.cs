/*
 * Base of roots whose items are all of type T. The tree works on Items as base items, while
 * XmlItems carries the same items typed as T for serialization; BeforeSerialize and
 * AfterDeserialize copy them across.
 */
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    /// <summary>
    /// A root whose items are all of one kind, with the description, script and properties includes
    /// </summary>
    [Serializable]
    public abstract class ItemsRootItem<T> : BaseTreeViewRoot where T : BaseTreeViewItem
    {
        protected ItemsRootItem(string Name)
            : base(Name)
        {
            this.IncludeProperties = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Properties"), true);
            this.Items = new List<BaseTreeViewItem>();
            // The root listens to itself, so checking it passes the check down to every item.
            this.PropertyChanged += this.BaseTreeViewRoot_PropertyChanged;
        }

        public List<T> XmlItems { get; set; }
        public SelectableObject IncludeProperties { get; set; }

        public override List<SelectableObject> Includes
        {
            // A new list on each call, built over the same include objects; its order is the
            // positional order that other code uses when copying include checks.
            get { return new List<SelectableObject>() { this.IncludeDescription, this.IncludeSQLScript, this.IncludeProperties }; }
        }

        internal void BeforeSerialize()
        {
            // Throws InvalidCastException if any item is not a T.
            this.XmlItems = this.Items.Cast<T>().ToList();
        }

        internal void AfterDeserialize()
        {
            this.Items = new List<BaseTreeViewItem>(this.XmlItems);
        }

        public override void InitIncludes()
        {
            this.IncludeDescription.PropertyChanged += this.IncludeDescription_PropertyChanged;
            this.IncludeSQLScript.PropertyChanged += this.IncludeSQLScript_PropertyChanged;
            this.IncludeProperties.PropertyChanged += this.IncludeProperties_PropertyChanged;
        }
    }
}
