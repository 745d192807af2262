using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    [Serializable]
    public class TablesRootItem : BaseTreeViewRoot
    {
        public TablesRootItem()
            : base(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Tables"))
        {
            this.IncludeColumns = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION__存Define_Columns), true);
            this.IncludeIndexes = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION__存Define_Indexes), true);
            this.IncludeTriggers = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION__存Define_Triggers), true);
            this.IncludeForeignKeys = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Foreign keys"), true);
            this.IncludeProperties = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Properties"), true);
            this.Items = new List<BaseTreeViewItem>();
            this.PropertyChanged += this.BaseTreeViewRoot_PropertyChanged;
        }

        public List<TableItem> XmlItems { get; set; }
        public SelectableObject IncludeColumns { get; set; }
        public SelectableObject IncludeIndexes { get; set; }
        public SelectableObject IncludeTriggers { get; set; }
        public SelectableObject IncludeForeignKeys { get; set; }
        public SelectableObject IncludeProperties { get; set; }

        public override List<SelectableObject> Includes
        {
            get { return new List<SelectableObject>() { this.IncludeDescription, this.IncludeColumns, this.IncludeIndexes, this.IncludeTriggers, this.IncludeForeignKeys, this.IncludeSQLScript, this.IncludeProperties }; }
        }

        internal void BeforeSerialize()
        {
            this.XmlItems = this.Items.Cast<TableItem>().ToList();
        }

        internal void AfterDeserialize()
        {
            this.Items = new List<BaseTreeViewItem>(this.XmlItems);
        }

        public override void InitIncludes()
        {
            this.IncludeDescription.PropertyChanged += this.IncludeDescription_PropertyChanged;
            this.IncludeColumns.PropertyChanged += this.IncludeColumns_PropertyChanged;
            this.IncludeIndexes.PropertyChanged += this.IncludeIndexes_PropertyChanged;
            this.IncludeTriggers.PropertyChanged += this.IncludeTriggers_PropertyChanged;
            this.IncludeForeignKeys.PropertyChanged += this.IncludeForeignKeys_PropertyChanged;
            this.IncludeSQLScript.PropertyChanged += this.IncludeSQLScript_PropertyChanged;
            this.IncludeProperties.PropertyChanged += this.IncludeProperties_PropertyChanged;
        }
    }
}
