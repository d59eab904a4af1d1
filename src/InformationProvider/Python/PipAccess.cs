/*
 * Finds a Python installation's folder from the InstallPath key under the PythonCore branch of
 * HKEY_LOCAL_MACHINE, runs pythonw.exe from that folder on the sitecheck.py script in
 * Lib\site-packages, and returns what the script prints. The three public methods only fix the
 * version string passed to the shared private method. A missing key, a default value that is not a
 * string or an exception all end in an empty string, and the exception is logged.
 */
using System;
using System.Diagnostics;
using System.Text;

using torneTec.SessionManager;
using torneTec.SessionManager.LegacyHelper.NetStandard;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// helper class to provide python module versions
  /// </summary>
  internal class PipAccess {
    /// <summary>
    /// Example: "3.9" opens SOFTWARE\Python\PythonCore\3.9\InstallPath. Output lines are joined
    /// again with AppendLine, so a non-empty result ends with a line break.
    /// </summary>
    private static string GetVersionInfo(string version) {
      string result = string.Empty;
      try {
        string installPath = String.Format(@"SOFTWARE\Python\PythonCore\{0}\InstallPath", version);
        using (var subKey = EnvironmentAccess32.OpenRegistryKey(Microsoft.Win32.RegistryHive.LocalMachine, installPath)) {
          if (subKey != null) {
            StringBuilder builder = new StringBuilder();
            // GetValue with an empty name reads the key's default value; a value that is not a
            // string becomes null and no process is started.
            string rootFolder = subKey.GetValue(String.Empty) as String;
            if (rootFolder != null) {
              using (Process pythonProcess = new Process()) {
                pythonProcess.StartInfo = new ProcessStartInfo(global::System.IO.Path.Combine(rootFolder, "pythonw.exe"));
                pythonProcess.StartInfo.Arguments = "\"" + global::System.IO.Path.Combine(rootFolder, "Lib", "site-packages", "sitecheck.py") + "\"";
                pythonProcess.StartInfo.UseShellExecute = false;
                pythonProcess.StartInfo.RedirectStandardOutput = true;
                pythonProcess.StartInfo.RedirectStandardError = true;
                pythonProcess.StartInfo.CreateNoWindow = true;
                pythonProcess.Start();

                // Standard error is read on its own while standard output is read to the end, so
                // a child that fills the error pipe while output is still being read cannot
                // block.
                var errorReader = pythonProcess.StandardError.ReadToEndAsync();
                while (!pythonProcess.StandardOutput.EndOfStream)
                {
                  builder.AppendLine(pythonProcess.StandardOutput.ReadLine());
                }
                // result is set before the stderr task is awaited, so an exception from here on
                // still returns the output gathered so far.
                result = builder.ToString();

                string error = errorReader.Result;
                if (!String.IsNullOrEmpty(error))
                {
                  SessionManagerLogging.WriteInfoLogEntry(typeof(PipAccess), error);
                }

                // Output has already reached end of stream here; the process gets up to 15 seconds
                // to exit, and whether it did is not checked.
                pythonProcess.WaitForExit(15000);
              }

            }
          }
        }
      }
      catch (Exception ex) {
        SessionManagerLogging.WriteExceptionLogEntry(typeof(PipAccess), true, ex);
      }
      return result;
    }

    internal static string GetVersionInfo27() {
      return GetVersionInfo("2.7");
    }

    internal static string GetVersionInfo36() {
      return GetVersionInfo("3.6");
    }

    internal static string GetVersionInfo39() {
      return GetVersionInfo("3.9");
    }
  }
}
