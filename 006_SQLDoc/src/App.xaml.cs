using System.Windows;
using LoggerManager;
using SQLDoc.Classes;

namespace SQLDoc
{
    /// <summary>
    /// The start: loads the UI language, opens the log section and shows the main window.
    /// </summary>
    public partial class App : Application
    {
        public const string DefaultLanguage = "English";
        public const string LogSectionName = "SQLDoc";

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            global::Language.LanguageManager.LoadLanguage(DefaultLanguage);
            SQLLogger.Instance.Logger = Logger.CreateSection(LogSectionName);

            MainWindow = new MainWindow();
            MainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            SQLLogger.Instance.Logger?.Dispose();
            base.OnExit(e);
        }
    }
}
