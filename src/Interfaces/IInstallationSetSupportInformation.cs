using torneTec.SessionManager.Interfaces;

namespace torneTec.SupportManager.Interfaces
{
    /// <summary>
    /// Contains the support information for an <see cref="IInstallationSet"/>
    /// </summary>
    public interface IInstallationSetSupportInformation : ISupportInformationGroup
    {
        /// <summary>
        /// Gets the installation set.
        /// </summary>
        /// <value>
        /// The installation set.
        /// </value>
        IInstallationSet InstallationSet { get; }
    }
}
