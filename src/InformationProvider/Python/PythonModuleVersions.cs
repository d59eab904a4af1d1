using System;

using Microsoft.Win32;

using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Services;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SessionManager.LegacyHelper.NetStandard;
using torneTec.SupportManager.Properties;
using System.IO;
using System.Diagnostics;
using System.Text;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// Information about installed Python 2.7 (32 bit) modules
  /// </summary>
  class PythonModuleVersions : BaseSupportInformation, ICollectSupportInformation {

    private string versions = null;

    #region Constructor

    public PythonModuleVersions() {

    }

    #endregion Constructor

    public override SupportCategory Category {
      get { return SupportCategory.Python; }
    }

    public override string DisplayName {
      get { return Resources.PythonModuleVersionsCaption; }
    }

    public override string Documentation {
      get { return Resources.PythonModuleVersionsDoc; }
    }

    public override string DisplayRepresentation {
      get {
        if (!IsCollected)
          CollectNow();
        return versions;
      }
    }

    private bool UsePip {
      get {
        var python27Info = GetPythonCoreVersionInfo();
        if (python27Info != null) {
          Version pipInFromVersion = new Version(2, 7, 9, 0);
          Version pythonVersion = new Version(python27Info.FileVersion);
          if (pythonVersion.CompareTo(pipInFromVersion) >= 0) {
            return true;
          }
        }
        return false;
      }
    }

    #region ICollectSupportInformation

    /// <summary>
    /// Return true if informations are collected otherwise false.
    /// </summary>
    public bool IsCollected {
      // Derived from versions instead of a flag, so an empty pip result counts as not collected
      // and every read runs the whole collection again.
      get { return !String.IsNullOrEmpty(versions); }
    }

    /// <summary>
    /// Looks for the DLL only when PythonUtils reports a 2.7 root; returns null when there is none,
    /// when the file is absent or when reading it throws.
    /// </summary>
    private FileVersionInfo GetPythonCoreVersionInfo() {
      FileVersionInfo info = null;
      try {
        if (!String.IsNullOrEmpty(PythonUtils.Python27Root)) {
          var python27DLLName = EnvironmentAccess32.System + "\\python27.dll";
          if (File.Exists(python27DLLName)) {
            info = FileVersionInfo.GetVersionInfo(python27DLLName);
          }
        }
      }
      catch (Exception ex) {
        SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, ex);
      }
      return info;
    }

    private void GetPythonCoreVersion(ref StringBuilder text) {
      string version = null;

      try {
        var info = GetPythonCoreVersionInfo();
        if (info != null) {
          version = info.FileVersion;
        }
      }
      catch (Exception ex) {
        SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, ex);
      }

      if (String.IsNullOrEmpty(version)) {
        version = Resources.NotFoundVersion;
      }
      text.AppendFormat("Python core: {0}", version);
      text.AppendLine();
    }

    /// <summary>
    /// Reads the uninstall entry named "&lt;module&gt;-py2.7" and takes the text after the last
    /// hyphen of its DisplayName. Example: "Python 2.7 numpy-1.16.6" gives "1.16.6"; a name with no
    /// hyphen, or ending in one, falls back to NotFoundVersion.
    /// </summary>
    private void GetExtensionModuleVersion(String module, ref StringBuilder text) {
      string version = null;
      try {
        IEnvironmentAccess32 environmentAccess = new EnvironmentAccess32();
        string uninstallKey = string.Format(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{0}-py2.7", module);
        using (var subKey = environmentAccess.OpenRegistryKey(Microsoft.Win32.RegistryHive.LocalMachine, uninstallKey)) {
          if (subKey != null) {
            string name = subKey.GetValue("DisplayName") as String;
            if (!String.IsNullOrEmpty(name)) {
              int idx = name.LastIndexOf('-');
              if (idx >= 0) {
                version = name.Substring(idx + 1);
              }
            }
          }
        }
      }
      catch(Exception ex) {
        // The exception message becomes this line's version text, so one failing module does not
        // stop the rest.
        version = ex.Message;
      }

      if (String.IsNullOrEmpty(version)) {
        version = Resources.NotFoundVersion;
      }

      text.AppendFormat("{0}: {1}", module, version);
      text.AppendLine();
    }

    private void GetWxPythonVersion(ref StringBuilder text) {
      string version = null;
      try {
        IEnvironmentAccess32 environmentAccess = new EnvironmentAccess32();
        string uninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        using (var subKey = environmentAccess.OpenRegistryKey(Microsoft.Win32.RegistryHive.LocalMachine, uninstallKey)) {
          if (subKey != null) {
            // Each subkey named wxPython…-py27_is1 is tried in the order the registry returns
            // them; the first with a non-empty DisplayVersion wins and ends the loop.
            foreach (var childKeyName in subKey.GetSubKeyNames()) {
              if (childKeyName.StartsWith("wxPython") && childKeyName.EndsWith("-py27_is1")) {
                using (var childKey = subKey.OpenSubKey(childKeyName, false)) {
                  if (childKey != null) {

                    version = childKey.GetValue("DisplayVersion") as string;
                    if (!String.IsNullOrEmpty(version))
                      break;
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception ex) {
        version = ex.Message;
      }

      if (String.IsNullOrEmpty(version)) {
        version = Resources.NotFoundVersion;
      }
      text.AppendFormat("wxPython: {0}", version);
      text.AppendLine();
    }

    /// <summary>
    /// Collect the lazy information.
    /// </summary>
    public void CollectNow() {
      try {
        if (String.IsNullOrEmpty(versions)) {
          if (UsePip) {
            versions = PipAccess.GetVersionInfo27();
          }
          else {
            // Lines come in a fixed order: core, the six modules, then wxPython; each helper
            // writes its line even when nothing is found.
            StringBuilder text = new StringBuilder();
            GetPythonCoreVersion(ref text);
            GetExtensionModuleVersion("comtypes", ref text);
            GetExtensionModuleVersion("py2exe", ref text);
            GetExtensionModuleVersion("pywin32", ref text);
            GetExtensionModuleVersion("numpy", ref text);
            GetExtensionModuleVersion("PIL", ref text);
            GetExtensionModuleVersion("matplotlib", ref text);
            GetWxPythonVersion(ref text);
            versions = text.ToString();
          }
        }
      }
      catch (Exception ex) {
        SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, ex);
      }
    }

    #endregion ICollectSupportInformation
  }
}
