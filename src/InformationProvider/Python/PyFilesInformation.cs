/*
 * Tells the lazy file collector which folders to walk for Python source and extension files: each
 * Python root the helpers can find, searched with both patterns through all subfolders.
 */
using System;
using System.Collections.Generic;

using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;

namespace torneTec.SupportManager.InformationProvider.Python {
  /// <summary>
  /// Collects "py" and "pyd" files of the python installations (32 and 64 bit).
  /// </summary>
  internal class PyFilesInformation : LazyFilesSupportInformation {
    public override SupportCategory Category {
      get { return SupportCategory.Python; }
    }

    public override string DisplayName {
      get { return Resources.PyFilesInformationCaption; }
    }

    public override string Documentation {
      get { return Resources.PyFilesInformationDoc; }
    }

    /// <summary>
    /// Rebuilt on each read from up to five roots in a fixed order: 2.5 and 2.7 from PythonUtils,
    /// then 2.7, 3.6 and 3.9 from PythonUtils64. A null or empty root is skipped, so with no Python
    /// found the array is empty; nothing removes a folder that two sources both return.
    /// </summary>
    protected override string[] RootFolders {
      get {
        var returnList = new List<String>();
        var python2Folder = PythonUtils.Python25Root;
        if (!String.IsNullOrEmpty(python2Folder)) {
          returnList.Add(python2Folder);
        }
        python2Folder = PythonUtils.Python27Root;
        if (!String.IsNullOrEmpty(python2Folder)) {
          returnList.Add(python2Folder);
        }
        python2Folder = PythonUtils64.Python27Root;
        if (!String.IsNullOrEmpty(python2Folder)) {
          returnList.Add(python2Folder);
        }
        var python36Folder = PythonUtils64.Python36Root;
        if (!String.IsNullOrEmpty(python36Folder)) {
          returnList.Add(python36Folder);
        }
        var python39Folder = PythonUtils64.Python39Root;
        if (!String.IsNullOrEmpty(python39Folder)) {
          returnList.Add(python39Folder);
        }
        return returnList.ToArray();
      }
    }

    protected override string[] SearchPatterns {
      get { return new[] { "*.py", "*.pyd" }; }
    }

    protected override bool SearchRecursively {
      get { return true; }
    }
  }
}
