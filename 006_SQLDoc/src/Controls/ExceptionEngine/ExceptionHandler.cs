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
            try
            {
                SQLLogger.Instance.Logger?.Write(exception);
            }
            catch (Exception)
            {
                // the log's own format strings may fail; the message is still shown
            }
            MessageBox.Show(exception.Message, "SQLDoc", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
