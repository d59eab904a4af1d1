/*
 * Supplies the search settings for *.ucd files in the Settings category: the folder given by
 * Services.Paths.LocalApplicationData.Tornetec, with subfolders included. The constructor sets
 * HasAdditionalFiles, and the three protected overrides hand the folder, pattern and recursion to
 * the LazyFilesSupportInformation base type.
 */
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;

namespace torneTec.SupportManager.InformationProvider.UserSettings
{
    internal class UCDFilesForInstallation: LazyFilesSupportInformation
    {
        public UCDFilesForInstallation() : base()
        {
            HasAdditionalFiles = true;
        }

        public override SupportCategory Category
        {
            get { return SupportCategory.Settings; }
        }

        public override string DisplayName
        {
            get { return Resources.UCDFilesForInstallationCaption; }
        }

        public override string Documentation
        {
            get { return Resources.UCDFilesForInstallationDoc; }
        }

        protected override string[] RootFolders 
        { 
            get 
            {
                return new string[] { Services.Paths.LocalApplicationData.Tornetec };
            } 
        }

        protected override string[] SearchPatterns
        { 
            get 
            {
                return new string[] { "*.ucd" };
            } 
        }

        protected override bool SearchRecursively 
        { 
            get 
            {
                return true;
            } 
        }
    }
}
