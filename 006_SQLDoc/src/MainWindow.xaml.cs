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

        /// <summary>
        /// The connector to the server the user connected to, null before
        /// </summary>
        public MSSqlConnector Connector { get; private set; }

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

            var connector = window.WindowsAuthentication ? new MSSqlConnector(window.Server) : new MSSqlConnector(window.Server, window.UserName, window.Password);
            if (!connector.TestConnection())
            {
                MessageBox.Show(this, "Cannot connect to " + window.Server, Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            Connector = connector;
            ServerInfo = connector.ServerInfoGet();
            ServerStatus.Text = ServerInfo.Name + " " + ServerInfo.Version;

            grabber = new TreeGrabber(connector);
            Server = grabber.GetServer(ServerInfo);
            Server.WindowsAuthentication = window.WindowsAuthentication;
            Server.SQLServerAuthentication = window.SQLServerAuthentication;
            Server.UserName = window.UserName;
            Server.Password = window.Password;
            ShowServer();
        }

        private void ShowServer()
        {
            foreach (var database in Server.Databases)
                database.PropertyChanged += Database_PropertyChanged;
            ObjectTree.ItemsSource = Server.SubRootItems;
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
