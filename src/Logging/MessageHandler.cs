/*
 * Writes a message to the session log, as an error when error is true and as information
 * otherwise, then shows it in a WPF message box and returns the button the user chose.
 */
using torneTec.SessionManager;
using System.Windows;

namespace torneTec.SupportManager.Logging
{
    internal class MessageHandler
    {
        internal static MessageBoxResult WriteToLogAndDisplay(string message, string caption, MessageBoxButton msgBoxBtn, MessageBoxImage icon, bool error)
        {
            if (error)
            {
                SessionManagerLogging.WriteErrorLogEntry(message);
            }
            else
            {
                SessionManagerLogging.WriteInfoLogEntry(message);
            }
            return MessageBox.Show(message, caption, msgBoxBtn, icon);
        }
    }
}
