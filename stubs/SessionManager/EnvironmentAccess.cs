// Stand-in for the host shell's environment access (torneTec.SessionManager.LegacyHelper), which
// is not available here: system folders and registry keys in the 32- and 64-bit views.
using System;
using System.IO;
using Microsoft.Win32;
using torneTec.SessionManager.Interfaces.Services;

namespace torneTec.SessionManager.LegacyHelper.NetStandard
{
    /// <summary>
    /// The 32-bit system folder and registry view.
    /// </summary>
    public class EnvironmentAccess32 : IEnvironmentAccess32
    {
        public static string System
        {
            get { return SystemFolder(Environment.SpecialFolder.SystemX86, "SysWOW64"); }
        }

        public static RegistryKey OpenRegistryKey(RegistryHive hive, string subKey)
        {
            return OpenRegistryKey(hive, RegistryView.Registry32, subKey);
        }

        RegistryKey IEnvironmentAccess32.OpenRegistryKey(RegistryHive hive, string subKey)
        {
            return OpenRegistryKey(hive, subKey);
        }

        /// <summary>
        /// The special folder, or the given folder under %SystemRoot% where the special folder is
        /// empty (as under Mono); null where neither is known.
        /// </summary>
        internal static string SystemFolder(Environment.SpecialFolder folder, string systemRootSubFolder)
        {
            var path = Environment.GetFolderPath(folder);
            var systemRoot = Environment.GetEnvironmentVariable("SystemRoot");
            if (string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(systemRoot))
            {
                path = Path.Combine(systemRoot, systemRootSubFolder);
            }

            return string.IsNullOrEmpty(path) ? null : path;
        }

        /// <summary>
        /// Opens the key read-only in the given view; null where it is missing.
        /// </summary>
        internal static RegistryKey OpenRegistryKey(RegistryHive hive, RegistryView view, string subKey)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                return baseKey.OpenSubKey(subKey, false);
            }
        }
    }

    /// <summary>
    /// The 64-bit system folder and registry view.
    /// </summary>
    public class EnvironmentAccess64 : IEnvironmentAccess64
    {
        public static string System
        {
            get { return EnvironmentAccess32.SystemFolder(Environment.SpecialFolder.System, "System32"); }
        }

        public static RegistryKey OpenRegistryKey(RegistryHive hive, string subKey)
        {
            return EnvironmentAccess32.OpenRegistryKey(hive, RegistryView.Registry64, subKey);
        }

        RegistryKey IEnvironmentAccess64.OpenRegistryKey(RegistryHive hive, string subKey)
        {
            return OpenRegistryKey(hive, subKey);
        }
    }
}
