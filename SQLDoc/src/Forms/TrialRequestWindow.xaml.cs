using System.Windows;

namespace SQLDoc.Forms
{
    /// <summary>
    /// Asks for the user data a trial request sends
    /// </summary>
    public partial class TrialRequestWindow : Window
    {
        public TrialRequestWindow()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
