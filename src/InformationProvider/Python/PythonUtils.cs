/*
 * Locates Python folders for the collectors. Each property queries its source anew on every read
 * and returns null instead of a path that does not exist or instead of an exception.
 */
using System;
using System.IO;

using torneTec.SessionManager.Interfaces.Services;
using torneTec.SessionManager.LegacyHelper.NetStandard;
using torneTec.SupportManager.Services;

namespace torneTec.SupportManager.InformationProvider.Python {
  internal static class PythonUtils {
    internal static string Python25Root {
      get {
        string root;
        try {
          // An unset variable gives null; a set one is kept only if it names an existing
          // directory.
          root = Environment.GetEnvironmentVariable("TORNETEC_PYTHON25");
          if (!String.IsNullOrEmpty(root) && !new DirectoryInfo(root).Exists) {
            root = null;
          }
        }
        catch (Exception) {
          root = null;
        }
        return root;
      }
    }

    internal static string Python27Root {
      get {
        string root = null;
        try {
          using (var subKey = ((IEnvironmentAccess32)new EnvironmentAccess32()).OpenRegistryKey(Microsoft.Win32.RegistryHive.LocalMachine,
            @"SOFTWARE\Python\PythonCore\2.7\InstallPath")) {
            if (subKey != null) {
              // The default value of InstallPath; a value that is not a string becomes null.
              root = subKey.GetValue(String.Empty) as String;
              if (!String.IsNullOrEmpty(root) && !new DirectoryInfo(root).Exists) {
                root = null;
              }
            }
          }
        }
        catch (Exception) {
          root = null;
        }
        return root;
      }
    }

    internal static string Python27ProgramData {
      get {
        string folder;
        try {
          // A fixed subfolder under Paths.CommonApplicationData.Tornetec, kept only when it
          // exists.
          folder = Paths.CommonApplicationData.Tornetec + @"\B50F14B7-D500-45CB-9B44-9FC8C34F92AA";
          if (!new DirectoryInfo(folder).Exists) {
            folder = null;
          }
        }
        catch (Exception) {
          folder = null;
        }
        return folder;
      }
    }

    internal static string PythonInstallLog {
      get {
        string folder;
        try {
          // GetTempPath ends with a separator, so plain concatenation gives a folder named
          // pythoninstalllog directly inside the temp folder.
          folder = Path.GetTempPath() + @"pythoninstalllog";
          if (!new DirectoryInfo(folder).Exists) {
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
}
