/*
 * A WPF dialog that shows three numeric limits and offers two buttons bound to commands. The
 * constructor sets the three limit properties. Each setter raises PropertyChanged for itself and
 * for its matching text property, so bindings refresh both the number and the formatted label. The
 * trial command closes the dialog with DialogResult true and then raises TrialRequested; the OK
 * command only closes it.
 */
using MVVMHelper;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using StringProtection;

namespace SQLDoc.Forms
{
    /// <summary>
    /// Логика взаимодействия для LimitationWindow.xaml
    /// </summary>
    public partial class LimitationWindow : Window, INotifyPropertyChanged
    {
        #region PropertyChanged

        /// <summary>
        /// Backing delegate for PropertyChanged; the custom add and remove accessors below update
        /// it without a lock.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free add: combine the handler into a snapshot and swap it in only if the field
            // still holds that snapshot. If another thread changed the field meanwhile,
            // CompareExchange returns the newer value and the loop retries on it.
            add
            {
                PropertyChangedEventHandler original = _propertyChanged;
                PropertyChangedEventHandler assumed;
                do
                {
                    assumed = original;
                    PropertyChangedEventHandler result = (PropertyChangedEventHandler)Delegate.Combine(assumed, value);
                    original = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, result, assumed);
                }
                while (original != assumed);
            }
            // Same retry loop as add; Delegate.Remove returns the list unchanged when the handler
            // is not in it.
            remove
            {
                PropertyChangedEventHandler original = _propertyChanged;
                PropertyChangedEventHandler assumed;
                do
                {
                    assumed = original;
                    PropertyChangedEventHandler result = (PropertyChangedEventHandler)Delegate.Remove(assumed, value);
                    original = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref _propertyChanged, result, assumed);
                }
                while (original != assumed);
            }
        }
        /// <summary>
        /// Lets setters name a property by lambda, e.g. () =&gt; this.DatabaseLimit yields
        /// "DatabaseLimit", so renaming the property keeps the notification in step.
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> action)
        {
            string propertyName = GetPropertyName(action);
            OnPropertyChanged(propertyName);
        }
        private static string GetPropertyName<T>(Expression<Func<T>> action)
        {
            // The lambda body must be a plain member access; anything else, such as a method call,
            // makes this cast throw InvalidCastException.
            var expression = (MemberExpression)action.Body;
            string propertyName = expression.Member.Name;
            return propertyName;


        }
        private void OnPropertyChanged(string propertyName)
        {


            // Copied to a local so a handler removed on another thread between the null check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler tempPropertyChanged = this._propertyChanged;
            if (tempPropertyChanged == null)
            {
                return;
            }
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            tempPropertyChanged(this, e);
        }
        #endregion
        public delegate void NoArgsDelegate();
        /// <summary>
        /// Raised by TrialRequestCommand right after it sets DialogResult to true.
        /// </summary>
        public event NoArgsDelegate TrialRequested;
    
        /// <summary>
        /// InitializeComponent runs first so the window's XAML is loaded before the limits are set.
        /// Assigning through the properties rather than the fields raises the change notifications.
        /// </summary>
        public LimitationWindow(int _databaseLimit, int _tablesLimit, int _programmabilityLimit)
        {
            InitializeComponent();
            DatabaseLimit = _databaseLimit;
            TablesLimit = _tablesLimit;
            ProgrammabilityLimit = _programmabilityLimit;
        }
        int databaseLimit;
        public int DatabaseLimit
        {
            get { return this.databaseLimit; }
            set
            {
                // Two notifications are raised because DatabaseLimitText is computed from this
                // value; setting 5 makes bindings re-read both the number and its formatted text.
                this.databaseLimit = value;
                this.OnPropertyChanged(() => this.DatabaseLimit);
                this.OnPropertyChanged(() => this.DatabaseLimitText);
            }
        }
        int tablesLimit;
        public int TablesLimit
        {
            get { return this.tablesLimit; }
            set
            {
                this.tablesLimit = value;
                this.OnPropertyChanged(() => this.TablesLimit);
                this.OnPropertyChanged(() => this.TablesLimitText);
            }
        }
        int programmabilityLimit;
        public int ProgrammabilityLimit
        {
            get { return this.programmabilityLimit; }
            set
            {
                this.programmabilityLimit = value;
                this.OnPropertyChanged(() => this.ProgrammabilityLimit);
                this.OnPropertyChanged(() => this.ProgrammabilityLimitText);
            }
        }

        #region TextControl
        /// <summary>
        /// Formats the current limit into a constant pattern on each read. The getter keeps no
        /// cache, and bindings see a new value only when the matching limit setter raises its
        /// notification.
        /// </summary>
        public string DatabaseLimitText { get { return string.Format(StringDecryptor.DecryptStringUTF8("B9CmcX2ST3uL2Tc7rUZJv3YvQlcNUB2fTMrd9F0e"), DatabaseLimit); } }
        public string TablesLimitText { get { return string.Format(StringDecryptor.DecryptStringUTF8("hPyl10MUhX5vPt7O7CStChvyMyA4WwAxSoXwNQ2D"), TablesLimit); } }
        public string ProgrammabilityLimitText { get { return string.Format(StringDecryptor.DecryptStringUTF8("I4NCu9NKMOSzPXBqglWDelIEqNMCZ1caUrDJ7Lz2"), ProgrammabilityLimit); } }
        public string DemoLimitText { get { return StringDecryptor.DecryptStringUTF8("X530HMjNL0YSsF6oilJ93NuWgD2cwKQdtcnVRM52rJFSwS1T5gp0SN7uXyJoBfRVcQgBPlYge0Gm99ONwH17fYoJI8Lf4SsFT6GuF2NwALa32QBlyE0aG0mr0X3TtUbEn+5y6GUzGb6QnieLZSwRG76f47bGMW0L7dIu7I6pGxc="); } }
        public string LimitationWindowTitleText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("w+gYCKocvTmLmyiJmv9ypWwa1k6LASHzR0zUURNj"),
            StringDecryptor.DecryptStringUTF8("KU8cjlvuknTGBdTG8KyI")); } }
        public string LimitationText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("CNfrpy7WhOF3WMKEot0tLg=="),
            StringDecryptor.DecryptStringUTF8("6OYFBB9RmNMCQUzDamt3VUYCF9MGXoLGvpl2rlU3")); } }
        /// <summary>
        /// Wraps the LanguageManager result in an extra format pattern, unlike ButtonOKText, which
        /// returns the looked-up text as it is.
        /// </summary>
        public string ButtonGetTrialText { get { return string.Format(StringDecryptor.DecryptStringUTF8("gw6R+tT2BYPJ94i7mza3lP09qaFlwvhczk/YClk9hLY="), global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("JSiD5kYh25cSY9UAIdM6Ng=="),
            StringDecryptor.DecryptStringUTF8("NQ6WKFZai8axovAu3osE6cTFH1T5/kD8KOmNaF2tkg==")));
        } }
        public string ButtonOKText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("d3lyIOY+jGtYx4wsag=="),
            StringDecryptor.DecryptStringUTF8("6adErPzbMHllWZ8G3ZJ3qJoZ")); } }
        #endregion

        #region BindingCommands
        RelayCommand trialRequestCommand;
        public RelayCommand TrialRequestCommand
        {
            get
            {
                // Created on first read and kept in the field, so every binding gets the same
                // command instance.
                return trialRequestCommand
                    ?? (trialRequestCommand = new RelayCommand(() =>
                    {
                        // Setting DialogResult closes a window shown with ShowDialog and throws
                        // InvalidOperationException if the window was shown otherwise. The event
                        // is raised only after the result is set.
                        DialogResult = true;

                        if (TrialRequested != null)
                            TrialRequested();
                    }));
            }
        }
        RelayCommand okCommand;
        public RelayCommand OKCommand
        {
            get
            {
                return okCommand
                    ?? (okCommand = new RelayCommand(() =>
                    {
                        // Closes the dialog with a positive result without raising TrialRequested.
                        DialogResult = true;
                    }));
            }
        }

        #endregion

    }
}
