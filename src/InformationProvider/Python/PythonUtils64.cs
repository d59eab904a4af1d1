using System;
using System.IO;

using torneTec.SessionManager.LegacyHelper.NetStandard;
using torneTec.SupportManager.Services;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// The 64-bit counterpart of PythonUtils: Python roots from the 64-bit registry view and the
  /// log folders of the 64-bit setups. Each member is a folder, or null where it does not exist.
  /// </summary>
  internal static class PythonUtils64 {
    internal static string Python27Root {
      get { return GetRoot("2.7"); }
    }

    internal static string Python36Root {
      get { return GetRoot("3.6"); }
    }

    internal static string Python39Root {
      get { return GetRoot("3.9"); }
    }

    internal static string Python27ProgramData {
      get { return GetExistingFolder(Paths.CommonApplicationData.Tornetec + @"\Python27x64"); }
    }

    internal static string Python36ProgramData {
      get { return GetExistingFolder(Paths.CommonApplicationData.Tornetec + @"\Python36x64"); }
    }

    internal static string Python39ProgramData {
      get { return GetExistingFolder(Paths.CommonApplicationData.Tornetec + @"\Python39x64"); }
    }

    internal static string PythonInstallLog {
      get { return GetExistingFolder(Path.GetTempPath() + @"pythoninstalllog64"); }
    }

    /// <summary>
    /// The default value of the version's InstallPath key in the 64-bit view; null when the key
    /// is missing, the folder does not exist, or reading fails.
    /// </summary>
    private static string GetRoot(string version) {
      string root = null;
      try {
        using (var subKey = EnvironmentAccess64.OpenRegistryKey(Microsoft.Win32.RegistryHive.LocalMachine,
          String.Format(@"SOFTWARE\Python\PythonCore\{0}\InstallPath", version))) {
          if (subKey != null) {
            root = GetExistingFolder(subKey.GetValue(String.Empty) as String);
          }
        }
      }
      catch (Exception) {
        root = null;
      }
      return root;
    }

    private static string GetExistingFolder(string folder) {
      try {
        if (String.IsNullOrEmpty(folder) || !new DirectoryInfo(folder).Exists) {
          folder = null;
        }
      }
      catch (Exception) {
        folder = null;
      }
      return folder;
    }
  }
}
