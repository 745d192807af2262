/*
 * Roots the ViewItem entries with six include options: description, columns, indexes, triggers,
 * SQL script and properties. Item_PropertyChanged marks the root checked while any child is
 * checked. Before serialization the children are copied into the typed XmlItems list, and
 * AfterDeserialize restores Items from it. InitIncludes attaches each option to its handler.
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
	public class ViewsRootItem : BaseTreeViewRoot {
		#region Fields
		private List<ViewItem> xmlItems;
		private SelectableObject includeColumns;
		private SelectableObject includeIndexes;
		private SelectableObject includeTriggers;
		private SelectableObject includeProperties;
		#endregion Fields

		#region Statics
		/// <summary>
		/// Each getter resolves its text through LanguageManager on every read instead of storing
		/// it.
		/// </summary>
		public string ExpanderObjects => Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_VIEWS);
		public string ExpanderIncludesName => Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_DESCRIPTION);
		public string ColumnHeaderName => Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_VIEWS);
		public string ColumnHeaderDescription => Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_VIEWS);
		#endregion Statics

		#region Properties
		public List<ViewItem> XmlItems {
			get => xmlItems;
			set => xmlItems = value;
		}

		public SelectableObject IncludeColumns {
			get => includeColumns;
			set => includeColumns = value;
		}
		public SelectableObject IncludeIndexes {
			get => includeIndexes;
			set => includeIndexes = value;
		}
		public SelectableObject IncludeTriggers {
			get => includeTriggers;
			set => includeTriggers = value;
		}
		public SelectableObject IncludeProperties {
			get => includeProperties;
			set => includeProperties = value;
		}
		#endregion Properties

		#region Overrides
		/// <summary>
		/// Builds a new list on each read, in this fixed order. Adding an option means adding a
		/// field, creating it in the constructor, listing it here and subscribing it in
		/// InitIncludes.
		/// </summary>
		public override List<SelectableObject> Includes => [IncludeDescription, IncludeColumns, IncludeIndexes, IncludeTriggers, IncludeSQLScript, IncludeProperties];
		#endregion Overrides

		#region Constructors
		public ViewsRootItem() : base(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_VIEWS)) {
			// Only the four options this class owns are created here, and each starts selected.
			IncludeColumns = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_COLUMNS), val: true);
			IncludeIndexes = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_INDEXES), val: true);
			IncludeTriggers = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_TRIGGERS), val: true);
			IncludeProperties = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_PROPERTIES), val: true);

			Items = [];

			HandlePropertyChanged();
		}
		#endregion Constructors

		#region Methods
		/// <summary>
		/// Items holds base-typed children, and this produces a ViewItem list from them. Any child
		/// that is not a ViewItem makes Cast throw InvalidCastException.
		/// </summary>
		internal void BeforeSerialize() => XmlItems = [.. Items.Cast<ViewItem>()];

		/// <summary>
		/// If XmlItems is null, the spread throws NullReferenceException.
		/// </summary>
		internal void AfterDeserialize() => Items = [.. XmlItems];

		private void UnHandlePropertyChanged() => PropertyChanged -= new PropertyChangedEventHandler(BaseTreeViewRoot_PropertyChanged);
		private void HandlePropertyChanged() => PropertyChanged += new PropertyChangedEventHandler(BaseTreeViewRoot_PropertyChanged);

		protected override PropertyChangedEventHandler ItemHandler => Item_PropertyChanged;

		private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName == PROPERTY_IS_CHECKED) {
				// If no child is checked, Find returns null and the root becomes unchecked. The
				// root's handler stays detached during that write.
				UnHandlePropertyChanged();

				if (Items != null)
					IsChecked = Items.Find(x => x.IsChecked) is not null;

				HandlePropertyChanged();
			}
		}

		/// <summary>
		/// Each call attaches every handler again, because event subscriptions accumulate. The
		/// order here differs from Includes, and that has no effect on Includes.
		/// </summary>
		public override void InitIncludes() {
			IncludeDescription.PropertyChanged += IncludeDescription_PropertyChanged;
			IncludeProperties.PropertyChanged += IncludeProperties_PropertyChanged;
			IncludeColumns.PropertyChanged += IncludeColumns_PropertyChanged;
			IncludeIndexes.PropertyChanged += IncludeIndexes_PropertyChanged;
			IncludeTriggers.PropertyChanged += IncludeTriggers_PropertyChanged;
			IncludeSQLScript.PropertyChanged += IncludeSQLScript_PropertyChanged;
		}
		#endregion Methods
	}
}
