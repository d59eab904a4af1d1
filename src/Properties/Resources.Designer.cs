namespace torneTec.SupportManager.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("torneTec.SupportManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AdministratorRightsOutput {
            get {
                return ResourceManager.GetString("AdministratorRightsOutput", resourceCulture);
            }
        }
        
        internal static string AppExtensionsSectionOutput {
            get {
                return ResourceManager.GetString("AppExtensionsSectionOutput", resourceCulture);
            }
        }
        
        internal static string BiosCaption {
            get {
                return ResourceManager.GetString("BiosCaption", resourceCulture);
            }
        }
        
        internal static string BiosDoc {
            get {
                return ResourceManager.GetString("BiosDoc", resourceCulture);
            }
        }
        
        internal static string CrashesCategoryCaption {
            get {
                return ResourceManager.GetString("CrashesCategoryCaption", resourceCulture);
            }
        }
        
        internal static string DongleNumberOutput {
            get {
                return ResourceManager.GetString("DongleNumberOutput", resourceCulture);
            }
        }
        
        internal static string DongleNumbersCaption {
            get {
                return ResourceManager.GetString("DongleNumbersCaption", resourceCulture);
            }
        }
        
        internal static string DongleNumbersDoc {
            get {
                return ResourceManager.GetString("DongleNumbersDoc", resourceCulture);
            }
        }
        
        internal static string DotNETFrameworkCaption {
            get {
                return ResourceManager.GetString("DotNETFrameworkCaption", resourceCulture);
            }
        }
        
        internal static string DotNETFrameworkDoc {
            get {
                return ResourceManager.GetString("DotNETFrameworkDoc", resourceCulture);
            }
        }
        
        internal static string DotNetRuntimeVersionsCaption {
            get {
                return ResourceManager.GetString("DotNetRuntimeVersionsCaption", resourceCulture);
            }
        }
        
        internal static string DotNetRuntimeVersionsDoc {
            get {
                return ResourceManager.GetString("DotNetRuntimeVersionsDoc", resourceCulture);
            }
        }
        
        internal static string DotNetSdkVersionsDoc {
            get {
                return ResourceManager.GetString("DotNetSdkVersionsDoc", resourceCulture);
            }
        }
        
        internal static string DotNetSdkVersionsCaption {
            get {
                return ResourceManager.GetString("DotNetSdkVersionsCaption", resourceCulture);
            }
        }
        
        internal static string DrWatsonFileCaption {
            get {
                return ResourceManager.GetString("DrWatsonFileCaption", resourceCulture);
            }
        }
        
        internal static string DrWatsonFileDoc {
            get {
                return ResourceManager.GetString("DrWatsonFileDoc", resourceCulture);
            }
        }
        
        internal static string EnvironmentVariablesCaption {
            get {
                return ResourceManager.GetString("EnvironmentVariablesCaption", resourceCulture);
            }
        }
        
        internal static string EnvironmentVariablesDoc {
            get {
                return ResourceManager.GetString("EnvironmentVariablesDoc", resourceCulture);
            }
        }
        
        internal static string ExtensionInfoTemplate {
            get {
                return ResourceManager.GetString("ExtensionInfoTemplate", resourceCulture);
            }
        }
        
        internal static string FileSystemCaption {
            get {
                return ResourceManager.GetString("FileSystemCaption", resourceCulture);
            }
        }
        
        internal static string FileSystemDoc {
            get {
                return ResourceManager.GetString("FileSystemDoc", resourceCulture);
            }
        }
        
        internal static string InstallationSetExtensionsSectionOutput {
            get {
                return ResourceManager.GetString("InstallationSetExtensionsSectionOutput", resourceCulture);
            }
        }
        
        internal static string InstallationSetInfoTemplate {
            get {
                return ResourceManager.GetString("InstallationSetInfoTemplate", resourceCulture);
            }
        }
        
        internal static string InstallationSetNetworkLicenseServers {
            get {
                return ResourceManager.GetString("InstallationSetNetworkLicenseServers", resourceCulture);
            }
        }
        
        internal static string InstallationSetsInformationCaption {
            get {
                return ResourceManager.GetString("InstallationSetsInformationCaption", resourceCulture);
            }
        }
        
        internal static string InstallationSetsInformationDoc {
            get {
                return ResourceManager.GetString("InstallationSetsInformationDoc", resourceCulture);
            }
        }
        
        internal static string InstallationSettingsCategoryCaption {
            get {
                return ResourceManager.GetString("InstallationSettingsCategoryCaption", resourceCulture);
            }
        }
        
        internal static string InternetExplorerVersionCaption {
            get {
                return ResourceManager.GetString("InternetExplorerVersionCaption", resourceCulture);
            }
        }
        
        internal static string InternetExplorerVersionDoc {
            get {
                return ResourceManager.GetString("InternetExplorerVersionDoc", resourceCulture);
            }
        }
        
        internal static string LicenseCategoryCaption {
            get {
                return ResourceManager.GetString("LicenseCategoryCaption", resourceCulture);
            }
        }
        
        internal static string LicenseServerTemplate {
            get {
                return ResourceManager.GetString("LicenseServerTemplate", resourceCulture);
            }
        }
        
        internal static string MiscCategoryCaption {
            get {
                return ResourceManager.GetString("MiscCategoryCaption", resourceCulture);
            }
        }
        
        internal static string NetFrameworkNameOutput {
            get {
                return ResourceManager.GetString("NetFrameworkNameOutput", resourceCulture);
            }
        }
        
        internal static string NetFrameworkServicePackOutput {
            get {
                return ResourceManager.GetString("NetFrameworkServicePackOutput", resourceCulture);
            }
        }
        
        internal static string NetFrameworkVersionOutput {
            get {
                return ResourceManager.GetString("NetFrameworkVersionOutput", resourceCulture);
            }
        }
        
        internal static string NetworkAdaptersCaption {
            get {
                return ResourceManager.GetString("NetworkAdaptersCaption", resourceCulture);
            }
        }
        
        internal static string NetworkAdaptersDoc {
            get {
                return ResourceManager.GetString("NetworkAdaptersDoc", resourceCulture);
            }
        }
        
        internal static string NetworkAdaptersTemplate {
            get {
                return ResourceManager.GetString("NetworkAdaptersTemplate", resourceCulture);
            }
        }
        
        internal static string NoNetworkAdaptersInfo {
            get {
                return ResourceManager.GetString("NoNetworkAdaptersInfo", resourceCulture);
            }
        }
        
        internal static string NotFoundVersion {
            get {
                return ResourceManager.GetString("NotFoundVersion", resourceCulture);
            }
        }
        
        internal static string OtherRightsOutput {
            get {
                return ResourceManager.GetString("OtherRightsOutput", resourceCulture);
            }
        }
        
        internal static string PowerUserRightsOutput {
            get {
                return ResourceManager.GetString("PowerUserRightsOutput", resourceCulture);
            }
        }
        
        internal static string ProductExtensionsSectionOutput {
            get {
                return ResourceManager.GetString("ProductExtensionsSectionOutput", resourceCulture);
            }
        }
        
        internal static string ProductInfoTemplate {
            get {
                return ResourceManager.GetString("ProductInfoTemplate", resourceCulture);
            }
        }
        
        internal static string ProductsSectionOutput {
            get {
                return ResourceManager.GetString("ProductsSectionOutput", resourceCulture);
            }
        }
        
        internal static string PyFilesInformationCaption {
            get {
                return ResourceManager.GetString("PyFilesInformationCaption", resourceCulture);
            }
        }
        
        internal static string PyFilesInformationDoc {
            get {
                return ResourceManager.GetString("PyFilesInformationDoc", resourceCulture);
            }
        }
        
        internal static string Python311ModuleVersionsCaption64 {
            get {
                return ResourceManager.GetString("Python311ModuleVersionsCaption64", resourceCulture);
            }
        }
        
        internal static string Python311ModuleVersionsDoc64 {
            get {
                return ResourceManager.GetString("Python311ModuleVersionsDoc64", resourceCulture);
            }
        }
        
        internal static string Python312ModuleVersionsCaption64 {
            get {
                return ResourceManager.GetString("Python312ModuleVersionsCaption64", resourceCulture);
            }
        }
        
        internal static string Python312ModuleVersionsDoc64 {
            get {
                return ResourceManager.GetString("Python312ModuleVersionsDoc64", resourceCulture);
            }
        }
        
        internal static string Python36ModuleVersionsCaption64 {
            get {
                return ResourceManager.GetString("Python36ModuleVersionsCaption64", resourceCulture);
            }
        }
        
        internal static string Python36ModuleVersionsDoc64 {
            get {
                return ResourceManager.GetString("Python36ModuleVersionsDoc64", resourceCulture);
            }
        }
        
        internal static string Python39ModuleVersionsCaption64 {
            get {
                return ResourceManager.GetString("Python39ModuleVersionsCaption64", resourceCulture);
            }
        }
        
        internal static string Python39ModuleVersionsDoc64 {
            get {
                return ResourceManager.GetString("Python39ModuleVersionsDoc64", resourceCulture);
            }
        }
        
        internal static string PythonCategoryCaption {
            get {
                return ResourceManager.GetString("PythonCategoryCaption", resourceCulture);
            }
        }
        
        internal static string PythonLogFilesCaption {
            get {
                return ResourceManager.GetString("PythonLogFilesCaption", resourceCulture);
            }
        }
        
        internal static string PythonLogFilesDoc {
            get {
                return ResourceManager.GetString("PythonLogFilesDoc", resourceCulture);
            }
        }
        
        internal static string PythonMachineRegInfoCaption {
            get {
                return ResourceManager.GetString("PythonMachineRegInfoCaption", resourceCulture);
            }
        }
        
        internal static string PythonMachineRegInfoDoc {
            get {
                return ResourceManager.GetString("PythonMachineRegInfoDoc", resourceCulture);
            }
        }
        
        internal static string PythonModuleVersionsCaption {
            get {
                return ResourceManager.GetString("PythonModuleVersionsCaption", resourceCulture);
            }
        }
        
        internal static string PythonModuleVersionsCaption64 {
            get {
                return ResourceManager.GetString("PythonModuleVersionsCaption64", resourceCulture);
            }
        }
        
        internal static string PythonModuleVersionsDoc {
            get {
                return ResourceManager.GetString("PythonModuleVersionsDoc", resourceCulture);
            }
        }
        
        internal static string PythonModuleVersionsDoc64 {
            get {
                return ResourceManager.GetString("PythonModuleVersionsDoc64", resourceCulture);
            }
        }
        
        internal static string PythonSystemDirectoryDependencyInfoCaption {
            get {
                return ResourceManager.GetString("PythonSystemDirectoryDependencyInfoCaption", resourceCulture);
            }
        }
        
        internal static string PythonSystemDirectoryDependencyInfoDoc {
            get {
                return ResourceManager.GetString("PythonSystemDirectoryDependencyInfoDoc", resourceCulture);
            }
        }
        
        internal static string PythonUserRegInfoCaption {
            get {
                return ResourceManager.GetString("PythonUserRegInfoCaption", resourceCulture);
            }
        }
        
        internal static string PythonUserRegInfoDoc {
            get {
                return ResourceManager.GetString("PythonUserRegInfoDoc", resourceCulture);
            }
        }
        
        internal static string RecentDrWatsonFilesDoc {
            get {
                return ResourceManager.GetString("RecentDrWatsonFilesDoc", resourceCulture);
            }
        }
        
        internal static string RecentSetupLogFilesCaption {
            get {
                return ResourceManager.GetString("RecentSetupLogFilesCaption", resourceCulture);
            }
        }
        
        internal static string RecentSetupLogFilesDoc {
            get {
                return ResourceManager.GetString("RecentSetupLogFilesDoc", resourceCulture);
            }
        }
        
        internal static string SettingsCategoryCaption {
            get {
                return ResourceManager.GetString("SettingsCategoryCaption", resourceCulture);
            }
        }
        
        internal static string SupportInformationGroupCaption {
            get {
                return ResourceManager.GetString("SupportInformationGroupCaption", resourceCulture);
            }
        }
        
        internal static string SupportInformationNotSavedMessage {
            get {
                return ResourceManager.GetString("SupportInformationNotSavedMessage", resourceCulture);
            }
        }
        
        internal static string SupportInformationSavedMessage {
            get {
                return ResourceManager.GetString("SupportInformationSavedMessage", resourceCulture);
            }
        }
        
        internal static string SystemCategoryCaption {
            get {
                return ResourceManager.GetString("SystemCategoryCaption", resourceCulture);
            }
        }
        
        internal static string UCDFilesForInstallationCaption {
            get {
                return ResourceManager.GetString("UCDFilesForInstallationCaption", resourceCulture);
            }
        }
        
        internal static string UCDFilesForInstallationDoc {
            get {
                return ResourceManager.GetString("UCDFilesForInstallationDoc", resourceCulture);
            }
        }
        
        internal static string UserNameCaption {
            get {
                return ResourceManager.GetString("UserNameCaption", resourceCulture);
            }
        }
        
        internal static string UserNameDoc {
            get {
                return ResourceManager.GetString("UserNameDoc", resourceCulture);
            }
        }
        
        internal static string UserRightsCaption {
            get {
                return ResourceManager.GetString("UserRightsCaption", resourceCulture);
            }
        }
        
        internal static string UserRightsDoc {
            get {
                return ResourceManager.GetString("UserRightsDoc", resourceCulture);
            }
        }
        
        internal static string UserRightsOutput {
            get {
                return ResourceManager.GetString("UserRightsOutput", resourceCulture);
            }
        }
    }
}
