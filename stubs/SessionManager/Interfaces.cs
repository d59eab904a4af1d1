// Stand-in for the host shell's interfaces (torneTec.SessionManager.Interfaces), which are not
// available here: only the members this module reads.
using System.Collections.Generic;
using Microsoft.Win32;

namespace torneTec.SessionManager.Interfaces
{
    public interface IAppExtensionQuery
    {
        IEnumerable<IAppExtension> GetAllAppExtensions();
    }

    public interface ISessionManager : IAppExtensionQuery
    {
        IEnumerable<IInstallationSet> InstallationSets { get; }

        IEnumerable<IDongle> Dongles { get; }
    }

    public interface IInstallationSet
    {
        string GUID { get; }

        string DisplayName { get; }

        string Release { get; }

        string Version { get; }

        int MajorVersion { get; }

        int MinorVersion { get; }

        int MaintenanceVersion { get; }

        int BuildVersion { get; }

        string PlatformType { get; }

        bool IsActive { get; }

        string RootDirectory { get; }

        bool CanActivate { get; }

        bool CanRestoreToFactorySettings { get; }

        bool CanUserDeactivate { get; }

        string Description { get; }

        string InstallationDate { get; }

        string InstallationUser { get; }

        string OperatingSystem { get; }

        string SetupBuildNumber { get; }

        string StartMenuEntry { get; }

        string Type { get; }

        string LeastSupportedMatlabVersion32Bit { get; }

        string LeastSupportedMatlabVersion64Bit { get; }

        IEnumerable<string> LicenseFilePaths { get; }

        IEnumerable<string> DefaultAutomationServer { get; }

        IEnumerable<string> FileAssociations { get; }

        IEnumerable<string> SupportedMatlabVersions32Bit { get; }

        IEnumerable<string> SupportedMatlabVersions64Bit { get; }

        IEnumerable<IProduct> Products { get; }

        IEnumerable<IInstallationSetExtension> InstallationSetExtensions { get; }
    }

    /// <summary>
    /// Whether a product can start, and why not.
    /// </summary>
    public interface IProductStartState
    {
        bool CanStart { get; }

        string StartupRejectionReason { get; }
    }

    public interface IProduct
    {
        string DisplayName { get; }

        string UniqueName { get; }

        string Version { get; }

        int MajorVersion { get; }

        int MinorVersion { get; }

        int MaintenanceVersion { get; }

        int BuildVersion { get; }

        string RootDirectory { get; }

        bool IsRunning { get; }

        IProductStartState CanStart { get; }

        bool DependsOnMatlab { get; }

        string Description { get; }

        string InstallationDate { get; }

        string InstallationUser { get; }

        IEnumerable<IProductExtension> ProductExtensions { get; }

        string GetProductMatlabIntegrationFolder();
    }

    public interface IExtension
    {
        string IssueId { get; }

        string Version { get; }

        string Date { get; }

        string Kind { get; }

        string User { get; }
    }

    public interface IProductExtension : IExtension
    {
    }

    public interface IInstallationSetExtension : IExtension
    {
    }

    public interface IAppExtension : IExtension
    {
        IInstallationSet InstallationSet { get; }
    }

    public interface IDongle
    {
        string LicenseIdentificationNumber { get; }

        int SerialHigh { get; }

        int SerialLow { get; }
    }
}

namespace torneTec.SessionManager.Interfaces.Services
{
    public interface IEnvironmentAccess32
    {
        RegistryKey OpenRegistryKey(RegistryHive hive, string subKey);
    }

    public interface IEnvironmentAccess64
    {
        RegistryKey OpenRegistryKey(RegistryHive hive, string subKey);
    }
}

namespace torneTec.SessionManager.Interfaces.Support
{
    /// <summary>
    /// Support information that is gathered on demand.
    /// </summary>
    public interface ICollectSupportInformation
    {
        bool IsCollected { get; }

        void CollectNow();
    }

    public enum SupportCategory
    {
        Crashes,
        InstallationSettings,
        License,
        Misc,
        Python,
        Settings,
        System
    }
}

namespace torneTec.SessionManager.Interfaces.Support.Services
{
    /// <summary>
    /// Lists a registry key in the 32-bit view.
    /// </summary>
    public interface IRegistryInfoService32
    {
        RegistryHive BaseKey { get; set; }

        string SubKey { get; set; }

        bool Recursive { get; set; }

        string DisplayRepresentation { get; }
    }

    /// <summary>
    /// Lists a registry key in the 64-bit view.
    /// </summary>
    public interface IRegistryInfoService64
    {
        RegistryHive BaseKey { get; set; }

        string SubKey { get; set; }

        bool Recursive { get; set; }

        string DisplayRepresentation { get; }
    }
}
