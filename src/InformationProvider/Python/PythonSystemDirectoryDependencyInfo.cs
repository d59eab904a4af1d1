/*
 * Lists the Python DLLs lying directly in the two system folders named by
 * EnvironmentAccess32.System and EnvironmentAccess64.System, using the base class's dependency
 * collector.
 */
using System;

using torneTec.SessionManager.Interfaces.Support;
using torneTec.SessionManager.LegacyHelper.NetStandard;
using torneTec.SupportManager.Properties;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// Collect python binaries in system directory.
  /// </summary>
  class PythonSystemDirectoryDependencyInfo : DependencySupportInformation {
    public override SupportCategory Category {
      get { return SupportCategory.Python; }
    }

    public override string DisplayName {
      get { return Resources.PythonSystemDirectoryDependencyInfoCaption; }
    }

    public override string Documentation {
      get { return Resources.PythonSystemDirectoryDependencyInfoDoc; }
    }

    protected override string[] RootFolders {
      get {
        return new String[] { EnvironmentAccess32.System, EnvironmentAccess64.System };
      }
    }

    /// <summary>
    /// Matches names such as python27.dll; subfolders are skipped because SearchRecursively returns
    /// false.
    /// </summary>
    protected override string[] SearchPatterns {
      get {
        return new String[] { "py*.dll" };
      }
    }

    protected override bool SearchRecursively {
      get {
        return false;
      }
    }
  }
}
