/*
 * A tree view item that adds no state of its own to BaseTreeViewItem; everything it adds is
 * read-only caption text. Each caption getter passes two strings from
 * StringDecryptor.DecryptStringUTF8 to LanguageManager.GetLanguageVariableValue and returns the
 * result. Both calls run again on every read, so the text is whatever LanguageManager returns at
 * that moment.
 */
using System;
using Language;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;


namespace SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems
{
    [Serializable()]
    public class DefaultItem : BaseTreeViewItem
    {
        #region ================  CONSTRUCTORS  ================

        /// <summary>
        /// Chains to the full constructor with id 0 and empty strings, so both constructors take
        /// the same path into the base.
        /// </summary>
        public DefaultItem()
            : this(0, string.Empty, string.Empty, string.Empty, string.Empty)
        {

        }

        /// <summary>
        /// All five arguments go straight to BaseTreeViewItem, along with a fixed false for its
        /// last parameter.
        /// </summary>
        public DefaultItem(int Id, string Schema, string Name, string SQLScript, string Description)
            : base(Id, Schema, Name, SQLScript, Description, false)
        {

        }

        #endregion



        #region ================  PROPERTIES  ================

        /// <summary>
        /// These caption properties have no setter and no backing field, so they carry nothing into
        /// serialized data.
        /// </summary>
        public string ExpanderPropertiesName
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("QLza9a5uaj/8TJz2G4wmXw=="), StringProtection.StringDecryptor.DecryptStringUTF8("QLza9a5uaj/8TJz2G4wmXw==")); }
        }


        /// <summary>
        /// Returns the name of the ColumnName in the detail page.
        /// </summary>
        public string ColumnHeaderName
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("sGvdyOY/arJM"), StringProtection.StringDecryptor.DecryptStringUTF8("RY8YIncSFgiS4VDiFBCM")); }
        }

        /// <summary>
        /// Returns the name of the ColumnValue in the detail page.
        /// </summary>
        public string ColumnHeaderValue
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("EP+l6E8/4HEXSf4qGkGrHA=="), StringProtection.StringDecryptor.DecryptStringUTF8("6l0rQefcJnyJQyL8YNGE+Q==")); }
        }

        /// <summary>
        /// Returns the name of the ColumnIsChecked in the detail page.
        /// </summary>
        public string ColumnHeaderIsChecked
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("qRZLGxWPfZA7kUGewjtaFA=="), StringProtection.StringDecryptor.DecryptStringUTF8("qRZLGxWPfZA7kUGewjtaFA==")); }
        }



        public string ExpanderSQLScript
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("bXlkJ2H+fb9nSJi5DpGAhw=="), StringProtection.StringDecryptor.DecryptStringUTF8("bXlkJ2H+fb9nSJi5DpGAhw==")); }
        }

        #endregion
    }
}
