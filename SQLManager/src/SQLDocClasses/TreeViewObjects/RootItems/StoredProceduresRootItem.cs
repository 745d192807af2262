/*
 * Holds the stored procedure entries of the documentation tree with their include options, and
 * derives its own check state from those entries. The constructor creates the parameters and
 * properties options and an empty Items list, and subscribes the item to
 * BaseTreeViewRoot_PropertyChanged. Through ItemHandler it supplies Item_PropertyChanged, which
 * marks this root as checked when any entry is checked. BeforeSerialize and AfterDeserialize move
 * entries between Items and the typed XmlItems list around a serialization round trip.
 */
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    [Serializable]
    public partial class StoredProceduresRootItem : BaseTreeViewRoot
    {
        #region fields

        /// <summary>
        /// Typed counterpart of Items, exposed through XmlItems; it stays null until
        /// BeforeSerialize runs or a deserializer sets it.
        /// </summary>
        private List<StoredProcedureItem> _storedProcedures;

        private SelectableObject includeProperties;

        private SelectableObject includeParameters;

        #endregion

        #region ctor

        public StoredProceduresRootItem()
            : base(Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.EXPANDER_NAME_STORED_PROCEDURES))
        {
            // Both extra options receive true as their second argument; their change handlers are
            // attached later by InitIncludes.
            this.IncludeParameters = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.INCLUDE_PARAMETERS), true);            
            this.IncludeProperties = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.INCLUDE_STORED_PROCEDURE_PROPERTIES), true);

            this.Items = new List<BaseTreeViewItem>();

            this.HandlePropertyChanged();
        }

        #endregion

        #region props

        public string ExpanderObjects { get { return Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.EXPANDER_OBJECTS_STORED_PROCEDURES); } }

        public string ExpanderIncludesName { get { return Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.EXPANDER_INCLUDES); } }
        
        public string ColumnHeaderName { get { return Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.COLUMN_HEADER_RULE_NAME); } }
        
        public string ColumnHeaderDescription { get { return Language.LanguageManager.GetLanguageVariableValue(Resources.ModelExpandersStrings.COLUMN_HEADER_RULE_DESCRIPTION); } }

        public List<StoredProcedureItem> XmlItems
        {
            get { return this._storedProcedures; }
            set { this._storedProcedures = value; }
        }

        public override List<SelectableObject> Includes
        {
            // A new list is built on each read, in the order description, parameters, SQL script,
            // properties, so changing it does not affect this root.
            get { return new List<SelectableObject>() { this.IncludeDescription, this.IncludeParameters, this.IncludeSQLScript, this.IncludeProperties }; }
        }

        public SelectableObject IncludeProperties
        {
            get { return this.includeProperties; }
            set { this.includeProperties = value; }
        }

        public SelectableObject IncludeParameters
        {
            get { return this.includeParameters; }
            set { this.includeParameters = value; }
        }

        #endregion

        #region internal

        internal void BeforeSerialize()
        {
            // Cast throws InvalidCastException if any entry of Items is not a StoredProcedureItem.
            // ToList takes a snapshot of the current entries.
            this.XmlItems = this.Items.Cast<StoredProcedureItem>().ToList();
        }

        internal void AfterDeserialize()
        {
            // Rebuilds Items from XmlItems; if XmlItems is null, the List constructor throws
            // ArgumentNullException.
            this.Items = new List<BaseTreeViewItem>(this.XmlItems);
        }

        #endregion

        #region private         

        private void UnHandlePropertyChanged()
        {
            this.PropertyChanged -= this.BaseTreeViewRoot_PropertyChanged;
        }

        private void HandlePropertyChanged()
        {
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.BaseTreeViewRoot_PropertyChanged);
        }

        /// <summary>
        /// Exposes Item_PropertyChanged to the base type as the handler for changes on the entries.
        /// </summary>
        protected override System.ComponentModel.PropertyChangedEventHandler ItemHandler => this.Item_PropertyChanged;

        private void Item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Resources.ModelExpandersStrings.IS_CHECKED)
            {
                // The self handler is detached so that setting IsChecked from the entries does not
                // run BaseTreeViewRoot_PropertyChanged for this derived value.
                this.UnHandlePropertyChanged();

                // Find returns the first checked entry or null. Example: entries that are
                // unchecked, checked and unchecked give the second entry, so IsChecked becomes
                // true; entries that are all unchecked, or an empty Items list, give null, so
                // IsChecked becomes false.
                var item = this.Items.Find(x => x.IsChecked == true);
                this.IsChecked = item != null;

                this.HandlePropertyChanged();
            }
        }

        #endregion

        #region public

        /// <summary>
        /// Each call adds another set of subscriptions to this root's own four include options.
        /// </summary>
        public override void InitIncludes()
        {            
            this.IncludeDescription.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.IncludeDescription_PropertyChanged);
            this.IncludeProperties.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.IncludeProperties_PropertyChanged);
            this.IncludeParameters.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.IncludeParameters_PropertyChanged);
            this.IncludeSQLScript.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.IncludeSQLScript_PropertyChanged);
        }

        #endregion
    }
}
