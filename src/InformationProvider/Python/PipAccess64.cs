/*
 * Returns the text that "python -m pip list" prints for a Python installation whose folder is read
 * from the PythonCore InstallPath key, opened through EnvironmentAccess64. Five public methods
 * each pass one version string, from "2.7" to "3.12", to the shared private method, which holds
 * the registry key and the process only for the length of one call. Any failure yields an empty
 * string, and exceptions and standard error text go to the log.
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
  internal static class PipAccess64 {
    /// <summary>
    /// Example: "3.11" looks up SOFTWARE\Python\PythonCore\3.11\InstallPath and starts python.exe
    /// from that folder; each line pip prints is copied with AppendLine.
    /// </summary>
    private static String GetVersionInfo(String version) {
      String result = String.Empty;
      try {
        String installPath = String.Format(@"SOFTWARE\Python\PythonCore\{0}\InstallPath", version);
        using (var subKey = EnvironmentAccess64.OpenRegistryKey(Microsoft.Win32.RegistryHive.LocalMachine, installPath)) {
          if (subKey != null) {
            StringBuilder builder = new StringBuilder();
            String rootFolder = subKey.GetValue(String.Empty) as String;
            if (rootFolder != null) {
              using (Process pythonProcess = new Process()) {
                pythonProcess.StartInfo = new ProcessStartInfo(global::System.IO.Path.Combine(rootFolder, "python.exe"));
                pythonProcess.StartInfo.Arguments = "-m pip list";
                pythonProcess.StartInfo.UseShellExecute = false;
                pythonProcess.StartInfo.RedirectStandardOutput = true;
                pythonProcess.StartInfo.RedirectStandardError = true;
                pythonProcess.StartInfo.CreateNoWindow = true;
                pythonProcess.Start();

                // Standard error is read on its own while output is drained line by line, so
                // neither a large package list nor many warnings can fill a pipe and stall the
                // child.
                var errorReader = pythonProcess.StandardError.ReadToEndAsync();
                while (!pythonProcess.StandardOutput.EndOfStream) {
                  builder.AppendLine(pythonProcess.StandardOutput.ReadLine());
                }
                // Assigned before the stderr task is awaited, so a later exception still leaves
                // the package list in the return value.
                result = builder.ToString();

                String error = errorReader.Result;
                if (!String.IsNullOrEmpty(error)) {
                  SessionManagerLogging.WriteInfoLogEntry(typeof(PipAccess), error, "GetVersionInfo");
                }

                // Waits at most 60 seconds for exit after output closes; a timeout is not checked
                // and the collected text is returned either way.
                pythonProcess.WaitForExit(60000);
              }

            }
          }
        }
      }
      catch (Exception ex) {
        SessionManagerLogging.WriteExceptionLogEntry(typeof(PipAccess), true, ex, "GetVersionInfo");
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

    internal static String GetVersionInfo311() {
      return GetVersionInfo("3.11");
    }

    internal static String GetVersionInfo312() {
      return GetVersionInfo("3.12");
    }
  }
}
