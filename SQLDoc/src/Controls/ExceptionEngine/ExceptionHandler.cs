using System;
using System.Windows;
using SQLDoc.Classes;

namespace SQLDoc.Controls.ExceptionEngine
{
    /// <summary>
    /// Shows an error that reached the app to its user and writes it to the log
    /// </summary>
    public static class ExceptionHandler
    {
        public static void Show(Exception exception)
        {
            SQLLogger.Instance.Logger?.Write(exception);
            MessageBox.Show(exception.Message, "SQLDoc", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
