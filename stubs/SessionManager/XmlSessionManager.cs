// Stand-in for the host shell's session manager (torneTec.SessionManager), which is not available
// here. It reads the host's data (installation sets, application extensions, dongles) from an XML
// file: attributes set the properties of the same name, child elements fill the lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using torneTec.SessionManager.Interfaces;

namespace torneTec.SessionManager
{
    /// <summary>
    /// Session manager whose data comes from an XML file, for example:
    /// &lt;Host&gt;&lt;InstallationSet GUID="..." DisplayName="..."&gt;&lt;LicenseFilePath&gt;...&lt;/LicenseFilePath&gt;
    /// &lt;Product ...&gt;&lt;CanStart CanStart="true" /&gt;&lt;ProductExtension IssueId="..." /&gt;&lt;/Product&gt;
    /// &lt;InstallationSetExtension ... /&gt;&lt;AppExtension ... /&gt;&lt;/InstallationSet&gt;&lt;Dongle ... /&gt;&lt;/Host&gt;
    /// </summary>
    public class XmlSessionManager : ISessionManager
    {
        private readonly List<InstallationSet> installationSets;
        private readonly List<Dongle> dongles;

        public XmlSessionManager(string hostFilePath)
        {
            var root = XDocument.Load(hostFilePath).Root;
            this.installationSets = root.Elements("InstallationSet").Select(ReadInstallationSet).ToList();
            this.dongles = root.Elements("Dongle").Select(Read<Dongle>).ToList();
        }

        public IEnumerable<IInstallationSet> InstallationSets
        {
            get { return this.installationSets; }
        }

        public IEnumerable<IDongle> Dongles
        {
            get { return this.dongles; }
        }

        public IEnumerable<IAppExtension> GetAllAppExtensions()
        {
            return this.installationSets.SelectMany(s => s.AppExtensions);
        }

        private static InstallationSet ReadInstallationSet(XElement element)
        {
            var installationSet = Read<InstallationSet>(element);
            installationSet.LicenseFilePaths = Values(element, "LicenseFilePath");
            installationSet.DefaultAutomationServer = Values(element, "DefaultAutomationServer");
            installationSet.FileAssociations = Values(element, "FileAssociation");
            installationSet.SupportedMatlabVersions32Bit = Values(element, "SupportedMatlabVersion32Bit");
            installationSet.SupportedMatlabVersions64Bit = Values(element, "SupportedMatlabVersion64Bit");
            installationSet.Products = element.Elements("Product").Select(ReadProduct).ToList();
            installationSet.InstallationSetExtensions = element.Elements("InstallationSetExtension").Select(Read<Extension>).ToList();
            installationSet.AppExtensions = element.Elements("AppExtension").Select(Read<Extension>).ToList();
            foreach (var appExtension in installationSet.AppExtensions)
            {
                appExtension.InstallationSet = installationSet;
            }

            return installationSet;
        }

        private static Product ReadProduct(XElement element)
        {
            var product = Read<Product>(element);
            var canStart = element.Element("CanStart");
            product.CanStart = canStart == null ? null : Read<ProductStartState>(canStart);
            product.ProductExtensions = element.Elements("ProductExtension").Select(Read<Extension>).ToList();
            return product;
        }

        private static List<string> Values(XElement element, string name)
        {
            return element.Elements(name).Select(e => e.Value).ToList();
        }

        /// <summary>
        /// Creates a T and sets each property named by an attribute to the attribute's value.
        /// </summary>
        private static T Read<T>(XElement element) where T : new()
        {
            var item = new T();
            foreach (var attribute in element.Attributes())
            {
                var property = typeof(T).GetProperty(attribute.Name.LocalName);
                if (property == null)
                {
                    throw new FormatException("Unknown attribute '" + attribute.Name + "' on element '" + element.Name + "'.");
                }

                property.SetValue(item, Convert.ChangeType(attribute.Value, property.PropertyType, CultureInfo.InvariantCulture), null);
            }

            return item;
        }
    }

    public class InstallationSet : IInstallationSet
    {
        public string GUID { get; set; }

        public string DisplayName { get; set; }

        public string Release { get; set; }

        public string Version { get; set; }

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        public int MaintenanceVersion { get; set; }

        public int BuildVersion { get; set; }

        public string PlatformType { get; set; }

        public bool IsActive { get; set; }

        public string RootDirectory { get; set; }

        public bool CanActivate { get; set; }

        public bool CanRestoreToFactorySettings { get; set; }

        public bool CanUserDeactivate { get; set; }

        public string Description { get; set; }

        public string InstallationDate { get; set; }

        public string InstallationUser { get; set; }

        public string OperatingSystem { get; set; }

        public string SetupBuildNumber { get; set; }

        public string StartMenuEntry { get; set; }

        public string Type { get; set; }

        public string LeastSupportedMatlabVersion32Bit { get; set; }

        public string LeastSupportedMatlabVersion64Bit { get; set; }

        public IEnumerable<string> LicenseFilePaths { get; set; }

        public IEnumerable<string> DefaultAutomationServer { get; set; }

        public IEnumerable<string> FileAssociations { get; set; }

        public IEnumerable<string> SupportedMatlabVersions32Bit { get; set; }

        public IEnumerable<string> SupportedMatlabVersions64Bit { get; set; }

        public IEnumerable<IProduct> Products { get; set; }

        public IEnumerable<IInstallationSetExtension> InstallationSetExtensions { get; set; }

        public List<Extension> AppExtensions { get; set; }
    }

    public class ProductStartState : IProductStartState
    {
        public bool CanStart { get; set; }

        public string StartupRejectionReason { get; set; }
    }

    public class Product : IProduct
    {
        public string DisplayName { get; set; }

        public string UniqueName { get; set; }

        public string Version { get; set; }

        public int MajorVersion { get; set; }

        public int MinorVersion { get; set; }

        public int MaintenanceVersion { get; set; }

        public int BuildVersion { get; set; }

        public string RootDirectory { get; set; }

        public bool IsRunning { get; set; }

        public IProductStartState CanStart { get; set; }

        public bool DependsOnMatlab { get; set; }

        public string Description { get; set; }

        public string InstallationDate { get; set; }

        public string InstallationUser { get; set; }

        public string MatlabIntegrationFolder { get; set; }

        public IEnumerable<IProductExtension> ProductExtensions { get; set; }

        public string GetProductMatlabIntegrationFolder()
        {
            return this.MatlabIntegrationFolder;
        }
    }

    /// <summary>
    /// A product, installation-set or application extension.
    /// </summary>
    public class Extension : IProductExtension, IInstallationSetExtension, IAppExtension
    {
        public string IssueId { get; set; }

        public string Version { get; set; }

        public string Date { get; set; }

        public string Kind { get; set; }

        public string User { get; set; }

        public IInstallationSet InstallationSet { get; set; }
    }
}
