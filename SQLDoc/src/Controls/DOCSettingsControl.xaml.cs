/*
 * Code-behind of the WPF control that holds the DOC output options: a file name and a time-stamp
 * flag, plus localized label texts for the XAML to bind. FileName and UseTimeStamp raise
 * PropertyChanged only when the value really changes, and they name the property through a lambda
 * rather than a literal string. The constructor builds the visual tree first and then resets both
 * options. DocGenParameterWindow creates one instance and shows it while the DOC format is
 * selected.
 */
using SQLManager.DocGenClasses;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SQLDoc.Controls
{
    /// <summary>
    /// Interaction logic for DOCSettingsControl.xaml
    /// </summary>
    public partial class DOCSettingsControl : UserControl, System.ComponentModel.INotifyPropertyChanged
    {
        #region NotifyPropertyChanged Implementation

        /// <summary>
        /// Turns an expression such as () =&gt; FileName into the text "FileName" and raises
        /// PropertyChanged with it.
        /// </summary>
        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> action)
        {
            var propertyName = GetPropertyName(action);
            OnPropertyChanged(propertyName);
        }

        private static string GetPropertyName<T>(System.Linq.Expressions.Expression<Func<T>> action)
        {
            // The cast throws InvalidCastException when the lambda body is anything other than a
            // plain member access, for example () => FileName + "x".
            var expression = (System.Linq.Expressions.MemberExpression)action.Body;
            string propertyName = expression.Member.Name;
            return propertyName;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local first means that, if the last subscriber leaves
            // between the null check and the call, the call does not throw NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion NotifyPropertyChanged Implementation

        #region Private Properties

        /// <summary>
        /// Backing fields for FileName and UseTimeStamp. Write them only through the properties, or
        /// no change notification is raised.
        /// </summary>
        private string _FileName;
        private bool _UseTimeStamp;

        #endregion Private Properties

        #region Properties

        public string FileNameTextBlock
        {
            get
            {
                // The section and variable names are both decoded on every read, so the label is
                // looked up again each time the getter runs.
                return global::Language.LanguageManager.GetLanguageVariableValue(StringProtection.StringDecryptor.DecryptStringUTF8("cWXQZluNFIMz1JM/D+gVWQ6y"), StringProtection.StringDecryptor.DecryptStringUTF8("BY9YYjdS1khSoRAi1FBM"));
            }
        }

        public string UseFramesCheckBox
        {
            get
            {
                // The second argument is the verbatim literal exactly as written, including its
                // line break and leading spaces.
                return global::Language.LanguageManager.GetLanguageVariableValue($"{CommonLanguageConstants.Constants.Common}", @"ذؿﭠﭼﭮﮰﯜ
                                                                                                         FaO3103ymVma2m5Bv3ipHQ==");
            }
        }

        public string TimeStampCheckBox
        {
            get
            {
                // The interpolation only yields the constant's own value, which becomes the
                // variable name under Common.
                return global::Language.LanguageManager.GetLanguageVariableValue(CommonLanguageConstants.Constants.Common, $"{CommonLanguageConstants.Constants.AppendTimeStampToFile}");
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
                // Equal values are skipped, so assigning the same name again raises no event.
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
                    OnPropertyChanged(() => UseTimeStamp);
                }
            }
        }

        #endregion Properties

        #region Constructor
        
        public DOCSettingsControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so bindings created by the XAML receive the reset.
            // FileName goes from null to empty and raises PropertyChanged. UseTimeStamp is already
            // false and raises nothing.
            ResetProperties();
        }

        #endregion Constructor

        #region Methods

        private void ResetProperties()
        {
            FileName = string.Empty;
            UseTimeStamp = false;
        }

        #endregion Methods
    }
}
