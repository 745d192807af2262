/*
 * Represents a table node that holds the table's columns, indexes, triggers and foreign keys in
 * four lists, each paired with an include flag that starts as true. Assigning a list raises change
 * notifications for it and for its derived visibility flag, then subscribes to DescriptionUpdated
 * on every item the list holds at that moment. Those subscriptions re-raise each child's notice
 * through the table's own four events, with the table as sender and the child as item. After
 * deserializing, AfterDeserialize has to run so the lists that were read in get hooked the same
 * way. Localized captions for the groups and grid headers are read from LanguageManager on each
 * access.
 */
using Language;
using SQLManager.SQLDocClasses.Statics;
using System;
using System.Collections.Generic;

namespace SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems
{
    /// <summary>
    /// Представление одного объекта - "Таблица"
    /// </summary>
    [Serializable]
    public class TableItem : BaseItems.BaseTreeViewItem
    {
        /// <summary>
        /// Signature of the four re-raised events: sender is this table, and item is the column,
        /// index, trigger or foreign key whose description changed.
        /// </summary>
        public delegate void ObjectDescriptionUpdatedDelegate(Object sender, Object item);

        #region Spisok Metadannih
        /// <summary>
        /// Back the IsInclude* properties; the constructor sets all four to true.
        /// </summary>
        private bool isIncludeColumns;
        private bool isIncludeIndexes;
        private bool isIncludeTriggers;
        private bool isIncludeForeignKeys;

        /// <summary>
        /// Back the four collection properties; a write that bypasses the properties raises no
        /// notification and subscribes no items.
        /// </summary>
        private List<ColumnItem> columns; //Kollekciya kolonok
        private List<IndexItem> indexes;
        private List<TriggerItem> triggers;
        private List<ForeignKeyItem> foreignKeys;

        #region Localization
        /// <summary>
        /// Получение имени группы "Наличие частей"
        /// </summary>
        public String ExpanderIncludesName
        {
            get
            {
                // Every caption getter calls LanguageManager with the current
                // GlobalConfiguration.Translator on each read, so a changed translator shows on
                // the next read and nothing is cached.
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "Expander_IncludesName");
            }
        }

