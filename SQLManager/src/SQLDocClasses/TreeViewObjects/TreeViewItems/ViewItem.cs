/*
 * Models a database view as a tree node read by a bound UI: localized captions for its expanders
 * and column headers, four include flags, and four child lists of columns, indexes, triggers and
 * foreign keys. Each list setter raises change notices for the list and for its derived visibility
 * flag, then subscribes to every item's DescriptionUpdated. Those handlers forward a child's
 * description change as a view-level event carrying the view and the child. Only a setter call
 * attaches handlers, so AfterDeserialize must run once items are loaded into existing lists, or
 * child description changes will not reach the view's events.
 */
using DBTypes;
using Language;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using System.Xml.Serialization;
using StringProtection;

namespace SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems
{
    // Represents a view item with various properties and collections for columns, indexes, triggers, and foreign keys
    [Serializable]
    public class ViewItem : BaseTreeViewItem
    {
        // Provides the name for the 'Includes' expander depending on current language settings
        public string ExpanderIncludesName
        {
            get
            {
                // The getter performs the language lookup on every read and stores nothing, so a
                // binding that re-reads it after a language switch gets the text for the current
                // language.
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("2a/Mvis+4qQWdSQWINy4")));
            }
        }

        // Provides the name for the 'Properties' expander depending on current language settings
        public string ExpanderPropertiesName
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        // Provides the name for the 'SQL Script' expander depending on current language settings
        public string ExpanderSQLScript
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        // Column header names for columns based on current language settings
        public string ColumnHeaderName
        {
            get
            {
                // Each caption comes from LanguageManager.GetLanguageVariableValue with two keys,
                // each first passed through StringDecryptor.DecryptStringUTF8.
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("4ksfohwx8KSq")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderValue
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderIsChecked
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderDescription
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        // Headers for different columns in the columns table based on current language settings
        public string ColumnHeaderType
        {
            get
            {
                // Read-only and computed, so it raises no change notification of its own; a UI
                // refreshes it only by re-reading.
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("5U/4AhdytmgywfBCtHAs")));
            }
        }

        // Columns expander name based on current language settings
        public string ExpanderColumns
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderMaxLength
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderSize
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("DaBKiwC93jRUuzIVX7hBZBE=")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderIsNullable
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("17aXjYnCtybUYt7Week1")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderDefault
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderBoundDefault
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("foe1htVJ8momCboJ+1J+7LY=")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        // Indexes related expander and column headers based on current language settings
        public string ExpanderIndexes
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("bm4EhIRWkyyFGobI")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderIsUnique
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("CJI/YQ4ToA4aR9oyrA==")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderIsClustered
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("z6683FXyjfanPazqXNZQAg==")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderIsPrimary
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("ELIH5BxoceXE5c/0dLI=")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderColumn
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        // Triggers related expander and column headers based on current language settings
        public string ExpanderTriggers
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderANSINullsON
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderQuotedIdentifierON
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderAction
        {
            get
            {
                // Like the other captions, this value is computed at read time and not kept in a
                // field.
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("BY9YYjdS1khSoRAi1FBM")));
            }
        }

        // Foreign keys related expander and column headers based on current language settings
        public string ExpanderForeignKeys
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderConnectedTable
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        public string ColumnHeaderConnectedColumn
        {
            get
            {
                return Language.LanguageManager.GetLanguageVariableValue((StringDecryptor.DecryptStringUTF8("")), (StringDecryptor.DecryptStringUTF8("")));
            }
        }

        // Indicates if columns should be included in operations
        private bool isIncludeColumns;
        public bool IsIncludeColumns
        {
            get 
            { 
                return isIncludeColumns; 
            }
            set
            {
                // Notifies only on a real change; because the backing field starts false, the
                // constructor's assignment of true raises a notice.
                if (isIncludeColumns != value)
                {
                    isIncludeColumns = value;
                    OnPropertyChanged(() => IsIncludeColumns);
                }
            }
        }

        // Indicates if indexes should be included in operations
        private bool isIncludeIndexes = false;
        public bool IsIncludeIndexes
        {
            get 
            { 
                return isIncludeIndexes; 
            }
            set
            {
                if (isIncludeIndexes != value)
                {
                    isIncludeIndexes = value;
                    OnPropertyChanged(() => IsIncludeIndexes);
                }
            }
        }

        // Indicates if triggers should be included in operations
        private bool isIncludeTriggers;
        public bool IsIncludeTriggers
        {
            get 
            { 
                return isIncludeTriggers; 
            }
            set
            {
                if (isIncludeTriggers != value)
                {
                    isIncludeTriggers = value;
                    OnPropertyChanged(() => IsIncludeTriggers);
                }
            }
        }

        // Indicates if foreign keys should be included in operations
        private bool isIncludeForeignKeys;
        public bool IsIncludeForeignKeys
        {
            get 
            { 
                return isIncludeForeignKeys; 
            }
            set
            {
                if (isIncludeForeignKeys != value)
                {
                    isIncludeForeignKeys = value;
                    OnPropertyChanged(() => IsIncludeForeignKeys);
                }
            }
        }

        // Collection of column items
        private List<ColumnItem> columns;
        public List<ColumnItem> Columns
        {
            get
            {
                return columns; 
            }
            set
            {
                // Reference comparison: assigning the same list instance again does nothing, so
                // items added to it later get no handler from this setter.
                if (columns != value)
                {
                    columns = value;
                    OnPropertyChanged(() => Columns);
                    // ColumnsVisibility is derived from Columns and has no setter, so its notice
                    // must be raised here for bound UI to re-evaluate it.
                    OnPropertyChanged(() => ColumnsVisibility);
                    // A null or empty list skips subscription; for a list of three columns, three
                    // handlers are attached, one per item.
                    if (Columns != null && Columns.Count > 0)
                    {
                        foreach (ColumnItem col in Columns)
                            col.DescriptionUpdated += new EventHandler(column_DescriptionUpdated);
                    }
                }
            }
        }

        // Collection of index items
        private List<IndexItem> indexes;
        public List<IndexItem> Indexes
        {
            get 
            {
                return indexes; 
            }
            set
            {
                if (indexes != value)
                {
                    indexes = value;
                    // Same order as Columns: notify the list, notify its visibility flag, then
                    // subscribe each item.
                    OnPropertyChanged(() => Indexes);
                    OnPropertyChanged(() => IndexesVisibility);
                    if (Indexes != null && Indexes.Count > 0)
                    {
                        foreach (IndexItem ind in Indexes)
                            ind.DescriptionUpdated += new EventHandler(index_DescriptionUpdated);
                    }
                }
            }
        }

        // Collection of triggers
        private List<TriggerItem> triggers;
        public List<TriggerItem> Triggers
        {
            get 
            {
                return triggers; 
            }
            set
            {
                if (triggers != value)
                {
                    triggers = value;
                    OnPropertyChanged(() => Triggers);
                    OnPropertyChanged(() => TriggersVisibility);
                    if (Triggers != null && Triggers.Count > 0)
                    {
                        // TriggerItem raises DescriptionUpdated with itself as sender, so
                        // trigger_DescriptionUpdated receives the trigger as sender.
                        foreach (TriggerItem trg in Triggers)
                            trg.DescriptionUpdated += new EventHandler(trigger_DescriptionUpdated);
                    }
                }
            }
        }

        // Collection of foreign key items
        private List<ForeignKeyItem> foreignKeys;
        public List<ForeignKeyItem> ForeignKeys
        {
            get 
            {
                return foreignKeys; 
            }
            set
            {
                if (foreignKeys != value)
                {
                    foreignKeys = value;
                    OnPropertyChanged(() => ForeignKeys);
                    OnPropertyChanged(() => ForeignKeysVisibility);
                    if (ForeignKeys != null && ForeignKeys.Count > 0)
                    {
                        // Every foreign key in the new list is wired to
                        // foreignKey_DescriptionUpdated, which passes its sender on as the item.
                        foreach (ForeignKeyItem fk in ForeignKeys)
                            fk.DescriptionUpdated += new EventHandler(foreignKey_DescriptionUpdated);
                    }
                }
            }
        }

        // Checks if columns collection has any items, indicating visibility of columns
        [XmlIgnore()]
        public bool ColumnsVisibility
        {
            get 
            {
                // Null and empty both give false; a list with two columns gives true. Marked
                // XmlIgnore because it is read-only and derived from Columns.
                if (this.Columns == null) return false;
                else return this.Columns.Count > 0; 
            }
        }

        // Checks if indexes collection has any items, indicating visibility of indexes
        [XmlIgnore()]
        public bool IndexesVisibility
        {
            get 
            {
                // Same rule as ColumnsVisibility, applied to Indexes.
                if (this.Indexes == null) return false;
                else return (this.Indexes.Count > 0);
            }
        }

        // Checks if triggers collection has any items, indicating visibility of triggers
        [XmlIgnore()]
        public bool TriggersVisibility
        {
            get
            {
                if (this.Triggers == null) return false;
                else return (this.Triggers.Count > 0);
            }
        }

        // Checks if foreign keys collection has any items, indicating visibility of foreign keys
        [XmlIgnore()]
        public bool ForeignKeysVisibility
        {
            get
            {
                // Read-only and derived, so it is not written when the view is serialized and
                // needs no restoring.
                if (this.ForeignKeys == null) return false;
                else return (this.ForeignKeys.Count > 0);
            }
        }

        // Constructors for ViewItem.
        public ViewItem() : this(0, string.Empty, string.Empty, string.Empty, string.Empty) { }

        /// <summary>
        /// The first five arguments pass straight to BaseTreeViewItem with a fixed false as the
        /// last one.
        /// </summary>
        public ViewItem(int Id, string Schema, string Name, string SQLScript, string Description) :
            base(Id, Schema, Name, SQLScript, Description, false)
        {
            // All four include flags start true, so by default every section is included.
            this.IsIncludeColumns = true;
            this.IsIncludeIndexes = true;
            this.IsIncludeTriggers = true;
            this.IsIncludeForeignKeys = true;
            // Starting with empty lists keeps every visibility flag false and keeps
            // AfterDeserialize from copying a null list.
            this.Columns = new List<ColumnItem>();
            this.Indexes = new List<IndexItem>();
            this.Triggers = new List<TriggerItem>();
            this.ForeignKeys = new List<ForeignKeyItem>();
        }

        // Hears the columns, indexes, triggers and foreign keys read into the lists the constructor made (the setters hear only the lists they are given)
        internal void AfterDeserialize()
        {
            // Copying into a new List gives the setter a different reference, so its equality
            // check passes and handlers attach to every item. Each list must be non-null here,
            // since the List copy constructor throws ArgumentNullException on null.
            this.Columns = new List<ColumnItem>(this.Columns);
            this.Indexes = new List<IndexItem>(this.Indexes);
            this.Triggers = new List<TriggerItem>(this.Triggers);
            // Each copy also raises the list and visibility notices, so the UI refreshes its
            // sections after loading.
            this.ForeignKeys = new List<ForeignKeyItem>(this.ForeignKeys);
        }

        // Delegate for description updates of the view's child objects.
        public delegate void ObjectDescriptionUpdatedDelegate(object sender, object item);

        // Event handler for foreign key description update
        private void foreignKey_DescriptionUpdated(object sender, EventArgs e)
        {
            // The null check makes this a no-op when nothing has subscribed to
            // ForeignKeyDescriptionUpdated.
            if (ForeignKeyDescriptionUpdated != null) ForeignKeyDescriptionUpdated(this, sender);
        }

        // Event handler for trigger description update
        private void trigger_DescriptionUpdated(object sender, EventArgs e)
        {
            // Re-raised as TriggerDescriptionUpdated(view, trigger), so a listener learns both the
            // view and the child whose description changed.
            if (TriggerDescriptionUpdated != null) TriggerDescriptionUpdated(this, sender);
        }

        // Event handler for index description update
        private void index_DescriptionUpdated(object sender, EventArgs e)
        {
            // The chain runs DescriptionObject.Updated to IndexItem.Description_Updated to
            // IndexItem.DescriptionUpdated to here, ending as IndexDescriptionUpdated(view,
            // index).
            if (IndexDescriptionUpdated != null) IndexDescriptionUpdated(this, sender);
        }

        // Event handler for column description update
        private void column_DescriptionUpdated(object sender, EventArgs e)
        {
            // sender is the ColumnItem, because ColumnItem raises DescriptionUpdated with itself
            // as sender; it arrives as the item argument of ColumnDescriptionUpdated.
            if (ColumnDescriptionUpdated != null) ColumnDescriptionUpdated(this, sender);
        }

        // Event triggered when a column's description is updated
        public event ObjectDescriptionUpdatedDelegate ColumnDescriptionUpdated;

        // Event triggered when an index's description is updated
        public event ObjectDescriptionUpdatedDelegate IndexDescriptionUpdated;

        // Event triggered when a trigger's description is updated
        public event ObjectDescriptionUpdatedDelegate TriggerDescriptionUpdated;

        // Event triggered when a foreign key's description is updated
        public event ObjectDescriptionUpdatedDelegate ForeignKeyDescriptionUpdated;


    }
}
