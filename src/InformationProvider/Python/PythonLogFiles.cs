/*
 * Gathers the .log files of Python setups by giving the lazy file collector a list of existing log
 * folders, searched with all their subfolders. The constructor also switches on HasAdditionalFiles
 * for the base class.
 */
using System;
using System.Collections.Generic;

using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// Collects Python setup generated log-files
  /// </summary>
  class PythonLogFiles : LazyFilesSupportInformation {

    #region Constructor

    public PythonLogFiles() {
      // enable additional files
      this.HasAdditionalFiles = true;
    }

    #endregion Constructor

    #region Overrides of LazyFilesSupportInformation

    /// <summary>
    /// Up to six folders, each added only when its helper returns a non-empty path: those from
    /// PythonUtils first, then those from PythonUtils64. PythonUtils returns null for a folder that
    /// does not exist, so a missing install just shortens the list, down to an empty array.
    /// </summary>
    protected override string[] RootFolders {
      get {
        var collectFolder = new List<string>();
        // Python 27 LogFiles
        if (!String.IsNullOrEmpty(PythonUtils.Python27ProgramData)) {
          collectFolder.Add(PythonUtils.Python27ProgramData);
        }
        // Python 25 Log is located in Python 27 log folder
        if (!String.IsNullOrEmpty(PythonUtils.PythonInstallLog)) {
          collectFolder.Add(PythonUtils.PythonInstallLog);
        }

        // Python 27 x64 LogFiles
        if (!String.IsNullOrEmpty(PythonUtils64.Python27ProgramData)) {
          collectFolder.Add(PythonUtils64.Python27ProgramData);
        }
        // Python 36 x64 LogFiles
        if (!String.IsNullOrEmpty(PythonUtils64.Python36ProgramData)) {
          collectFolder.Add(PythonUtils64.Python36ProgramData);
        }
        // Python 39 x64 LogFiles
        if (!String.IsNullOrEmpty(PythonUtils64.Python39ProgramData)) {
          collectFolder.Add(PythonUtils64.Python39ProgramData);
        }
        // Python 25 Log is located in Python 36 or later log folder
        if (!String.IsNullOrEmpty(PythonUtils64.PythonInstallLog)) {
          collectFolder.Add(PythonUtils64.PythonInstallLog);
        }
        return collectFolder.ToArray();
      }
    }

    /// <summary>
    /// Matches files ending in .log in each folder above and, since SearchRecursively is true, in
    /// every folder below it.
    /// </summary>
    protected override string[] SearchPatterns {
      get { return new string[] {"*.log"} ; }
    }

    protected override bool SearchRecursively {
      get { return true; }
    }

    public override SupportCategory Category {
      get { return SupportCategory.Python; }
    }

    public override string DisplayName {
      get { return Resources.PythonLogFilesCaption; }
    }

    public override string Documentation {
      get { return Resources.PythonLogFilesDoc; }
    }
    #endregion Overrides of LazyFilesSupportInformation
  }
}
