using System.Windows;
using LoggerManager;
using SQLDoc.Classes;
using SQLDoc.Controls.ExceptionEngine;
using SQLDoc.License;

namespace SQLDoc
{
    /// <summary>
    /// The start: loads the UI language, opens the log section, reads the installed licence and
    /// shows the main window.
    /// </summary>
    public partial class App : Application
    {
        public const string DefaultLanguage = "English";
        public const string LogSectionName = "SQLDoc";

        /// <summary>
        /// The licence installed on this machine
        /// </summary>
        internal static GlobalLic License { get; private set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            DispatcherUnhandledException += (sender, args) =>
            {
                ExceptionHandler.Show(args.Exception);
                args.Handled = true;
            };
            global::Language.LanguageManager.LoadLanguage(DefaultLanguage);
            SQLLogger.Instance.Logger = Logger.CreateSection(LogSectionName);
            License = new GlobalLic();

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
