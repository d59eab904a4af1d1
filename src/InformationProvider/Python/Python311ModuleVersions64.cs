/*
 * Supplies the pip package list of Python 3.11 as lazily collected support text: the first read of
 * DisplayRepresentation runs CollectNow, which asks PipAccess64 and caches the answer in versions.
 */
using System;

using Microsoft.Win32;

using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SessionManager.LegacyHelper.NetStandard;
using torneTec.SupportManager.Properties;
using torneTec.SupportManager.Services;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// Information about installed Python 3.11 modules
  /// </summary>
  class Python311ModuleVersions64 : BaseSupportInformation, ICollectSupportInformation {
    private string versions;
    private bool isCollected;

    #region Constructor

    public Python311ModuleVersions64() {
    }

    #endregion Constructor

    public override SupportCategory Category {
      get { return SupportCategory.Python; }
    }

    public override string DisplayName {
      get { return Resources.Python311ModuleVersionsCaption64; }
    }

    public override string Documentation {
      get { return Resources.Python311ModuleVersionsDoc64; }
    }

    /// <summary>
    /// Once isCollected is true this returns the cached text without running pip again, even when
    /// that text is empty.
    /// </summary>
    public override string DisplayRepresentation {
      get {
        if (!IsCollected)
          CollectNow();

        return versions;
      }
    }

    #region ICollectSupportInformation

    /// <summary>
    /// Return true if informations are collected otherwise false.
    /// </summary>
    public bool IsCollected {
      get { return isCollected; }
    }

    /// <summary>
    /// Collect the lazy information.
    /// </summary>
    public void CollectNow() {
      // An empty result still sets isCollected, so later reads do not retry; a direct CollectNow
      // call does, since versions stays empty. An escaping exception is logged and leaves both
      // fields as they were.
      try {
        if (String.IsNullOrEmpty(versions)) {
          versions = PipAccess64.GetVersionInfo311();
          isCollected = true;
        }
      }
      catch (Exception ex) {
        SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, ex, "CollectNow");
      }
    }

    #endregion ICollectSupportInformation
  }
}
