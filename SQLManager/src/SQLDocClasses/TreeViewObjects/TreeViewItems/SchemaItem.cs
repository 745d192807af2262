/*
 * Represents a schema node of the tree. Its id, schema, name, SQL script and description go to
 * BaseTreeViewItem unchanged, and it adds read-only captions for its property and script groups
 * and for grid column headers. Each caption is fetched from LanguageManager through
 * GlobalConfiguration.Translator every time it is read, so nothing is cached and a changed
 * translator shows on the next read.
 */
using Language;
using SQLManager.SQLDocClasses.Statics;
using System;

namespace SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems
{
    [Serializable]
    public class SchemaItem : BaseItems.BaseTreeViewItem
    {
        #region Constructors
        /// <summary>
        /// Chains to the full constructor with Id 0 and empty strings for all four text values.
        /// </summary>
        public SchemaItem()
            : this(0, String.Empty, String.Empty, String.Empty, String.Empty)
        {
        }

        public SchemaItem(Int32 Id, String Schema, String Name, String SQLScript, String Description)
            : base(Id, Schema, Name, SQLScript, Description, false)
        {
        }
        #endregion


        #region Location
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
        /// <summary>
        /// Header texts are looked up by key in the same way on every read; each key is the
        /// property name with an underscore after its ColumnHeader prefix.
        /// </summary>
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
        #endregion
    }
}
