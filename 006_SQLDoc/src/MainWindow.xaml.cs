using System.Windows;
using DBWrapper;
using DBWrapper.Classes;
using SQLDoc.Forms;

namespace SQLDoc
{
    public partial class MainWindow : Window
    {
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

        private void Connect_Click(object sender, RoutedEventArgs e)
        {
            Connect();
        }

        /// <summary>
        /// Asks for a server and credentials, connects and reads the server's information.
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
        }
    }
}
