/*
 * Dumps the SOFTWARE\Python key of HKEY_LOCAL_MACHINE twice, once through the 32 and once through
 * the 64 interface of a single RegistryInfoService, and caches the joined text.
 * DisplayRepresentation always calls CollectNow, which does the work only until isCollected is
 * set.
 */
using System.Text;

using Microsoft.Win32;

using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SessionManager.Interfaces.Support.Services;
using torneTec.SupportManager.Properties;
using torneTec.SupportManager.Services;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// Gets Python machine information from registry.
  /// </summary>
  class PythonMachineRegInfo : BaseSupportInformation, ICollectSupportInformation {
    private bool isCollected;
    private string displayRepresentation = string.Empty;

    #region Properties

    public override SupportCategory Category {
      get { return SupportCategory.Python; }
    }

    public override string DisplayName {
      get { return Resources.PythonMachineRegInfoCaption; }
    }

    public override string Documentation {
      get { return Resources.PythonMachineRegInfoDoc; }
    }

    public override string DisplayRepresentation {
      get {
        // Called on every read; after the first successful collection it returns at once.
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
      // No try block here: an exception from the registry service reaches the caller, isCollected
      // stays false and the next read starts over.
      if (!isCollected) {
        var builder = new StringBuilder();
        IRegistryInfoService32 pythonRoot32 = new RegistryInfoService();
        pythonRoot32.BaseKey = RegistryHive.LocalMachine;
        pythonRoot32.SubKey = @"SOFTWARE\Python";
        builder.Append(pythonRoot32.DisplayRepresentation);
        // Ends the first dump with a line break so the second one starts on a new line.
        builder.AppendLine(string.Empty);

        // The cast reuses the same object rather than creating a second one, so its key settings
        // are set again through this interface before the second dump is read.
        IRegistryInfoService64 pythonRoot64 = (IRegistryInfoService64)pythonRoot32;
        pythonRoot64.BaseKey = RegistryHive.LocalMachine;
        pythonRoot64.SubKey = @"SOFTWARE\Python";
        builder.Append(pythonRoot64.DisplayRepresentation);

        displayRepresentation = builder.ToString();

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
