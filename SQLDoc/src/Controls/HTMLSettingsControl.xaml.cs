/*
 * Code-behind of the WPF control for the HTML output options. It exposes localized label texts and
 * one HTMLSettingsModel for the XAML to bind to. Unlike the DOC and PDF controls, it does not
 * implement change notification, so later replacements of HTMLSettings are not signalled to
 * bindings.
 */
using System.Windows;
using System.Windows.Controls;
using SQLManager.DocGenClasses;
using SQLManager.Styles;
using LanverixBaseLib;

namespace SQLDoc.Controls
{
    /// <summary>
    /// Interaction logic for HTMLSettingsControl.xaml
    /// </summary>
    public partial class HTMLSettingsControl : UserControl
    {

        #region Properties

        public string SubFolderTextBlock
        {
            get
            {
                // The section is the HTMLSettingsControl key. The variable name is decoded every
                // time the getter runs.
                return global::Language.LanguageManager.GetLanguageVariableValue($"{LanguageConstants.Constants.HTMLSettingsControl}", StringProtection.StringDecryptor.DecryptStringUTF8("f4sisOEsDF6o20aYjhae"));
            }
        }

        public string UseFramesCheckBox
        {
            get
            {
                // The section name is decoded on each read. The variable name is the verbatim
                // literal, line break and spaces included.
                return global::Language.LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("dGaj+SaeLMExnVe0lVYoi7S4"), @"ذؿﭠﭼﭮﮰﯜ
                                                                                                         FaO3103ymVma2m5Bv3ipHQ==");
            }
        }

        public string TimeStampCheckBox
        {
            get
            {
                return global::Language.LanguageManager.GetLanguageVariableValue(CommonLanguageConstants.Constants.Common, $"{CommonLanguageConstants.Constants.AppendTimeStampToFile}");
            }
        }

        /// <summary>
        /// DocGenParameterWindow keeps one instance of this control for its lifetime, so this model
        /// keeps what the user entered while other formats are shown.
        /// </summary>
        public HTMLSettingsModel HTMLSettings
        {
            get;
            set;
        }

        #endregion Properties

        public HTMLSettingsControl()
        {
            // The model is created before InitializeComponent, so XAML bindings to HTMLSettings
            // find an object when the tree is built.
            HTMLSettings = new HTMLSettingsModel();

            InitializeComponent();
        }
    }
}
