using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using SQLDoc.Classes;
using SQLDoc.Forms;
using SQLManager.Classes;
using SQLManager.DataGrabber.Classes;
using SQLManager.Enums;
using SQLManager.License;
using SQLManager.SQLDocClasses.TreeViewObjects.RootItems;

namespace SQLDoc
{
    /// <summary>
    /// Project files, the cover page and the generation
    /// </summary>
    public partial class MainWindow
    {
        private const string ProjectFilter = "SQLDoc project (*.sqldoc)|*.sqldoc";
        private CoverPageRootItem coverPage;

        /// <summary>
        /// The cover page of the documentation, made for the server when first needed
        /// </summary>
        private CoverPageRootItem CoverPage
        {
            get
            {
                if (coverPage == null)
                {
                    coverPage = new CoverPageRootItem(Server.Name);
                    coverPage.ChooseFileEvent += CoverPage_ChooseFile;
                }
                return coverPage;
            }
        }

        private void CoverPage_ChooseFile(object sender, EventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif" };
            if (dialog.ShowDialog(this) == true)
            {
                coverPage.ProjectLogoFullPath = dialog.FileName;
                coverPage.ProjectLogo = new BitmapImage(new Uri(dialog.FileName));
            }
        }

        /// <summary>
        /// Shows the cover page in the details pane
        /// </summary>
        private void CoverPage_Click(object sender, RoutedEventArgs e)
        {
            if (Server != null)
                Details.Content = CoverPage;
        }

        private void NewProject_Click(object sender, RoutedEventArgs e)
        {
            Server = null;
            coverPage = null;
            grabber = null;
            ObjectTree.ItemsSource = null;
            Details.Content = null;
        }

        private void OpenProject_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = ProjectFilter };
            if (dialog.ShowDialog(this) != true)
                return;
            Server = ProjectFile.Open(dialog.FileName).Items.First().Server;
            coverPage = null;
            // the project's server is connected to as Connect does, and its tree joined to the connector
            var connector = connect(Server.Name, Server.WindowsAuthentication, Server.UserName, Server.Password);
            grabber = connector == null ? null : new TreeGrabber(connector);
            grabber?.Join(Server);
            ShowServer();
        }

        private void SaveProject_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new SaveFileDialog { Filter = ProjectFilter };
            if (Server == null || dialog.ShowDialog(this) != true)
                return;
            var project = new ProjectFile();
            project.Items.Add(new ProjectItem(Server));
            project.Save(dialog.FileName);
        }

        private static bool IsLicensed
        {
            get { return App.License.LicenseInfo == eSQLDocLicenseInfo.TrialKey || App.License.LicenseInfo == eSQLDocLicenseInfo.Basic; }
        }

        /// <summary>
        /// Asks for the parameters and runs the generator on the checked objects; without a licence
        /// the limits are shown and the limited tree is documented.
        /// </summary>
        private void Generate_Click(object sender, RoutedEventArgs e)
        {
            if (Server == null)
                return;
            var window = new DocGenParameterWindow { Owner = this };
            if (window.ShowDialog() != true)
                return;

            var server = Server;
            if (!IsLicensed)
            {
                var limitation = new LimitationWindow(Limiter.DatabasesLimit, Limiter.TablesLimit, Limiter.StoredProceduresLimit) { Owner = this };
                limitation.TrialRequested += RequestTrial;
                limitation.ShowDialog();
                server = Limiter.GetLimitedServerRootItem(Server);
            }

            string errors;
            int exitCode = DocGenStarter.Start(server, CoverPage, window.Parameters, out errors);
            MessageBox.Show(this, exitCode == 0 ? "The documentation is in " + window.Parameters.OutputFolder : errors, Title);
        }

        /// <summary>
        /// Sends the user's data for a trial and, when the licence server grants one, activates it
        /// </summary>
        private void RequestTrial()
        {
            var data = new TrialRequestWindow { Owner = this };
            if (data.ShowDialog() != true)
                return;
            string licenseNumber = string.Empty;
            var status = App.License.RequestTrial(data.Email.Text, data.UserName.Text, data.Company.Text, data.Phone.Text, ref licenseNumber);
            if (status == eLicenseActivationStatus.Success)
                status = App.License.GetCryptedKeyFromWebSite(App.License.PrepareActivateLicense(licenseNumber));
            MessageBox.Show(this, "Trial: " + status, Title);
        }
    }
}