        /// <summary>
        /// Получение имени группы "Свойства"
        /// </summary>
        public String ExpanderPropertiesName
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "Expander_PropertiesName");
            }
        }

        /// <summary>
        /// Получение имени группы "SQL Скрипт"
        /// </summary>
        public String ExpanderSQLScript
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "Expander_SQLScript");
            }
        }

        public String ColumnHeaderName
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_Name");
            }
        }

        public String ColumnHeaderValue
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_Value");
            }
        }
        public String ColumnHeaderIsChecked
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_IsChecked");
            }
        }



        /*Коллокнки*/
        public String ColumnHeaderDescription
        {
            // Captions for the columns grid; each key is the property name with an underscore
            // after its Expander or ColumnHeader prefix.
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_Description");
            }
        }
        public String ColumnHeaderType
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_Type");
            }
        }

        public String ExpanderColumns
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "Expander_Columns");
            }
        }
        public String ColumnHeaderMaxLength
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_MaxLength");
            }
        }
        public String ColumnHeaderSize
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_Size");
            }
        }
        public String ColumnHeaderIsNullable
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_IsNullable");
            }
        }
        public String ColumnHeaderDefault
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_Default");
            }
        }
        public String ColumnHeaderBoundDefault
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_BoundDefault");
            }
        }


        /*Индексы*/
        public String ExpanderIndexes
        {
            // Captions for the indexes group, looked up the same way.
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "Expander_Indexes");
            }
        }
        public String ColumnHeaderIsUnique
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_IsUnique");
            }
        }
        public String ColumnHeaderIsClustered
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_IsClustered");
            }
        }
        public String ColumnHeaderIsPrimary
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_IsPrimary");
            }
        }
        public String ColumnHeaderColumn
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_Column");
            }
        }



        /*Триггеры*/
        public String ExpanderTriggers
        {
            // Captions for the triggers group, looked up the same way.
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "Expander_Triggers");
            }
        }
        public String ColumnHeaderANSINullsON
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_ANSINullsON");
            }
        }
        public String ColumnHeaderQuotedIdentifierON
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_QuotedIdentifierON");
            }
        }
        public String ColumnHeaderAction
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_Action");
            }
        }


        /*Внешние ключи*/
        public String ExpanderForeignKeys
        {
            // Captions for the foreign keys group, looked up the same way.
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "Expander_ForeignKeys");
            }
        }
        public String ColumnHeaderConnectedTable
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_ConnectedTable");
            }
        }
        public String ColumnHeaderConnectedColumn
        {
            get
            {
                return LanguageManager.GetLanguageVariableValue(GlobalConfiguration.Translator, "ColumnHeader_ConnectedColumn");
            }
        }
        #endregion
        #endregion



        #region Constructors
        /// <summary>
        /// Chains to the full constructor with Id 0 and empty strings, so a table made this way
        /// also starts with all four flags true and four empty lists.
        /// </summary>
        public TableItem()
            : this(0, String.Empty, String.Empty, String.Empty, String.Empty)
        {

        }
        public TableItem(Int32 Id, String Schema, String Name, String SQLScript, String Description)
            : base(Id, Schema, Name, SQLScript, Description, false)
        {
            // The backing fields start false, so each assignment passes the setter's change check
            // and raises a notification.
            this.IsIncludeColumns = true;
            this.IsIncludeIndexes = true;
            this.IsIncludeTriggers = true;
            this.IsIncludeForeignKeys = true;

            // The backing fields start null, so each new list counts as a change: the list and its
            // visibility flag are notified (the flag is false, since the list is empty), and no
            // item is subscribed because none exist yet.
            this.Columns = new List<ColumnItem>();
            this.Indexes = new List<IndexItem>();
            this.Triggers = new List<TriggerItem>();
            this.ForeignKeys = new List<ForeignKeyItem>();

        }

        /// <summary>
        /// Hears the columns, indexes, triggers and foreign keys read into the lists the constructor made (the setters hear only the lists they are given)
        /// </summary>
        internal void AfterDeserialize()
        {
            // Copying into a new list gives a different reference, so the setter's inequality
            // check passes; it then notifies Columns and ColumnsVisibility and subscribes each
            // copied item. Assigning the list to itself would be skipped by that check. If a list
            // is null at this point, the List constructor throws ArgumentNullException.
            this.Columns = new List<ColumnItem>(this.Columns);
            this.Indexes = new List<IndexItem>(this.Indexes);
            this.Triggers = new List<TriggerItem>(this.Triggers);
            this.ForeignKeys = new List<ForeignKeyItem>(this.ForeignKeys);
        }
        #endregion


        #region Property
        /// <summary>
        /// Получение и утановка наличия группы "Columns"
        /// </summary>
        public Boolean IsIncludeColumns
        {
            get { return isIncludeColumns; }
            set
            {
                // Only a real change is stored and notified, so setting the same value twice
                // raises a single notification.
                if (isIncludeColumns != value)
                {
                    isIncludeColumns = value;
                    OnPropertyChanged(() => this.IsIncludeColumns);
                }
            }
        }

        /// <summary>
        /// Получение и утановка наличия группы "Indexes"
        /// </summary>
        public Boolean IsIncludeIndexes
        {
            get { return isIncludeIndexes; }
            set
            {
                // Same change check as IsIncludeColumns.
                if (isIncludeIndexes != value)
                {
                    isIncludeIndexes = value;
                    OnPropertyChanged(() => this.IsIncludeIndexes);
                }
            }
        }

        /// <summary>
        /// Получение и утановка наличия группы "Triggers"
        /// </summary>
        public Boolean IsIncludeTriggers
        {
            get { return isIncludeTriggers; }
            set
            {
                if (isIncludeTriggers != value)
                {
                    isIncludeTriggers = value;
                    OnPropertyChanged(() => this.IsIncludeTriggers);
                }
            }
        }

        /// <summary>
        /// Получение и утановка наличия группы "ForeignKeys"
        /// </summary>
        public Boolean IsIncludeForeignKeys
        {
            get { return isIncludeForeignKeys; }
            set
            {
                if (isIncludeForeignKeys != value)
                {
                    isIncludeForeignKeys = value;
                    OnPropertyChanged(() => this.IsIncludeForeignKeys);
                }
            }
        }


        /// <summary>
        /// A different list instance, compared by reference, is stored, notified, and has each
        /// item's DescriptionUpdated hooked to column_DescriptionUpdated; the same instance is
        /// ignored. Items added to or removed from the list later change no subscription and raise
        /// no notification, so ColumnsVisibility refreshes only when the list is replaced.
        /// </summary>
        public List<ColumnItem> Columns
        {
            get { return columns; }
            set
            {
                if (columns != value)
                {
                    columns = value;
                    OnPropertyChanged(() => this.Columns);
                    // ColumnsVisibility is derived from the list, so it is notified whenever the
                    // list is replaced.
                    OnPropertyChanged(() => this.ColumnsVisibility);


                    // A null or empty list is still stored and notified but has nothing to
                    // subscribe.
                    if (Columns != null && Columns.Count > 0)
                    {
                        foreach (ColumnItem column in Columns)
                            column.DescriptionUpdated += new EventHandler(column_DescriptionUpdated);
                    }
                }
            }
        }

        /// <summary>
        /// Спавочно. Объект имеет дочерние элементы или нет?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean ColumnsVisibility
        {
            // Computed on each read and marked XmlIgnore so it is not serialized; null and empty
            // both give false, while a list of 3 columns gives true.
            get
            {
                if (Columns == null) return false;
                return Columns.Count > 0;
            }
        }

        /// <summary>
        /// Same pattern as Columns: a new instance is stored, Indexes and IndexesVisibility are
        /// notified, and each item present is hooked to index_DescriptionUpdated.
        /// </summary>
        public List<IndexItem> Indexes
        {
            get { return indexes; }
            set
            {
                if (indexes != value)
                {
                    indexes = value;
                    OnPropertyChanged(() => this.Indexes);
                    OnPropertyChanged(() => this.IndexesVisibility);

                    if (Indexes != null && Indexes.Count > 0)
                    {
                        foreach (IndexItem index in Indexes)
                            index.DescriptionUpdated += new EventHandler(index_DescriptionUpdated);
                    }
                }
            }
        }

        /// <summary>
        /// Спавочно. Объект имеет дочерние элементы или нет?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean IndexesVisibility
        {
            // Null or empty gives false, as for ColumnsVisibility.
            get
            {
                if (Indexes == null) return false;
                return Indexes.Count > 0;
            }
        }

        /// <summary>
        /// Same pattern as Columns, hooking each trigger present at assignment to
        /// trigger_DescriptionUpdated.
        /// </summary>
        public List<TriggerItem> Triggers
        {
            get { return triggers; }
            set
            {
                if (triggers != value)
                {
                    triggers = value;
                    OnPropertyChanged(() => this.Triggers);
                    OnPropertyChanged(() => this.TriggersVisibility);

                    if (Triggers != null && Triggers.Count > 0)
                    {
                        foreach (TriggerItem trigger in Triggers)
                            trigger.DescriptionUpdated += new EventHandler(trigger_DescriptionUpdated);
                    }
                }
            }
        }

        /// <summary>
        /// Спавочно. Объект имеет дочерние элементы или нет?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean TriggersVisibility
        {
            get
            {
                if (Triggers == null) return false;
                return Triggers.Count > 0;
            }
        }
        /// <summary>
        /// Same pattern as Columns, hooking each foreign key present at assignment to
        /// foreignKey_DescriptionUpdated.
        /// </summary>
        public List<ForeignKeyItem> ForeignKeys
        {
            get { return foreignKeys; }
            set
            {
                if (foreignKeys != value)
                {
                    foreignKeys = value;
                    OnPropertyChanged(() => this.ForeignKeys);
                    OnPropertyChanged(() => this.ForeignKeysVisibility);

                    if (ForeignKeys != null && ForeignKeys.Count > 0)
                    {
                        foreach (ForeignKeyItem foreignKey in ForeignKeys)
                            foreignKey.DescriptionUpdated += new EventHandler(foreignKey_DescriptionUpdated);
                    }
                }
            }
        }

        /// <summary>
        /// Спавочно. Объект имеет дочерние элементы или нет?
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean ForeignKeysVisibility
        {
            get
            {
                if (ForeignKeys == null) return false;
                return ForeignKeys.Count > 0;
            }
        }

        #endregion

        #region Event


        /// <summary>
        /// Описание колонки откорректировано
        /// </summary>
        public event ObjectDescriptionUpdatedDelegate ColumnDescriptionUpdated;

        /// <summary>
        /// Описание ивдекса откорректировано
        /// </summary>
        public event ObjectDescriptionUpdatedDelegate IndexDescriptionUpdated;

        /// <summary>
        /// Описание триггера откорректировано
        /// </summary>
        public event ObjectDescriptionUpdatedDelegate TriggerDescriptionUpdated;

        /// <summary>
        /// Описание FK откорректировано
        /// </summary>
        public event ObjectDescriptionUpdatedDelegate ForeignKeyDescriptionUpdated;
        #endregion

        #region Event Handler
        /// <summary>
        /// Forwards a foreign key's notice: the table becomes the sender and the foreign key, the
        /// original sender, is passed as item, while the EventArgs are dropped. With no subscribers
        /// nothing happens.
        /// </summary>
        private void foreignKey_DescriptionUpdated(object sender, EventArgs e)
        {
            if (this.ForeignKeyDescriptionUpdated != null) this.ForeignKeyDescriptionUpdated(this, sender);
        }

        /// <summary>
        /// Forwards a trigger's notice in the same way, with the trigger as item.
        /// </summary>
        private void trigger_DescriptionUpdated(object sender, EventArgs e)
        {
            if (this.TriggerDescriptionUpdated != null) this.TriggerDescriptionUpdated(this, sender);
        }

        /// <summary>
        /// Forwards an index's notice in the same way, with the index as item.
        /// </summary>
        private void index_DescriptionUpdated(object sender, EventArgs e)
        {
            if (this.IndexDescriptionUpdated != null) this.IndexDescriptionUpdated(this, sender);
        }

        /// <summary>
        /// Forwards a column's notice in the same way, with the column as item.
        /// </summary>
        private void column_DescriptionUpdated(object sender, EventArgs e)
        {
            if (this.ColumnDescriptionUpdated != null) ColumnDescriptionUpdated(this, sender);
        }
        #endregion
    }
}
