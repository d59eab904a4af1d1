using System;
using System.Diagnostics;
using System.Linq;

namespace torneTec.SupportManager.InformationProvider
{
    /// <summary>
    /// Searches files like LazyFilesSupportInformation and lists each with its file version.
    /// </summary>
    internal abstract class DependencySupportInformation : LazyFilesSupportInformation
    {
        public override string DisplayRepresentation
        {
            get
            {
                return string.Join(Environment.NewLine, this.FoundFiles.Select(f => f + ": " + FileVersionInfo.GetVersionInfo(f).FileVersion));
            }
        }
    }
}
