using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Language;
using DBWrapper.Classes;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;


namespace SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems
{
    [Serializable()]
    public class StoredProcedureItem : BaseTreeViewItem
    {
        #region ================  MEMBERS  ================

        private bool isIncludeParameters;
        private List<StoredProcedureParameter> parameters;

        #endregion



        #region ================  CONSTRUCTORS  ================

        public StoredProcedureItem()
            : this(0, string.Empty, string.Empty, string.Empty, string.Empty)
        {

        }

        public StoredProcedureItem(int Id, string Schema, string Name, string SQLScript, string Description)
            : base(Id, Schema, Name, SQLScript, Description, false)
        {
            IsIncludeParameters = true;
            Parameters = new List<StoredProcedureParameter>();
        }

        #endregion



        #region ================  PROPERTIES  ================

        public string ExpanderPropertiesName
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("TJFs9CaN8xE9QoqxAua4"), StringProtection.StringDecryptor.DecryptStringUTF8("1K2doaaT8enVMCc9wcEF")); }
        }

        public string ExpanderSQLScript
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("bXlkJ2H+fb9nSJi5DpGAhw=="), StringProtection.StringDecryptor.DecryptStringUTF8("bXlkJ2H+fb9nSJi5DpGAhw==")); }
        }

        /// <summary>
        /// Returns the name of the ColumnName in the detail page.
        /// </summary>
        public string ColumnHeaderName
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("6l0rQefcJnyJQyL8YNGE+Q=="), StringProtection.StringDecryptor.DecryptStringUTF8("bW1EcwPkI09/")); }
        }

        /// <summary>
        /// Returns the name of the ColumnValue in the detail page.
        /// </summary>
        public string ColumnHeaderValue
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("EP+l6E8/4HEXSf4qGkGrHA=="), StringProtection.StringDecryptor.DecryptStringUTF8("4U+UNiOmGizOfVye2PQQ")); }
        }

        /// <summary>
        /// Returns the name of the ColumnIsChecked in the detail page.
        /// </summary>
        public string ColumnHeaderIsChecked
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("qRZLGxWPfZA7kUGewjtaFA=="), StringProtection.StringDecryptor.DecryptStringUTF8("qRZLGxWPfZA7kUGewjtaFA==")); }
        }




        /// <summary>
        /// Gets the name of the expander parameters.
        /// </summary>
        public string ExpanderParameters
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("5WMAevnuzPn4tue7li5o"), StringProtection.StringDecryptor.DecryptStringUTF8("5WMAevnuzPn4tue7li5o")); }
        }

        /// <summary>
        /// Returns the name of the Type column.
        /// </summary>
        public string ColumnHeaderType
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("oUjGB5QJsojYD8ZhS2+Z7VLL"), StringProtection.StringDecryptor.DecryptStringUTF8("oUjGB5QJsojYD8ZhS2+Z7VLL")); }
        }

        /// <summary>
        /// Returns the name of the Length column.
        /// </summary>
        public string ColumnHeaderLength
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("8STYC9W1bP2OG+Tu0+05/A=="), StringProtection.StringDecryptor.DecryptStringUTF8("RY8YIncSFgiS4VDiFBCM")); }
        }

        /// <summary>
        /// Returns the name of the Mode column.
        /// </summary>
        public string ColumnHeaderMode
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("FK5nAKFh0rbo"), StringProtection.StringDecryptor.DecryptStringUTF8("IU9U9mNmWuwOvZxeGLRQ")); }
        }


        /// <summary>
        /// Gets or sets the flag for including the parameters when generating the script in this stored procedure.
        /// </summary>
        public bool IsIncludeParameters
        {
            get { return isIncludeParameters; }
            set
            {
                if (isIncludeParameters != value)
                {
                    isIncludeParameters = value;
                    OnPropertyChanged(() => IsIncludeParameters);
                }
            }
        }

        /// <summary>
        /// Gest or sets the store procedure paramteres.
        /// </summary>
        public List<StoredProcedureParameter> Parameters
        {
            get { return parameters; }
            set
            {
                if (parameters != value)
                {
                    parameters = value;
                    OnPropertyChanged(() => Parameters);
                    OnPropertyChanged(() => ParametersVisibility);
                }
            }
        }

        /// <summary>
        /// Gets if the stored procedure has parameters.
        /// </summary>
        [XmlIgnore]
        public bool ParametersVisibility
        {
            get
            {
                if (Parameters == null)
                    return false;

                return Parameters.Count > 0;
            }
        }

        #endregion
    }
}
