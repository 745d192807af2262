/*
 * The tables root adds columns, indexes, triggers and foreign keys includes to the base
 * description, script and properties includes. Once InitIncludes has run, each of these includes
 * sets the matching IsInclude property on every table item that has one.
 */
using SQLManager.SQLDocClasses.Objects;
using SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems;
using System;
using System.Collections.Generic;

namespace SQLManager.SQLDocClasses.TreeViewObjects.RootItems
{
    [Serializable]
    public class TablesRootItem : ItemsRootItem<TableItem>
    {
        public TablesRootItem()
            : base(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Tables"))
        {
            this.IncludeColumns = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_COLUMNS), true);
            this.IncludeIndexes = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_INDEXES), true);
            this.IncludeTriggers = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, CAPTION_TRIGGERS), true);
            // This caption's default text is given inline, while the other captions use constants.
            this.IncludeForeignKeys = new SelectableObject(Language.LanguageManager.GetLanguageVariableValue(CAPTION, "Foreign keys"), true);
        }

        public SelectableObject IncludeColumns { get; set; }
        public SelectableObject IncludeIndexes { get; set; }
        public SelectableObject IncludeTriggers { get; set; }
        public SelectableObject IncludeForeignKeys { get; set; }

        public override List<SelectableObject> Includes
        {
            // The order of this list matters wherever include checks are copied by position
            // between two tables roots.
            get { return new List<SelectableObject>() { this.IncludeDescription, this.IncludeColumns, this.IncludeIndexes, this.IncludeTriggers, this.IncludeForeignKeys, this.IncludeSQLScript, this.IncludeProperties }; }
        }

        public override void InitIncludes()
        {
            // The base joins the description, script and properties includes, and the four lines
            // below add the table-specific ones.
            base.InitIncludes();
            this.IncludeColumns.PropertyChanged += this.IncludeColumns_PropertyChanged;
            this.IncludeIndexes.PropertyChanged += this.IncludeIndexes_PropertyChanged;
            this.IncludeTriggers.PropertyChanged += this.IncludeTriggers_PropertyChanged;
            this.IncludeForeignKeys.PropertyChanged += this.IncludeForeignKeys_PropertyChanged;
        }
    }
}
