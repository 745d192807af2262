namespace SQLManager.SQLDocClasses.TreeViewObjects.BaseItems
{
    using SQLManager.SQLDocClasses.Interfaces;
    using SQLManager.SQLDocClasses.Objects;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// How checks and includes travel: checking a root checks its items or sub roots, checking an
    /// item or sub root checks the root when any of them is checked, and an include sets the
    /// matching IsInclude property of every item.
    /// </summary>
    public partial class BaseTreeViewRoot : ITreeViewRoot
    {
        #region Captions
        /// <summary>
        /// The language key of the captions below, which are their default texts
        /// </summary>
        protected const string CAPTION = "";
        protected const string CAPTION_COLUMNS = "Columns";
        protected const string CAPTION_DEFAULTS = "Defaults";
        protected const string CAPTION_PROPERTIES = "Properties";
        protected const string CAPTION_DESCRIPTION = "Description";
        protected const string CAPTION_INCLUDES = "Includes";
        protected const string CAPTION_INDEXES = "Indexes";
        protected const string CAPTION_TRIGGERS = "Triggers";
        protected const string CAPTION_USERS = "Users";
        protected const string CAPTION_VIEWS = "Views";
        protected const string PROPERTY_IS_CHECKED = Resources.ModelExpandersStrings.IS_CHECKED;
        protected const string PROPERTY_ITEMS = "Items";
        #endregion

        #region Items
        protected void BaseTreeViewRoot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (quiet) return;
            if (e.PropertyName == PROPERTY_IS_CHECKED && Items != null)
            {
                UnHandleItemsPropertyChanged();
                foreach (var item in Items)
                    item.IsChecked = IsChecked;
                HandleItemsPropertyChanged();
            }
            if (e.PropertyName == PROPERTY_ITEMS && Items != null)
                HandleItemsPropertyChanged();
        }

        /// <summary>
        /// What follows an item's change: by default the root is checked while any item is
        /// </summary>
        protected virtual PropertyChangedEventHandler ItemHandler => Items_PropertyChanged;

        protected void HandleItemsPropertyChanged()
        {
            UnHandleItemsPropertyChanged();
            foreach (var item in Items)
                item.PropertyChanged += ItemHandler;
        }

        protected void UnHandleItemsPropertyChanged()
        {
            foreach (var item in Items)
                item.PropertyChanged -= ItemHandler;
        }

        private void Items_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PROPERTY_IS_CHECKED)
                SetCheckedQuietly(Items.Any(x => x.IsChecked));
        }

        /// <summary>
        /// Sets IsChecked without passing it down to the items and sub roots
        /// </summary>
        protected void SetCheckedQuietly(bool value)
        {
            quiet = true;
            IsChecked = value;
            quiet = false;
        }

        [System.NonSerialized]
        private bool quiet;
        #endregion

        #region Sub roots
        /// <summary>
        /// Joins the sub roots' checks to this root's, in place of the sub roots joined before
        /// (a deserialized root is joined again to the sub roots read into it)
        /// </summary>
        protected void HandleSubRoots(params BaseTreeViewRoot[] subRoots)
        {
            if (SubRootItems != null)
                foreach (var root in SubRootItems)
                    root.PropertyChanged -= SubRoot_PropertyChanged;
            SubRootItems = new List<BaseTreeViewRoot>(subRoots);
            foreach (var root in subRoots)
                root.PropertyChanged += SubRoot_PropertyChanged;
            PropertyChanged -= SubRoots_ParentPropertyChanged;
            PropertyChanged += SubRoots_ParentPropertyChanged;
        }

        private void SubRoots_ParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (quiet || e.PropertyName != PROPERTY_IS_CHECKED) return;
            foreach (var root in SubRootItems)
            {
                root.PropertyChanged -= SubRoot_PropertyChanged;
                root.IsChecked = IsChecked;
                root.PropertyChanged += SubRoot_PropertyChanged;
            }
        }

        private void SubRoot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PROPERTY_IS_CHECKED)
                SetCheckedQuietly(SubRootItems.Any(x => x.IsChecked));
        }
        #endregion

        #region Includes
        /// <summary>
        /// Sets the items' property itemProperty (such as IsIncludeColumns) to the include's check
        /// </summary>
        protected void IncludeChanged(object sender, PropertyChangedEventArgs e, string itemProperty)
        {
            if (e.PropertyName != PROPERTY_IS_CHECKED || Items == null) return;
            bool value = ((SelectableObject)sender).IsChecked;
            foreach (var item in Items)
            {
                var property = item.GetType().GetProperty(itemProperty);
                if (property != null) property.SetValue(item, value, null);
            }
        }

        protected void IncludeDescription_PropertyChanged(object sender, PropertyChangedEventArgs e) => IncludeChanged(sender, e, "IsIncludeDescription");
        protected void IncludeSQLScript_PropertyChanged(object sender, PropertyChangedEventArgs e) => IncludeChanged(sender, e, "IsIncludeSQLScript");
        protected void IncludeProperties_PropertyChanged(object sender, PropertyChangedEventArgs e) => IncludeChanged(sender, e, "IsIncludeProperties");
        protected void IncludeParameters_PropertyChanged(object sender, PropertyChangedEventArgs e) => IncludeChanged(sender, e, "IsIncludeParameters");
        protected void IncludeColumns_PropertyChanged(object sender, PropertyChangedEventArgs e) => IncludeChanged(sender, e, "IsIncludeColumns");
        protected void IncludeIndexes_PropertyChanged(object sender, PropertyChangedEventArgs e) => IncludeChanged(sender, e, "IsIncludeIndexes");
        protected void IncludeTriggers_PropertyChanged(object sender, PropertyChangedEventArgs e) => IncludeChanged(sender, e, "IsIncludeTriggers");
        protected void IncludeForeignKeys_PropertyChanged(object sender, PropertyChangedEventArgs e) => IncludeChanged(sender, e, "IsIncludeForeignKeys");
        #endregion
    }
}
