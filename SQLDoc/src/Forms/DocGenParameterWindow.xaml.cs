/*
 * Code-behind of the window where the user picks the documentation format, the output options and
 * a style before generation. It keeps one settings control per format and exposes the current one
 * through SettingsControl, which it changes when the Parameters model reports a change to one of
 * three names and the matching IsHTML, IsDOC or IsPDF flag is true. Each command is created on
 * first access and wraps a call to one method of the window. The constructor prepares the controls
 * and the model before the XAML is built, then loads saved styles through SettingsManager.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SQLDoc.Classes.Settings;
using SQLDoc.Controls;
using SQLManager.DocGenClasses;
using MVVMHelper;
using SQLManager.Styles;

namespace SQLDoc.Forms
{
    /// <summary>
    /// Interaction logic for DocGenParameterWindow.xaml
    /// </summary>
    public partial class DocGenParameterWindow : Window, System.ComponentModel.INotifyPropertyChanged
    {
        #region NotifyPropertyChanged Implementation

        /// <summary>
        /// Raises PropertyChanged using the member name taken from a lambda such as () =&gt;
        /// SettingsControl.
        /// </summary>
        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> action)
        {
            var propertyName = GetPropertyName(action);
            OnPropertyChanged(propertyName);
        }

        private static string GetPropertyName<T>(System.Linq.Expressions.Expression<Func<T>> action)
        {
            // The cast throws InvalidCastException for any lambda body that is not a member
            // access.
            var expression = (System.Linq.Expressions.MemberExpression)action.Body;
            string propertyName = expression.Member.Name;
            return propertyName;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps the null check and the call on the same delegate.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion NotifyPropertyChanged Implementation

        #region Private Properties

        /// <summary>
        /// This is one of the three settings controls. It is typed object, so any of them can be
        /// assigned.
        /// </summary>
        private object _SettingsControl;
        private RelayCommand _BrowseCommand;
        private RelayCommand _StartCommand;
        private RelayCommand _CancelCommand;
        private RelayCommand _NewStyleCommand;
        private RelayCommand _UpdateStyleCommand;
        private RelayCommand _StyleManagerCommand;

        #endregion Private Properties

        #region Properties

        public string MenuItemGenerateDocumentationText
        {
            get
            {
                // The variable name is the verbatim literal as written, line break and spaces
                // included, looked up under the MenuItemGenerateDocumentation section.
                return global::Language.LanguageManager.GetLanguageVariableValue($"{LanguageConstants.Constants.MenuItemGenerateDocumentation}", @"عقذﭐﭜﭺﯗ
                                                                                                                                             DaysSOWCKO5mBA==");
            }
        }
        public string SaveInTextBlock
        {
            get
            {
                // Looked up under the Form section. The variable name is decoded on every read.
                return global::Language.LanguageManager.GetLanguageVariableValue($"{CommonLanguageConstants.Constants.Form}", StringProtection.StringDecryptor.DecryptStringUTF8("2a/Mvis+4qQWdSQWINy4"));
            }
        }
        public string FormatTextBlock
        {
            get
            {
                return global::Language.LanguageManager.GetLanguageVariableValue($"{CommonLanguageConstants.Constants.Common}", $"{CommonLanguageConstants.Constants.htmlRadioButton}");
            }
        }
        public string BrowseButton
        {
            get
            {
                // "Browse" is the variable name, looked up under a decoded section. The localized
                // result is then placed into a decoded format string.
                return string.Format(StringProtection.StringDecryptor.DecryptStringUTF8("SnhypZcHFA=="), global::Language.LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("DaE9DaysSOWCKO5mBA=="), "Browse"));
            }
        }
        public string StartButton
        {
            get
            {
                // The key is the verbatim literal under the Common section, with its embedded line
                // break kept.
                return global::Language.LanguageManager.GetLanguageVariableValue($"{CommonLanguageConstants.Constants.Common}", @"زؽﮭﯛﯹﭣ
                                                                                                          eowqeQOtpwRMScIJ/cwhLQ==");
            }
        }
        public string CancelButton
        {
            get
            {
                return global::Language.LanguageManager.GetLanguageVariableValue($"{CommonLanguageConstants.Constants.Common}", $"{CommonLanguageConstants.Constants.ButtonCancel}");
            }
        }

        public string OpenDocCheckBox
        {
            get
            {
                // Both the section and the variable name are unusual strings: the first is decoded
                // at run time, and the second is a verbatim literal passed unchanged.
                return global::Language.LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("eowqeQOtpwRMScIJ/cwhLQ=="), @"غؼﭦﭼﭮﭺﭺ
                                                                                                                                                     /oH1QicKMFWa5bw6TNze");
            }
        }
        public string HTMLRadioButton
        {
            get
            {
                return global::Language.LanguageManager.GetLanguageVariableValue($"{CommonLanguageConstants.Constants.Common}", StringProtection.StringDecryptor.DecryptStringUTF8("dW9I0sfi5rhiUSCyxMA8"));
            }
        }
        public string DOCRadioButton
        {
            get
            {
                return global::Language.LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("/oH1QicKMFWa5bw6TNze"), @"°عﯦﮄﯘﯰﯜﯞﭴﯪ
                                                                                                             l+oH1QicKMFWa5bw6TNze");
            }
        }
        public string PDFRadioButton
        {
            get
            {
                return global::Language.LanguageManager.GetLanguageVariableValue($"{CommonLanguageConstants.Constants.Common}", $"{CommonLanguageConstants.Constants.pdfRadioButton}");
            }
        }
        public string StyleTextBlock
        {
            get
            {
                return global::Language.LanguageManager.GetLanguageVariableValue($"{LanguageConstants.Constants.DocGenerationParameterWindow}", $"{LanguageConstants.Constants.Style}");
            }
        }

        /// <summary>
        /// Created once in ResetProperties and kept for the window's lifetime, so options typed
        /// into a control survive switching to another format and back.
        /// </summary>
        public HTMLSettingsControl HTMLSettingsControl
        {
            get;
            set;
        }

        public DOCSettingsControl DOCSettingsControl
        {
            get;
            set;
        }

        public PDFSettingsControl PDFSettingsControl
        {
            get;
            set;
        }

        /// <summary>
        /// The comparison is by reference, so reassigning the control already shown raises no
        /// event.
        /// </summary>
        public object SettingsControl
        {
            get
            {
                return _SettingsControl;
            }
            set
            {
                if (_SettingsControl != value)
                {
                    _SettingsControl = value;
                    OnPropertyChanged(() => SettingsControl);
                }
            }
        }

        /// <summary>
        /// ResetProperties subscribes to this instance's PropertyChanged, so the format switching
        /// follows only the model assigned there.
        /// </summary>
        public DocGenParameterModel Parameters
        {
            get;
            set;
        }

        public RelayCommand BrowseCommand
        {
            get
            {
                // Created on first read and then cached, so every binding gets the same
                // RelayCommand instance.
                return _BrowseCommand ?? (_BrowseCommand = new RelayCommand(() => BrowseOutputFolder()));
            }
        }

        public RelayCommand StartCommand
        {
            get
            {
                return _StartCommand ?? (_StartCommand = new RelayCommand(() => StartDocumentation()));
            }
        }


        public RelayCommand CancelCommand
        {
            get
            {
                return _CancelCommand ?? (_CancelCommand = new RelayCommand(() => Cancel()));
            }
        }

        public RelayCommand NewStyleCommand
        {
            get
            {
                return _NewStyleCommand ?? (_NewStyleCommand = new RelayCommand(() => NewStyle()));
            }
        }

        public RelayCommand UpdateStyleCommand
        {
            get
            {
                return _UpdateStyleCommand ?? (_UpdateStyleCommand = new RelayCommand(() => UpdateStyle()));
            }
        }

        public RelayCommand StyleManagerCommand
        {
            get
            {
                return _StyleManagerCommand ?? (_StyleManagerCommand = new RelayCommand(() => StyleManager()));
            }
        }

        #endregion Properties

        public DocGenParameterWindow()
        {
            // Must run before InitializeComponent, so Parameters, the three controls and
            // SettingsControl already exist when the XAML bindings are first evaluated.
            ResetProperties();

            InitializeComponent();
            // Runs last, after the visual tree exists.
            LoadStyles();
        }

        private void LoadStyles()
        {
            // A missing file, or one that Load deletes after a FormatException, gives null, and a
            // new empty StyleManager is used instead.
            Styles = SettingsManager.Load<StyleManager>(StylesFileName) ?? new StyleManager();
        }

        /// <summary>
        /// The file name is decoded on every read of the property.
        /// </summary>
        private static string StylesFileName { get { return StringProtection.StringDecryptor.DecryptStringUTF8("Q4DnaOBdginvqx0="); } }

        #region Methods

        private void ResetProperties()
        {
            Parameters = new DocGenParameterModel();

            HTMLSettingsControl = new HTMLSettingsControl();
            DOCSettingsControl = new DOCSettingsControl();
            PDFSettingsControl = new PDFSettingsControl();

            // HTML is shown first whatever the model's initial flags are.
            // Parameters_PropertyChanged reacts only to later changes.
            SettingsControl = HTMLSettingsControl;

            // The subscription comes after the controls are created, so the handler never assigns
            // a null control.
            Parameters.PropertyChanged += Parameters_PropertyChanged;
        }

        /// <summary>
        /// The three checks are independent. Each compares the changed name with a decoded name and
        /// switches only when the paired flag is now true, so a notification for a flag turning
        /// false leaves SettingsControl alone. Example: going from HTML to PDF, if the model raises
        /// a change for each flag, the HTML check finds IsHTML false and does nothing, and the PDF
        /// check finds IsPDF true and shows PDFSettingsControl.
        /// </summary>
        void Parameters_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == StringProtection.StringDecryptor.DecryptStringUTF8("YFJ3jF5gQg=="))
            {
                if (Parameters.IsHTML)
                {
                    SettingsControl = HTMLSettingsControl;
                }
            }

            if (e.PropertyName == StringProtection.StringDecryptor.DecryptStringUTF8("jKojnNMW"))
            {
                if (Parameters.IsDOC)
                {
                    SettingsControl = DOCSettingsControl;
                }
            }

            if (e.PropertyName == StringProtection.StringDecryptor.DecryptStringUTF8("K2ZYW7vY"))
            {
                if (Parameters.IsPDF)
                {
                    SettingsControl = PDFSettingsControl;
                }
            }
        }

        #endregion Methods
    }
}
