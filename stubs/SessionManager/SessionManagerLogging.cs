// Stand-in for the host shell's logging (torneTec.SessionManager), which is not available here.
// It writes one line per entry to a log file in the temp folder.
using System;
using System.IO;

namespace torneTec.SessionManager
{
    /// <summary>
    /// Appends log entries (time, level, type, method, message, exception) to
    /// torneTec.SessionManager.log in the temp folder.
    /// </summary>
    public static class SessionManagerLogging
    {
        private static readonly object sync = new object();

        public static string LogFilePath
        {
            get { return Path.Combine(Path.GetTempPath(), "torneTec.SessionManager.log"); }
        }

        public static void WriteInfoLogEntry(string message)
        {
            Write("Info", null, null, message, null);
        }

        public static void WriteInfoLogEntry(Type type, string message, string method = null)
        {
            Write("Info", type, method, message, null);
        }

        public static void WriteErrorLogEntry(string message)
        {
            Write("Error", null, null, message, null);
        }

        public static void WriteErrorLogEntry(Type type, string message, string method = null)
        {
            Write("Error", type, method, message, null);
        }

        public static void WriteExceptionLogEntry(Type type, bool isError, Exception exception, string method = null)
        {
            Write(isError ? "Error" : "Info", type, method, null, exception);
        }

        public static void WriteExceptionLogEntry(bool isError, string message, Exception exception)
        {
            Write(isError ? "Error" : "Info", null, null, message, exception);
        }

        public static void WriteExceptionLogEntry(Type type, bool isError, string message, Exception exception, string method)
        {
            Write(isError ? "Error" : "Info", type, method, message, exception);
        }

        private static void Write(string level, Type type, string method, string message, Exception exception)
        {
            var text = string.Join("\t", DateTime.Now.ToString("O"), level, type, method, message, exception);
            var line = text.Replace(Environment.NewLine, " | ") + Environment.NewLine;
            lock (sync)
            {
                File.AppendAllText(LogFilePath, line);
            }
        }
    }
}
