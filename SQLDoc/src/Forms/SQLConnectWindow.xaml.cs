/*
 * A WPF dialog for picking a SQL server and entering credentials, using its own properties as
 * binding sources. On Loaded it first resets every field to defaults and then calls LoadLastState,
 * so any restored values win. LoadServers fills the server list on the first drop-down or on
 * Refresh. Picking a server fills the credential fields from a matching saved SQLInstance, or from
 * defaults if none matches. Connect is enabled only with a server and either a user name or
 * Windows authentication; it calls SaveState before closing with DialogResult true, and Cancel
 * closes with false.
 */
using MVVMHelper;
using SQLDoc.Classes.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using StringProtection;

namespace SQLDoc.Forms
{
    /// <summary>
    /// Логика взаимодействия для SQLConnectWindow.xaml
    /// </summary>
    public partial class SQLConnectWindow : Window, INotifyPropertyChanged
    {

        #region PropertyChanged

        /// <summary>
        /// Backing delegate for PropertyChanged, replaced only through the compare-and-swap loops
        /// below and read once per notification.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Retries until CompareExchange confirms that no other thread replaced the delegate
            // between the read and the swap; each pass rebuilds the combined list from the latest
            // value.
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
            // Delegate.Remove drops the last matching occurrence of the handler, and the swap
            // retries the same way as add.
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
        /// Turns a property lambda into its name, e.g. () =&gt; this.Server gives "Server", then
        /// raises the event.
        /// </summary>
        protected void OnPropertyChanged<T>(Expression<Func<T>> action)
        {
            string propertyName = GetPropertyName(action);
            OnPropertyChanged(propertyName);
        }
        private static string GetPropertyName<T>(Expression<Func<T>> action)
        {
            // Throws InvalidCastException if the lambda body is not a direct member access.
            var expression = (MemberExpression)action.Body;
            string propertyName = expression.Member.Name;
            return propertyName;


        }
        private void OnPropertyChanged(string propertyName)
        {


            // Local copy, so the null check and the call see the same delegate even if handlers
            // change on another thread.
            PropertyChangedEventHandler tempPropertyChanged = this._propertyChanged;
            if (tempPropertyChanged == null)
            {
                return;
            }
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            tempPropertyChanged(this, e);
        }
        #endregion

