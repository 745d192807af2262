using System.ComponentModel;
using System.Windows;
using DBWrapper;
using DBWrapper.Classes;
using SQLDoc.Forms;
using SQLManager.DataGrabber.Classes;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;

namespace SQLDoc
{
    public partial class MainWindow : Window
    {
        private TreeGrabber grabber;

        public MainWindow()
        {
            InitializeComponent();
            Loaded += (sender, e) => Connect();
        }

        public SQLServerInfo ServerInfo { get; private set; }

        /// <summary>
        /// The object tree of the server connected to
        /// </summary>
        public ServerRootItem Server { get; private set; }

        private void Connect_Click(object sender, RoutedEventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// Asks for a server and credentials, connects, reads the server's information and builds its tree.
        /// </summary>
        private void Connect()
        {
            var window = new SQLConnectWindow(ServerInfo == null ? string.Empty : ServerInfo.Name) { Owner = this };
            if (window.ShowDialog() != true)
                return;

            var connector = connect(window.Server, window.WindowsAuthentication, window.UserName, window.Password);
            if (connector == null)
                return;

            grabber = new TreeGrabber(connector);
            Server = grabber.GetServer(ServerInfo);
            Server.WindowsAuthentication = window.WindowsAuthentication;
            Server.SQLServerAuthentication = window.SQLServerAuthentication;
            Server.UserName = window.UserName;
            Server.Password = window.Password;
            ShowServer();
        }

        /// <summary>
        /// Connects to the server with the credentials and reads its information; null, told to the user, when it cannot connect
        /// </summary>
        private MSSqlConnector connect(string server, bool windowsAuthentication, string userName, string password)
        {
            var connector = windowsAuthentication ? new MSSqlConnector(server) : new MSSqlConnector(server, userName, password);
            if (!connector.TestConnection())
            {
                MessageBox.Show(this, "Cannot connect to " + server, Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }

            ServerInfo = connector.ServerInfoGet();
            ServerStatus.Text = ServerInfo.Name + " " + ServerInfo.Version;
            return connector;
        }

        /// <summary>
        /// Shows the server as the tree's top node
        /// </summary>
        private void ShowServer()
        {
            foreach (var database in Server.Databases)
                database.PropertyChanged += Database_PropertyChanged;
            ObjectTree.ItemsSource = new[] { Server };
            Details.Content = null;
        }

        /// <summary>
        /// The details pane shows the node selected in the tree
        /// </summary>
        private void ObjectTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            Details.Content = e.NewValue;
        }

        /// <summary>
        /// A database's objects are read when it is first checked.
        /// </summary>
        private void Database_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var database = (DatabaseRootItem)sender;
            if (e.PropertyName == nameof(DatabaseRootItem.IsChecked) && database.IsChecked && !database.Loaded && grabber != null)
                grabber.LoadDatabase(database);
        }
    }
}
