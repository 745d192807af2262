/*
 * A tree view item for a function. Besides the base data, it keeps an EFunctionType, an
 * include-parameters flag and a list of FunctionParameter entries. Its setters raise
 * OnPropertyChanged only when the value differs. Replacing the Parameters list also raises a
 * change for ParametersVisibility, the derived flag that tells whether any parameters exist. The
 * caption getters fetch their text through LanguageManager.GetLanguageVariableValue, using
 * arguments from StringDecryptor.DecryptStringUTF8, on every read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Language;
using DBWrapper.Classes;
using SQLManager.SQLDocClasses.TreeViewObjects.BaseItems;
using DBTypes.Enums;


namespace SQLManager.SQLDocClasses.TreeViewObjects.TreeViewItems
{
    [Serializable()]
    public class FunctionItem : BaseTreeViewItem
    {
        #region ================  MEMBERS  ================

        private EFunctionType type;
        private bool isIncludeParameters;
        /// <summary>
        /// This is null only if a caller assigns null to Parameters; both constructors leave a new
        /// empty list here.
        /// </summary>
        private List<FunctionParameter> parameters;

        #endregion



        #region ================  CONSTRUCTORS  ================

        /// <summary>
        /// Sets the type to EFunctionType.Unknown and otherwise matches the full constructor, with
        /// id 0 and empty strings.
        /// </summary>
        public FunctionItem()
            : this(0, string.Empty, string.Empty, string.Empty, string.Empty, EFunctionType.Unknown)
        {

        }

        public FunctionItem(int Id, string Schema, string Name, string SQLScript, string Description, EFunctionType Type)
            : base(Id, Schema, Name, SQLScript, Description, false)
        {
            this.Type = Type;
            // The field defaults to false, so setting true here always raises a change
            // notification during construction.
            IsIncludeParameters = true;
            // Each instance gets its own fresh list, so ParametersVisibility stays false until a
            // list with entries is assigned, and no list is shared between items.
            Parameters = new List<FunctionParameter>();
        }

        #endregion



        #region ================  PROPERTIES  ================

        /// <summary>
        /// Caption text only, with no setter. Each read calls DecryptStringUTF8 twice and
        /// LanguageManager once, and the other caption getters below work the same way.
        /// </summary>
        public string ExpanderPropertiesName
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("TJFs9CaN8xE9QoqxAua4w=="), StringProtection.StringDecryptor.DecryptStringUTF8("TJFs9CaN8xE9QoqxAua4w==")); }
        }

        public string ExpanderSQLScript
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("bXlkJ2H+fb9nSJi5DpGAhw=="), StringProtection.StringDecryptor.DecryptStringUTF8("bXlkJ2H+fb9nSJi5DpGAhw==")); }
        }

        public string ColumnHeaderName
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("DqvrZig1HDAG"), StringProtection.StringDecryptor.DecryptStringUTF8("62uuND0QQNJUR4JkoipS")); }
        }

        public string ColumnHeaderValue
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("oUjGB5QJsojYD8ZhS2+Z7VLL"), StringProtection.StringDecryptor.DecryptStringUTF8("4U+UNiOmGizOfVye2PQQ==")); }
        }

        public string ColumnHeaderIsChecked
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("qRZLGxWPfZA7kUGewjtaFA=="), StringProtection.StringDecryptor.DecryptStringUTF8("qRZLGxWPfZA7kUGewjtaFA==")); }
        }




        /// <summary>
        /// Gets the name of the expander parameters.
        /// </summary>
        public string ExpanderParameters
        {
            // Follows the same caption pattern, this time for the parameter section heading.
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
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("50tOaKUhl4qiuAI="), StringProtection.StringDecryptor.DecryptStringUTF8("oUjGB5QJsojYD8ZhS2+Z7VLL")); }
        }

        /// <summary>
        /// Returns the name of the Mode column.
        /// </summary>
        public string ColumnHeaderMode
        {
            get { return LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("GkoJRnsPXAzq"), StringProtection.StringDecryptor.DecryptStringUTF8("oUjGB5QJsojYD8ZhS2+Z7VLL")); }
        }


        /// <summary>
        /// Gets or sets the Type of the function.
        /// </summary>
        public EFunctionType Type
        {
            get { return type; }
            set
            {
                // This is an enum comparison, so assigning the current type again raises nothing.
                if (type != value)
                {
                    type = value;
                    OnPropertyChanged(() => Type);
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag for including the parameters when generating the script in this function.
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
        /// Gets or sets the Input and/or Output parameters for the function.
        /// </summary>
        public List<FunctionParameter> Parameters
        {
            get { return parameters; }
            set
            {
                // Compares list references, so adding or removing items in the current list raises
                // no change. Only assigning another list, or null, sends a notification.
                if (parameters != value)
                {
                    parameters = value;
                    OnPropertyChanged(() => Parameters);
                    // ParametersVisibility is computed from Parameters, so it must be announced
                    // here for a bound view to re-read it.
                    OnPropertyChanged(() => ParametersVisibility);
                }
            }
        }

        /// <summary>
        /// Gets if the function has parameters.
        /// </summary>
        [XmlIgnore]
        public bool ParametersVisibility
        {
            // [XmlIgnore] keeps this derived value out of XML output. For example, null gives
            // false, an empty list gives false, and a list of two parameters gives true.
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
