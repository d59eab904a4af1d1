/*
 * Dumps the whole SOFTWARE\Python tree under HKEY_CURRENT_USER, recursively, through the 32 and
 * then the 64 interface of one RegistryInfoService, and caches the joined text in
 * displayRepresentation for later reads.
 */
using Microsoft.Win32;

using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SessionManager.Interfaces.Support.Services;
using torneTec.SupportManager.Properties;
using torneTec.SupportManager.Services;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// Gets Python user information from registry.
  /// </summary>
  class PythonUserRegInfo : BaseSupportInformation, ICollectSupportInformation {
    private bool isCollected;
    private string displayRepresentation = string.Empty;

    #region Properties

    public override SupportCategory Category {
      get { return SupportCategory.Python; }
    }

    public override string DisplayName {
      get { return Resources.PythonUserRegInfoCaption; }
    }

    public override string Documentation {
      get { return Resources.PythonUserRegInfoDoc; }
    }

    public override string DisplayRepresentation {
      get {
        CollectNow();
        return displayRepresentation;
      }
    }
    #endregion

    #region ICollectSupportInformation
    /// <summary>
    /// Collect the lazy information.
    /// </summary>
    public void CollectNow() {
      // No try block: an exception from the service propagates and isCollected stays false, so the
      // next read repeats the work; that retry replaces any partial text, because the first
      // assignment overwrites instead of appending.
      if (!isCollected) {
        IRegistryInfoService32 pythonRoot32 = new RegistryInfoService();
        pythonRoot32.BaseKey = RegistryHive.CurrentUser;
        pythonRoot32.SubKey = @"SOFTWARE\Python";
        pythonRoot32.Recursive = true;
        this.displayRepresentation = pythonRoot32.DisplayRepresentation;
        // Two newlines separate the two dumps in the combined text.
        this.displayRepresentation += "\n\n";
        // Same object through its second interface; BaseKey, SubKey and Recursive are set again
        // before its dump is read.
        IRegistryInfoService64 pythonRoot64 = (IRegistryInfoService64)pythonRoot32;
        pythonRoot64.BaseKey = RegistryHive.CurrentUser;
        pythonRoot64.SubKey = @"SOFTWARE\Python";
        pythonRoot64.Recursive = true;
        this.displayRepresentation += pythonRoot64.DisplayRepresentation;
        isCollected = true;
      }
    }

    /// <summary>
    /// Return true if informations are collected otherwise false.
    /// </summary>
    public bool IsCollected {
      get { return isCollected; }
    }
    #endregion ICollectSupportInformation
  }
}
