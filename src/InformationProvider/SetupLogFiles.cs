using System.IO;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Services;

namespace torneTec.SupportManager.InformationProvider
{
    /// <summary>
    /// Setup log files (*.log) under the temp folder and the common torneTec folder, added to the
    /// support file.
    /// </summary>
    internal abstract class SetupLogFiles : LazyFilesSupportInformation
    {
        protected SetupLogFiles()
        {
            this.HasAdditionalFiles = true;
        }

        public override SupportCategory Category
        {
            get { return SupportCategory.InstallationSettings; }
        }

        protected override string[] RootFolders
        {
            get { return new[] { Path.GetTempPath(), Paths.CommonApplicationData.Tornetec }; }
        }

        protected override string[] SearchPatterns
        {
            get { return new[] { "*.log" }; }
        }

        protected override bool SearchRecursively
        {
            get { return true; }
        }
    }
}
