/*
 * Code-behind of the WPF control that holds the PDF output options: a file name, a time-stamp flag
 * and their localized label texts. Both option properties raise PropertyChanged only on a real
 * change, taking the property name from a lambda. The constructor creates the visual tree and then
 * resets the options. DocGenParameterWindow swaps this control in when the PDF format is selected.
 */
using SQLManager.DocGenClasses;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SQLDoc.Controls
{
    /// <summary>
    /// Interaction logic for PDFSettingsControl.xaml
    /// </summary>
    public partial class PDFSettingsControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {

        #region NotifyPropertyChanged Implementation

        /// <summary>
        /// Reduces an expression such as () =&gt; UseTimeStamp to the text "UseTimeStamp" before
        /// raising the event.
        /// </summary>
        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> action)
        {
            var propertyName = GetPropertyName(action);
            OnPropertyChanged(propertyName);
        }

        private static string GetPropertyName<T>(System.Linq.Expressions.Expression<Func<T>> action)
        {
            // Only member-access lambdas work here. Any other body makes the cast throw
            // InvalidCastException.
            var expression = (System.Linq.Expressions.MemberExpression)action.Body;
            string propertyName = expression.Member.Name;
            return propertyName;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The local copy keeps the null check and the call on the same delegate, even if a
            // subscriber leaves in between.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion NotifyPropertyChanged Implementation

        #region Private Properties

        /// <summary>
        /// Backing fields for the bound options. Assigning them directly bypasses PropertyChanged.
        /// </summary>
        private string _FileName;
        private bool _UseTimeStamp;

        #endregion Private Properties

        #region Properties

        public string FileNameTextBlock
        {
            get
            {
                // The label comes from the HTMLSettingsControl section using the "File name" key,
                // so it shares its entry with the HTML settings texts.
                return global::Language.LanguageManager.GetLanguageVariableValue($"{LanguageConstants.Constants.HTMLSettingsControl}", $"{LanguageConstants.Constants.FileName_}");
            }
        }

        public string TimeStampCheckBox
        {
            get
            {
                // The section name is decoded each time, and the variable name is the constant's
                // value "Append a time stamp".
                return global::Language.LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("O5MGH9vXMpuaufIkQ1A2XRoe"), $"{CommonLanguageConstants.Constants.AppendTimeStampToFile}");
            }
        }

        public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                // Equal values, including null compared with null, produce no notification.
                if (_FileName != value)
                {
                    _FileName = value;
                    OnPropertyChanged(() => FileName);
                }
            }
        }

        public bool UseTimeStamp
        {
            get
            {
                return _UseTimeStamp;
            }
            set
            {
                if (_UseTimeStamp != value)
                {
                    _UseTimeStamp = value;
                    // The event fires only after the field changes, so handlers that read
                    // UseTimeStamp see the new value.
                    OnPropertyChanged(() => UseTimeStamp);
                }
            }
        }

        #endregion Properties

        public PDFSettingsControl()
        {
            InitializeComponent();

            // Called after the XAML is loaded. Only the change of FileName from null to empty
            // raises an event, because UseTimeStamp already starts false.
            ResetProperties();
        }

        #region Methods

        private void ResetProperties()
        {
            FileName = string.Empty;
            UseTimeStamp = false;
        }

        #endregion Methods
    }
}
