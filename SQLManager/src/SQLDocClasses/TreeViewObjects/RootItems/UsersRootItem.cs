/*
 * Roots the UserItem entries and keeps their check boxes in step in both directions. Setting the
 * root's IsChecked pushes that value to every child. A change on any child sets the root to
 * checked if at least one child is checked. Each direction detaches the other's handler while it
 * writes, so a change does not bounce back. Items is mirrored into XmlItems for serialization and
 * rebuilt from it afterwards.
 */
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems {
	[Serializable]
	public class UsersRootItem : BaseTreeViewRoot {
		#region Fields
		private List<UserItem> xmlItems;
		private SelectableObject includeProperties;
		#endregion Fields

		#region Statics
		public string ExpanderObjects => Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_PROPERTIES);
		public string ExpanderIncludesName => Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_INCLUDES);
		public string ColumnHeaderName => Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_USERS);
		public string ColumnHeaderDescription => Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_DESCRIPTION);
		#endregion Statics

		#region Properties
		public List<UserItem> XmlItems {
			get => xmlItems;
			set => xmlItems = value;
		}

		public SelectableObject IncludeProperties {
			get => includeProperties;
			set => includeProperties = value;
		}
		#endregion Properties

		#region Overrides
		public override List<SelectableObject> Includes => [IncludeDescription, IncludeSQLScript, IncludeProperties];
		#endregion Overrides

		#region Constructors
		public UsersRootItem() : base(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_USERS)) {
			// Created checked, so properties are included until the option is cleared.
			IncludeProperties = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_PROPERTIES), val: true);

			Items = [];

			HandlePropertyChanged();
		}
		#endregion Constructors

		#region Inits
		public override void InitIncludes() {
			IncludeDescription.PropertyChanged += IncludeDescription_PropertyChanged;
			IncludeProperties.PropertyChanged += IncludeProperties_PropertyChanged;
			IncludeSQLScript.PropertyChanged += IncludeSQLScript_PropertyChanged;
		}
		#endregion Inits

		#region Methods
		internal void BeforeSerialize() => XmlItems = [.. Items.Cast<UserItem>()];

		/// <summary>
		/// Builds a new list, so later edits to Items leave XmlItems unchanged.
		/// </summary>
		internal void AfterDeserialize() => Items = [.. XmlItems];

		private void UnHandlePropertyChanged() => PropertyChanged -= new PropertyChangedEventHandler(BaseTreeViewRoot_PropertyChanged);
		private void HandlePropertyChanged() => PropertyChanged += new PropertyChangedEventHandler(BaseTreeViewRoot_PropertyChanged);

		private void BaseTreeViewRoot_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			// An empty Items list skips HandleItemsPropertyChanged.
			if (e.PropertyName == PROPERTY_ITEMS
				&& Items.Count > 0) {
				HandleItemsPropertyChanged();
			}

			if (e.PropertyName == PROPERTY_IS_CHECKED) {
				if (Items != null) {
					// Suppose Item_PropertyChanged ran for each child inside this loop, and the
					// root is unchecked with children [true, true]. The first child turns false,
					// the second is still true, so the root is set back to true. The loop then
					// copies that true onto the second child.
					UnHandleItemsPropertyChanged();

					foreach (var item in Items) {
						item.IsChecked = IsChecked;
					}

					HandleItemsPropertyChanged();
				}
			}
		}

		protected override PropertyChangedEventHandler ItemHandler => Item_PropertyChanged;

		private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName == PROPERTY_IS_CHECKED) {
				UnHandlePropertyChanged();

				if (Items != null)
					IsChecked = Items.Find(x => x.IsChecked) is not null;

				HandlePropertyChanged();
			}
		}
		#endregion Methods
	}
}