        public SQLConnectWindow() : this(string.Empty) { }
        string currentServer = string.Empty;
        /// <summary>
        /// Stores the given server name before InitializeComponent; the bound properties are set
        /// later, in the Loaded handler, not here.
        /// </summary>
        public SQLConnectWindow(string _server)
        {
            currentServer = _server;
            InitializeComponent();
            this.Loaded += SQLConnectWindow_Loaded;
        }
        /// <summary>
        /// ResetProperties must run before LoadLastState: the reset creates the lists and sets
        /// defaults, and anything LoadLastState assigns afterwards replaces them.
        /// </summary>
        void SQLConnectWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ResetProperties();
            LoadLastState();
        }
        void ResetProperties()
        {
            // UsedServers raises no change notification. Servers gets a new list reference, so its
            // setter always raises PropertyChanged here.
            UsedServers = new List<SQLInstance>();
            Servers = new List<string>();

            Server = string.Empty;
            WindowsAuthentication = false;
            SQLServerAuthentication = true;
            UserName = StringDecryptor.DecryptStringUTF8("SYiI");
            SavePassword = false;
        }
        /// <summary>
        /// Enumerates servers only when the drop-down opens on an empty list; RefreshCommand forces
        /// a reload. Servers must already be set, which the Loaded handler ensures.
        /// </summary>
        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            if (Servers.Count == 0)
            {
                LoadServers();
            }

        }
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Each guard returns without touching the fields, so with no saved instances a
            // selection leaves the current user name, flags and password as they are.
            if (e.AddedItems == null)
                return;
            if (e.AddedItems.Count <= 0)
                return;
            if (UsedServers == null)
                return;
            if (UsedServers.Count <= 0)
                return;

            // Matching is case-insensitive because both sides are lower-cased, e.g. a selection of
            // "SRV01" finds a saved entry named "srv01"; the first match wins.
            string selectedServer = e.AddedItems[0].ToString().ToLower();
            SQLInstance usedServer = UsedServers.Find(x => x.Name.ToLower() == selectedServer);
            if (usedServer != null)
            {
                LoadInstanceUserData(usedServer);
                return;
            }
            // No saved entry for this server: fall back to SQL Server authentication with a user
            // name from StringDecryptor, and clear the password box.
            UserName = StringDecryptor.DecryptStringUTF8("mIhR");
            WindowsAuthentication = false;
            SQLServerAuthentication = true;
            SavePassword = false;
            // The password box is set directly rather than through a property because
            // PasswordBox.Password is not a dependency property and cannot be bound.
            pbPassword.Password = "";
        }
        void LoadInstanceUserData(SQLInstance savedSQLInstance)
        {
            // Server takes the saved Name, so the text adopts the stored casing even if the
            // selection differed in case.
            Server = savedSQLInstance.Name;
            UserName = savedSQLInstance.UserName;
            WindowsAuthentication = savedSQLInstance.WindowsAuthentication;
            SQLServerAuthentication = savedSQLInstance.SQLServerAuthentication;
            SavePassword = savedSQLInstance.SavePassword;
            pbPassword.Password = savedSQLInstance.Password;
        }
        #region TextControl
        /// <summary>
        /// Each caption is looked up through Language.LanguageManager on every read, with two
        /// constant arguments from StringDecryptor; no change notification is raised for these
        /// captions.
        /// </summary>
        public string SQLConnectWindowTitleText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("1x4LC4hjBgoFWzo1YIOX8WvAw4cbFhFQRMETQEp0"),
            StringDecryptor.DecryptStringUTF8("MXkLkZs2MwUqlndfjtMV")); } }
        public string ServerText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("Vn4miIOylH6r55YE6SW/rQ=="),
            StringDecryptor.DecryptStringUTF8("z4l9GrMCpt+wV3Mq1BfT")); } }
        public string RefreshText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("w6FW9qCelQIIpggK"),
            StringDecryptor.DecryptStringUTF8("fI2FGT5bydEtGP8FGRn9")); } }
        public string WindowsAuthenticationText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("nyI+eQzzuVq0zSr8YIRtPF65XzUhBhoIc5Cyt69pkQdQxeQPUEDw/417qg7GUMii"),
            StringDecryptor.DecryptStringUTF8("kGOIIiMwSv7GPmsu2+M6Bq9Npi6sDI+tR+tSHOsY5gs=")); } }
        public string SQLAuthenticationText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("lj7PIgXCLx0HMFA6dqJQ85nb6adOuc2EEQKySmqZ"),
            StringDecryptor.DecryptStringUTF8("8Pgn0nia0O2pG2sWrENgGTQ5kXHqPWNexx/g")); } }
        public string UserNameText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("NCokenMbIEDCYrSokAorVw=="),
            StringDecryptor.DecryptStringUTF8("EK35leKHVW3BbJM5BQUp")); } }
        public string PasswordText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("SeTXiX9OodJUR29wpkcghw=="),
            StringDecryptor.DecryptStringUTF8("QsrqhdL0oj7/SfxMVOBY")); } }
        public string SavePasswordText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("0EiKXdx2g6wYXCKlQptqjuC5K2e098k2V0+xII/RrgBmaDTvL2eQnM9QEqG2/MKp"),
            StringDecryptor.DecryptStringUTF8("zHk94wY8UL8thvHs3U5UVsx8J9E5aO867iZ4l8ROZdo=")); } }
        public string ButtonConnectText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("FEz427L3aHX9VF+Hu8f1sg=="),
            StringDecryptor.DecryptStringUTF8("JU+4wlcy9ihyATAC9DBs")); } }
        public string ButtonCancelText { get { return global::Language.LanguageManager.GetLanguageVariableValue(
            StringDecryptor.DecryptStringUTF8("h5kiUPZO/IcWmfQpyqbgdow="),
            StringDecryptor.DecryptStringUTF8("gI3pBTIXZd2RHKPJ9bUZ")); } }
        #endregion

        /// <summary>
        /// Saved entries the selection handler uses to refill credentials; the list is replaced
        /// whole without notifying bindings.
        /// </summary>
        List<SQLInstance> usedServers;
        public List<SQLInstance> UsedServers
        {
            get { return usedServers; }
            set { usedServers = value; }
        }
        List<string> servers;
        public List<string> Servers
        {
            get { return servers; }
            set
            {
                // The setters compare before assigning, so PropertyChanged fires only on a real
                // change. For Servers this is a reference comparison, so editing the existing list
                // in place raises nothing.
                if (servers != value)
                {
                    servers = value;
                    this.OnPropertyChanged(() => this.Servers);
                }
            }
        }
        string _server;
        public string Server
        {
            get { return _server; }
            set
            {
                // Strings compare by value, so assigning the same text again raises no
                // notification.
                if (_server != value)
                {
                    _server = value;
                    this.OnPropertyChanged(() => this.Server);
                }
            }
        }



        string _userName;
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName != value)
                {
                    _userName = value;
                    this.OnPropertyChanged(() => this.UserName);
                }
            }
        }

        bool windowsAuthentication;
        public bool WindowsAuthentication
        {
            get { return windowsAuthentication; }
            set
            {
                if (windowsAuthentication != value)
                {
                    windowsAuthentication = value;
                    this.OnPropertyChanged(() => this.WindowsAuthentication);
                }
            }
        }
        bool sqlServerAuthentication;
        public bool SQLServerAuthentication
        {
            get { return sqlServerAuthentication; }
            set
            {
                if (sqlServerAuthentication != value)
                {
                    sqlServerAuthentication = value;
                    this.OnPropertyChanged(() => this.SQLServerAuthentication);
                }
            }
        }

        bool _savePassword;
        public bool SavePassword
        {
            get { return _savePassword; }
            set
            {
                if (_savePassword != value)
                {
                    _savePassword = value;
                    this.OnPropertyChanged(() => this.SavePassword);
                }
            }

        }
        bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy != value)
                {
                    isBusy = value;
                    this.OnPropertyChanged(() => this.IsBusy);
                }
            }
        }
        #region BindingCommands
        RelayCommand refreshCommand;
        public RelayCommand RefreshCommand
        {
            get
            {
                // Created once on first read; each run reloads the server list whatever it already
                // holds.
                return refreshCommand
                    ?? (refreshCommand = new RelayCommand(() =>
                    {

                        LoadServers();
                    }));
            }
        }

        RelayCommand connectCommand;
        public RelayCommand ConnectCommand
        {
            get
            {
                return connectCommand
                    ?? (connectCommand = new RelayCommand(() =>
                    {
                        // SaveState runs before DialogResult is set, because setting DialogResult
                        // closes the dialog.
                        SaveState();
                        DialogResult = true;
                    }, () =>
                    {
                        // CanExecute: Server "db1" with an empty UserName is allowed only when
                        // WindowsAuthentication is true. Any non-empty UserName is allowed
                        // whatever the flags, and an empty Server always disables the command.
                        // SQLServerAuthentication is not consulted.
                        bool notEmpty = !string.IsNullOrEmpty(Server);
                        if (notEmpty)
                        {
                            bool notEmptyUser = !string.IsNullOrEmpty(UserName);
                            if (notEmptyUser)
                                return true;
                            else
                                return WindowsAuthentication;
                        }
                        return false;

                    }));
            }
        }
        RelayCommand cancelCommand;
        public RelayCommand CancelCommand
        {
            get
            {
                return cancelCommand
                    ?? (cancelCommand = new RelayCommand(() =>
                    {
                        // Closes with a negative result; SaveState is not called on this path.
                        DialogResult = false;

                    }));
            }
        }
        #endregion
    }
}
