/*
 * Holds the string constants that the windows and controls pass as section and variable names when
 * they look up localized text through the language manager. The classes hold no state and no
 * logic.
 */
namespace SQLDoc
{
    /// <summary>
    /// The language keys of the app's windows, and the default texts shown under them
    /// </summary>
    public static class LanguageConstants
    {
        public static class Constants
        {
            public const string DocGenerationParameterWindow = "DocGenerationParameterWindow";
            public const string HTMLSettingsControl = "HTMLSettingsControl";
            public const string MenuItemGenerateDocumentation = "MenuItemGenerateDocumentation";
            public const string Style = "Style";
            /// <summary>
            /// The value contains a space, so it matches only a language entry whose key is spelled
            /// the same way. PDFSettingsControl passes it as the variable name under the
            /// HTMLSettingsControl section.
            /// </summary>
            public const string FileName_ = "File name";
        }
    }

    /// <summary>
    /// Common and Form are used as section names. The other constants are variable names looked up
    /// under those sections.
    /// </summary>
    public static class CommonLanguageConstants
    {
        public static class Constants
        {
            public const string Common = "Common";
            public const string Form = "Form";
            public const string htmlRadioButton = "HTML";
            public const string pdfRadioButton = "PDF";
            public const string ButtonCancel = "Cancel";
            public const string AppendTimeStampToFile = "Append a time stamp";
        }
    }
}
