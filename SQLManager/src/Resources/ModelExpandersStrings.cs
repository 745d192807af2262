/*
 * Language keys under which the tree's expander, include and column header captions are looked up,
 * plus the name of the checked property.
 */
namespace SQLManager.Resources
{
    /// <summary>
    /// Language keys of the tree's captions (the texts are in the language files), and the property
    /// name the tree's items watch.
    /// </summary>
    public static class ModelExpandersStrings
    {
        /// <summary>
        /// Must match the checked property's name exactly, because BaseTreeViewRoot compares each
        /// PropertyChanged name with this value; if the two differ, checks stop travelling between
        /// roots, items and sub roots.
        /// </summary>
        public const string IS_CHECKED = "IsChecked";
        public const string EXPANDER_NAME_PROGRAMMABILITY = "Expander_Name_Programmability";
        public const string EXPANDER_NAME_STORED_PROCEDURES = "Expander_Name_StoredProcedures";
        public const string EXPANDER_NAME_FUNCTIONS = "Expander_Name_Functions";
        public const string EXPANDER_OBJECTS_STORED_PROCEDURES = "Expander_Objects_StoredProcedures";
        public const string EXPANDER_OBJECTS_FUNCTIONS = "Expander_Objects_Functions";
        public const string EXPANDER_INCLUDES = "Expander_Includes";
        public const string INCLUDE_PARAMETERS = "Include_Parameters";
        public const string INCLUDE_PROPERTIES = "Include_Properties";
        public const string INCLUDE_STORED_PROCEDURE_PROPERTIES = "Include_StoredProcedure_Properties";
        public const string INCLUDE_FUNCTION_PROPERTIES = "Include_Function_Properties";
        public const string COLUMN_HEADER_RULE_NAME = "ColumnHeader_Rule_Name";
        public const string COLUMN_HEADER_RULE_DESCRIPTION = "ColumnHeader_Rule_Description";
    }
}
