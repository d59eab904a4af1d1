/*
 * Builds the installation-settings section of a support report in two forms: indented text
 * assembled from resource templates, and XML with one InstallationSet element per installation
 * set. Both forms walk SupportManager.InstallationSets in order and gather the same data for each
 * set. That data is the configured license file paths and any license.dat found beside them, the
 * SERVER lines parsed from those license.dat files, the products with their extensions, the
 * application extensions whose installation set GUID matches, and the installation set extensions.
 * The static helpers are shared by both forms, and Files returns the same license paths for
 * collection. Most steps catch and log their own exceptions, so one failing section or set leaves
 * the rest of the output in place.
 */
namespace torneTec.SupportManager.InformationProvider.InstallationSettings
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Xml.Linq;

    using torneTec.SessionManager;
    using torneTec.SessionManager.Interfaces;
    using torneTec.SessionManager.Interfaces.Support;

    /// <summary>
    /// Representation of all installation sets.
    /// </summary>
    internal class InstallationSetsInformation : InstallationSetsBaseInformation
    {
        #region Static Methods

        /// <summary>
        /// Returns the network license file paths.
        /// </summary>
        /// <param name="installationSet">The installation set.</param>
        /// <returns>All network license file paths.</returns>
        private static List<string> GetNetworkLicenseFilePaths(IInstallationSet installationSet)
        {
            // Collects each license.dat that sits next to a configured license file, keeping each
            // path once. For example, C:\lic\a.lic and C:\lic\b.lic both map to
            // C:\lic\license.dat, which is added a single time.
            var networkLicenseFilePaths = new List<string>();
            // This loop has no exception handling of its own; the only caller, GetLicenseServers,
            // catches anything thrown here and keeps the servers it had already collected.
            foreach (var licenseFilePath in installationSet.LicenseFilePaths)
            {
                var networkLicenseFilePath = GetNetworkLicenseFilePath(licenseFilePath);
                // GetNetworkLicenseFilePath returns null when no license.dat exists, so license
                // files without a neighbour add nothing here.
                if (!string.IsNullOrEmpty(networkLicenseFilePath) && !networkLicenseFilePaths.Contains(networkLicenseFilePath))
                {
                    networkLicenseFilePaths.Add(networkLicenseFilePath);
                }
            }

            return networkLicenseFilePaths;
        }

        /// <summary>
        /// Computes the network license file path for the given license file path by checking
        /// whether license.dat can be found in the folder of the given License file path.
        /// </summary>
        /// <param name="licenseFilePath">The license file path.</param>
        /// <returns>The network license file path or null in case none was found.</returns>
        private static string GetNetworkLicenseFilePath(string licenseFilePath)
        {
            // A null or empty path returns null without touching the file system.
            if (!string.IsNullOrEmpty(licenseFilePath))
            {
                // For a bare file name such as "a.lic", the directory is empty, so no license.dat
                // is looked up and the method returns null.
                var licenseFileDirectory = Path.GetDirectoryName(licenseFilePath);
                if (!string.IsNullOrEmpty(licenseFileDirectory))
                {
                    // For example, C:\lic\a.lic yields C:\lic\license.dat. A license file that is
                    // itself named license.dat in that folder maps to its own path.
                    var networkLicenseFilePath = Path.Combine(licenseFileDirectory, "license.dat");

                    // The candidate is only returned if it exists on disk at call time, so the
                    // result can change between calls as files appear or disappear.
                    if (File.Exists(networkLicenseFilePath))
                    {
                        return networkLicenseFilePath;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Tries to get the length of a given file.
        /// </summary>
        /// <param name="path">Path to the file.</param>
        /// <returns>The length of the file, in case of failure 0L.</returns>
        private static long TryGetFileSize(string path)
        {
            // A missing file, an invalid path or an access error all end in the catch, so a result
            // of 0 cannot be told apart from a file that really is empty.
            try
            {
                var fileInfo = new FileInfo(path);
                return fileInfo.Length;
            }
            catch (Exception)
            {
                return 0L;
            }
        }

        /// <summary>
        /// Returns the specified license servers
        /// </summary>
        /// <param name="installationSet">The installation set.</param>
        /// <returns>List of license server tuples (host, host ID, port).</returns>
        private static List<Tuple<string, string, string>> GetLicenseServers(IInstallationSet installationSet)
        {
            // The list is created before the try block, so the method never returns null. An
            // exception part way through a file keeps the servers parsed before it.
            var licenseServers = new List<Tuple<string, string, string>>();

            try
            {
                // A null installation set gives an empty list.
                if (installationSet != null)
                {
                    foreach (var networkLicenseFilePath in GetNetworkLicenseFilePaths(installationSet))
                    {
                        // Each license.dat is opened in turn and closed by the using block before
                        // the next one is read.
                        using (var streamReader = new StreamReader(networkLicenseFilePath))
                        {
                            while (!streamReader.EndOfStream)
                            {
                                var licenseServer = streamReader.ReadLine();
                                if (licenseServer != null) 
                                {
                                    // Trimming lets indented SERVER lines match. StartsWith is
                                    // case-sensitive, so a line starting with "server" in lower
                                    // case is skipped.
                                    var licenseServerTrimmed = licenseServer.Trim();
                                    
                                    // Example: "SERVER <host> <hostid> [<port>]"
                                    if (licenseServerTrimmed.StartsWith("SERVER"))
                                    {
                                        var host = string.Empty;
                                        var hostId = string.Empty;
                                        var port = string.Empty;
                                        // Fields must be separated by single spaces. Tabs or
                                        // repeated spaces produce empty entries and shift the
                                        // positions. For example, "SERVER  lic01 id" gives an
                                        // empty host and puts lic01 in the host ID.
                                        var splitedLicenseServerTrimmed = licenseServerTrimmed.Split(' ');
                                        // For example, "SERVER lic01 0011AABB 27000" yields host
                                        // lic01, host ID 0011AABB and port 27000. Without a fourth
                                        // field the port stays empty.
                                        if (splitedLicenseServerTrimmed.Length > 2)
                                        {
                                            host = splitedLicenseServerTrimmed[1].Trim();
                                            hostId = splitedLicenseServerTrimmed[2].Trim();
                                            if (splitedLicenseServerTrimmed.Length > 3)
                                            {
                                                port = splitedLicenseServerTrimmed[3].Trim();
                                            }
                                        }

                                        // A tuple is added for every SERVER line, even a bare
                                        // "SERVER" with fewer than three fields, which gives three
                                        // empty strings.
                                        var licenseServerTuple = new Tuple<string, string, string>(host, hostId, port);
                                        licenseServers.Add(licenseServerTuple);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, and the servers collected so far are still returned to
                // the caller.
                SessionManagerLogging.WriteExceptionLogEntry(true, "An error occurred at method torneTec.SupportManager.InformationProvider.InstallationSettings.InstallationSetsInformation.GetLicenseServers.", ex);
            }

            return licenseServers;
        }

        /// <summary>
        /// Appends a license server to a text instance which will be returned by the dsxml file view.
        /// </summary>
        /// <param name="licenseServer">The license server.</param>
        /// <param name="output">The output buffer.</param>
        /// <param name="indent">The indention.</param>
        private static void AppendLicenseServerDisplayRepresentation(Tuple<string, string, string> licenseServer, StringBuilder output, int indent)
        {
            try
            {
                // Each server is rendered from the LicenseServerTemplate resource, with its Host,
                // HostID and Port placeholders filled from the tuple items in that order.
                var template = new Template(Properties.Resources.LicenseServerTemplate);
                template.Indent(indent);
                template.Expand("Host", licenseServer.Item1);
                template.Expand("HostID", licenseServer.Item2);
                template.Expand("Port", licenseServer.Item3);
                output.Append(template);
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the caller continues with the next server.
                SessionManagerLogging.WriteExceptionLogEntry(true, "An error occurred at method torneTec.SupportManager.InformationProvider.InstallationSettings.InstallationSetsInformation.AppendLicenseServerDisplayRepresentation.", ex);
            }
        }

        /// <summary>
        /// Appends a product to a text instance which will be returned by the dsxml file view.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="output">The output buffer.</param>
        /// <param name="indent">The indention.</param>
        private static void FormatDisplayRepresentation(IProduct product, StringBuilder output, int indent)
        {
            try
            {
                // The template is filled from the product's own properties, then from the nested
                // CanStart values, the integration folder and the composed version string. Those
                // values come from methods or sub-objects rather than plain properties.
                var template = new Template(Properties.Resources.ProductInfoTemplate);

                template.ExpandProperties(product);
                template.Expand("CanStart.CanStart", product.CanStart.CanStart);
                template.Expand("CanStart.StartupRejectionReason", product.CanStart.StartupRejectionReason);
                template.Expand("ProductMatlabIntegrationFolder", product.GetProductMatlabIntegrationFolder());

                var versionNumberString = GetVersionDisplayRepresentation(product.MajorVersion, product.MinorVersion, product.MaintenanceVersion, product.BuildVersion);
                template.Expand("Version.Number", versionNumberString);

                // The indent is applied only after every placeholder has been expanded.
                template.Indent(indent);
                output.Append(template);

                // Product extensions get a header at indent + 4, and each extension is written at
                // indent + 8. With products at 8, the header is at 12 and the extensions are at
                // 16.
                if (HasElements<IProductExtension>(product.ProductExtensions))
                {
                    InsertIndent(output, indent + 4);
                    output.Append(Properties.Resources.ProductExtensionsSectionOutput);
                    output.Append('\n');

                    foreach (var productExtension in product.ProductExtensions)
                    {
                        FormatDisplayRepresentation(productExtension, output, indent + 8);
                    }
                }
            }
            catch (Exception ex)
            {
                string method = "FormatDisplayRepresentation";
                // The product is checked for null so that building the log text cannot throw
                // inside the catch block itself.
                string processedProduct = (product != null ? "Processed product: UniqueName=" + product.UniqueName + ", DisplayName=" + product.DisplayName : string.Empty);
                SessionManagerLogging.WriteExceptionLogEntry(typeof(InstallationSetsInformation), true, processedProduct, ex, method);
            }
        }

        /// <summary>
        /// Appends an extension to a text instance which will be returned by the dsxml file view.
        /// </summary>
        /// <param name="extension">The extension.</param>
        /// <param name="output">The output buffer.</param>
        /// <param name="indent">The indention.</param>
        private static void FormatDisplayRepresentation(IExtension extension, StringBuilder output, int indent)
        {
            // This overload has no try/catch, so any exception goes to its caller. When called
            // from the product formatter, that caller's catch handles it.
            var template = new Template(Properties.Resources.ExtensionInfoTemplate);
            template.ExpandProperties(extension);
            template.Indent(indent);
            output.Append(template);
        }

        /// <summary>
        /// Returns all application extensions assigned to a given installation set.
        /// </summary>
        /// <param name="extensionQuery">The extension query instance.</param>
        /// <param name="installationSet">The installation set.</param>
        /// <returns>All application extensions.</returns>
        private static IEnumerable<IAppExtension> GetApplicationExtensions(IAppExtensionQuery extensionQuery, IInstallationSet installationSet)
        {
            if (extensionQuery != null)
            {
                // The GUIDs are compared with string ==, which is ordinal and case-sensitive.
                // Where is lazy, so the query and the filter run again each time the result is
                // enumerated.
                return extensionQuery.GetAllAppExtensions().Where(e => e.InstallationSet.GUID == installationSet.GUID);
            }
            else
            {
                // A missing query object yields null, not an empty sequence, so callers must allow
                // for null.
                return null;
            }
        }

        /// <summary>
        /// Returns an element containing extensions information.
        /// </summary>
        /// <param name="elementName">Name of element to be returned ("ProductExtensions" or "InstallationSetExtensions").</param>
        /// <param name="extensions">Enumeration of IExtension instances.</param>
        /// <returns>"ProductExtensions" or "InstallationSetExtensions" element.</returns>
        private static XElement GetExtensionsElement(string elementName, global::System.Collections.IEnumerable extensions)
        {
            // The parameter is the non-generic IEnumerable, so both ProductExtensions and
            // InstallationSetExtensions can be passed in. The foreach casts each item to
            // IExtension and throws InvalidCastException for an item that does not implement it.
            var extensionsElement = new XElement(elementName);
            foreach (IExtension extension in extensions)
            {
                var extensionElement = new XElement(
                       "Extension",
                       Attribute("IssueId", extension.IssueId),
                       Attribute("Version", extension.Version),
                       Attribute("Date", extension.Date),
                       Attribute("Kind", extension.Kind),
                       Attribute("User", extension.User));
                extensionsElement.Add(extensionElement);
            }

            return extensionsElement;
        }

        /// <summary>
        /// Returns an element containing information about the specified products.
        /// </summary>
        /// <param name="products">Enumeration of IProduct instances.</param>
        /// <returns>"Products" element.</returns>
        private static XElement GetProductsElement(IEnumerable<IProduct> products)
        {
            // One Product child is added per product, in the order the enumeration returns them.
            var productsElement = new XElement("Products");
            foreach (IProduct product in products)
            {
                // A null CanStart is only logged. The product is still written, and the attribute
                // values below fall back to false and an explanatory text.
                if (product.CanStart == null)
                {
                    SessionManagerLogging.WriteErrorLogEntry(typeof(InstallationSetsInformation), "An error occurred while processing product '" + product.RootDirectory + "'. Property Product.CanStart is null. The values of the attribute 'CanStart' and 'StartupRejectionReason' in dsxml file may be wrong.", "GetProductsElement");
                }
                var productElement = new XElement(
                     "Product",
                     //
                     // Attributes that are always present.
                     //
                     Attribute("DisplayName", product.DisplayName),
                     Attribute("UniqueName", product.UniqueName),
                     Attribute("Version", product.Version),
                     Attribute("MajorVersion", product.MajorVersion),
                     Attribute("MinorVersion", product.MinorVersion),
                     Attribute("MaintenanceVersion", product.MaintenanceVersion),
                     Attribute("BuildVersion", product.BuildVersion),
                     Attribute("RootDirectory", product.RootDirectory),
                     Attribute("IsRunning", product.IsRunning),
                     Attribute("CanStart", product.CanStart != null ? product.CanStart.CanStart : false),
                     Attribute("StartupRejectionReason", product.CanStart != null ? product.CanStart.StartupRejectionReason : "Values of attributes StartupRejectionReason and CanStart are wrong because property Product.CanStart is null."),
                     Attribute("DependsOnMatlab", product.DependsOnMatlab),
                     //
                     // Optional attributes, correspond to optional properties that can be empty or null.
                     //
                     Attribute("Description", product.Description),
                     Attribute("InstallationDate", product.InstallationDate),
                     Attribute("InstallationUser", product.InstallationUser),
                     Attribute("ProductMatlabIntegrationFolder", product.GetProductMatlabIntegrationFolder()));

                // The ProductExtensions child is added only when the product has extensions, so
                // its absence in the XML means none were found.
                if (HasElements<IProductExtension>(product.ProductExtensions))
                {
                    productElement.Add(GetExtensionsElement("ProductExtensions", product.ProductExtensions));
                }

                productsElement.Add(productElement);
            }

            return productsElement;
        }

        /// <summary>
        /// Returns an element containing information about the specified network license servers.
        /// </summary>
        /// <param name="networkLicenseServers">List of tuples containing data of network license servers.</param>
        /// <returns>"NetworkLicenseServer" element.</returns>
        private static XElement GetNetworkLicenseServerElement(List<Tuple<string, string, string>> networkLicenseServers)
        {
            // One Server child is added per parsed SERVER line. Empty host, host ID or port
            // strings from short lines are passed to Attribute unchanged.
            var networkLicenseServerElement = new XElement("NetworkLicenseServer");
            foreach (Tuple<string, string, string> networkLicenseServer in networkLicenseServers)
            {
                var serverElement = new XElement(
                     "Server",
                     //
                     // Attributes that are always present.
                     //
                     Attribute("Host", networkLicenseServer.Item1),
                     Attribute("HostID", networkLicenseServer.Item2),
                     Attribute("Port", networkLicenseServer.Item3));

                networkLicenseServerElement.Add(serverElement);
            }

            return networkLicenseServerElement;
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Initializes a new instance of the InstallationSetsInformation class.
        /// </summary>
        /// <param name="supportManager">The SupportManager instance.</param>
        internal InstallationSetsInformation(SupportManager supportManager)
            : base(supportManager)
        {
            // Nothing to do.
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets the support category itself.
        /// </summary>
        public override SupportCategory Category
        {
            get { return SupportCategory.InstallationSettings; }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string DisplayName
        {
            get { return Properties.Resources.InstallationSetsInformationCaption; }
        }

        /// <summary>
        /// Gets the documentation for this component's use.
        /// </summary>
        public override string Documentation
        {
            get { return Properties.Resources.InstallationSetsInformationDoc; }
        }

        /// <summary>
        /// Gets the All relevant local license files.
        /// </summary>
        public override IEnumerable<string> Files
        {
            get
            {
                // Each configured license path is listed, followed at once by its license.dat when
                // one exists and is not already listed. The configured paths themselves are not
                // de-duplicated. For example, two sets both naming C:\lic\a.lic list it twice, but
                // list C:\lic\license.dat only once.
                var licenseFiles = new List<string>();

                foreach (var installationSet in this.SupportManager.InstallationSets)
                {
                    if (HasElements<string>(installationSet.LicenseFilePaths))
                    {
                        foreach (var licenseFilePath in installationSet.LicenseFilePaths)
                        {
                            licenseFiles.Add(licenseFilePath);

                            var networkLicenseFilePath = GetNetworkLicenseFilePath(licenseFilePath);
                            // This check also keeps a configured file named license.dat from being
                            // listed a second time as its own neighbour.
                            if (networkLicenseFilePath != null && !licenseFiles.Contains(networkLicenseFilePath))
                            {
                                licenseFiles.Add(networkLicenseFilePath);
                            }
                        }
                    }
                }

                return licenseFiles;
            }
        }

        /// <summary>
        /// Gets the formatted string representing this instance.
        /// </summary>
        public override string DisplayRepresentation
        {
            get
            {
                // Each set is written as its filled InstallationSetInfoTemplate, followed by
                // optional sections in a fixed order: license servers, products, application
                // extensions and installation set extensions. Section headers are at indent 4 and
                // entries at indent 8, with a blank line after each set.
                var output = new StringBuilder();

                // The session manager serves as the extension query passed to
                // GetApplicationExtensions. If it is null, that helper returns null and the
                // application extensions section is skipped.
                var query = this.SupportManager.SessionManager;
                foreach (var installationSet in this.SupportManager.InstallationSets)
                {
                    //
                    // Installation set.
                    //
                    var isTemplate = new Template(Properties.Resources.InstallationSetInfoTemplate);
                    isTemplate.ExpandProperties(installationSet);

                    // The version text is composed from the four numeric parts by the shared
                    // base-class helper, the same way as for products.
                    var versionNumberString = GetVersionDisplayRepresentation(installationSet.MajorVersion, installationSet.MinorVersion, installationSet.MaintenanceVersion, installationSet.BuildVersion);
                    isTemplate.Expand("Version.Number", versionNumberString);

                    //
                    // File associations.
                    //
                    var fileAssociations = string.Empty;
                    if (HasElements<string>(installationSet.FileAssociations))
                    {
                        foreach (var fileAssociation in installationSet.FileAssociations)
                        {
                            // For example, ["dsp", "dsx"] builds "dsp, dsx, ", and TrimEnd(' ',
                            // ',') then gives "dsp, dsx". TrimEnd also strips any commas or spaces
                            // at the end of the last value itself.
                            fileAssociations += fileAssociation + ", ";
                        }

                        fileAssociations = fileAssociations.TrimEnd(' ', ',');
                    }
                    else
                    {
                        // A dash stands in for an empty list so the template line is never blank.
                        fileAssociations = "-";
                    }

                    isTemplate.Expand("FileAssociationsList", fileAssociations);

                    //
                    // Supported Matlab versions (32Bit).
                    //
                    var supportedMatlabVersions32Bit = string.Empty;
                    if (HasElements<string>(installationSet.SupportedMatlabVersions32Bit))
                    {
                        foreach (var matlabVersion in installationSet.SupportedMatlabVersions32Bit)
                        {
                            supportedMatlabVersions32Bit += matlabVersion + ", ";
                        }

                        supportedMatlabVersions32Bit = supportedMatlabVersions32Bit.TrimEnd(' ', ',');
                    }
                    else
                    {
                        supportedMatlabVersions32Bit = "-";
                    }

                    isTemplate.Expand("SupportedMatlabVersions32BitList", supportedMatlabVersions32Bit);

                    //
                    // Supported Matlab versions (64Bit).
                    //
                    var supportedMatlabVersions64Bit = string.Empty;
                    if (HasElements<string>(installationSet.SupportedMatlabVersions64Bit))
                    {
                        foreach (var matlabVersion in installationSet.SupportedMatlabVersions64Bit)
                        {
                            supportedMatlabVersions64Bit += matlabVersion + ", ";
                        }

                        supportedMatlabVersions64Bit = supportedMatlabVersions64Bit.TrimEnd(' ', ',');
                    }
                    else
                    {
                        supportedMatlabVersions64Bit = "-";
                    }

                    isTemplate.Expand("SupportedMatlabVersions64BitList", supportedMatlabVersions64Bit);

                    //
                    // License file paths.
                    //
                    var licenseFilePaths = string.Empty;
                    if (HasElements<string>(installationSet.LicenseFilePaths))
                    {
                        StringBuilder licenseBuilder = new StringBuilder();
                        foreach (var licenseFilePath in installationSet.LicenseFilePaths)
                        {
                            // Each path goes on its own line with an eight-space prefix, and its
                            // license.dat, when present, follows on the next line. The final
                            // newline is trimmed so the template controls what follows the list.
                            licenseBuilder.AppendFormat("        {0}\n", licenseFilePath);

                            var networkLicenseFilePath = GetNetworkLicenseFilePath(licenseFilePath);
                            if (networkLicenseFilePath != null)
                            {
                                licenseBuilder.AppendFormat("        {0}\n", networkLicenseFilePath);
                            }
                        }

                        licenseFilePaths = licenseBuilder.ToString().TrimEnd('\n');
                    }
                    else
                    {
                        // The placeholder keeps the same eight-space indent as real entries.
                        licenseFilePaths = "        -";
                    }

                    isTemplate.Expand("LicenseFilePathList", licenseFilePaths);

                    //
                    // Default automation servers.
                    //
                    var defaultAutomationServers = string.Empty;
                    if (HasElements<string>(installationSet.DefaultAutomationServer))
                    {
                        StringBuilder serverBuilder = new StringBuilder();
                        foreach (var automationServer in installationSet.DefaultAutomationServer)
                        {
                            serverBuilder.AppendFormat("        {0}\n", automationServer);
                        }

                        defaultAutomationServers = serverBuilder.ToString().TrimEnd('\n');
                    }
                    else
                    {
                        defaultAutomationServers = "        -";
                    }

                    isTemplate.Expand("DefaultAutomationServersList", defaultAutomationServers);

                    output.Append(isTemplate);

                    //
                    // License servers.
                    //
                    List<Tuple<string, string, string>> licenseServers = GetLicenseServers(installationSet);
                    if (licenseServers.Count > 0)
                    {
                        InsertIndent(output, 4);
                        output.Append(Properties.Resources.InstallationSetNetworkLicenseServers);
                        output.Append('\n');
                        foreach (Tuple<string, string, string> licenseServer in licenseServers)
                        {
                            AppendLicenseServerDisplayRepresentation(licenseServer, output, 8);
                        }
                    }

                    //
                    // Products.
                    //
                    if (HasElements<IProduct>(installationSet.Products))
                    {
                        InsertIndent(output, 4);
                        output.Append(Properties.Resources.ProductsSectionOutput);
                        output.Append('\n');

                        foreach (var product in installationSet.Products)
                        {
                            FormatDisplayRepresentation(product, output, 8);
                        }
                    }

                    //
                    // Application extensions.
                    //
                    IEnumerable<IAppExtension> applicationExtensions = GetApplicationExtensions(query, installationSet);
                    // A null result from GetApplicationExtensions stays null and counts as no
                    // elements. Materializing the result avoids running the filtered query twice.
                    IAppExtension[] extensions = applicationExtensions as IAppExtension[] ?? applicationExtensions?.ToArray();
                    if (HasElements<IAppExtension>(extensions))
                    {
                        InsertIndent(output, 4);
                        output.Append(Properties.Resources.AppExtensionsSectionOutput);
                        output.Append('\n');

                        foreach (IAppExtension extension in extensions)
                        {
                            // The type qualification calls the base class formatter for
                            // application extensions. An unqualified call would first consider the
                            // private overloads declared in this class.
                            InstallationSetsBaseInformation.FormatDisplayRepresentation(extension, output, 8);
                        }
                    }

                    //
                    // Installation set extensions.
                    //
                    if (HasElements<IInstallationSetExtension>(installationSet.InstallationSetExtensions))
                    {
                        InsertIndent(output, 4);
                        output.Append(Properties.Resources.InstallationSetExtensionsSectionOutput);
                        output.Append('\n');

                        foreach (var extension in installationSet.InstallationSetExtensions)
                        {
                            // This call is outside any try block here, so an exception from
                            // formatting an installation set extension ends the whole property.
                            FormatDisplayRepresentation(extension, output, 8);
                        }
                    }

                    // The blank line separates this installation set from the next one in the
                    // text.
                    output.Append('\n');
                }

                return output.ToString();
            }
        }

        /// <summary>
        /// Gets the representation of this instance as XML string with a root element.
        /// </summary>
        public override string XMLRepresentation
        {
            get
            {
                // The start and end log entries bracket the whole XML build, which can be slow
                // because it reads license files from disk.
                SessionManagerLogging.WriteInfoLogEntry(this.GetType(), "Start.", "XMLRepresentation");
                var output = new StringBuilder();

                var query = this.SupportManager.SessionManager;
                long overallLicenseFileLength = 0;
                foreach (var installationSet in this.SupportManager.InstallationSets)
                {
                    // The element is declared outside the try block so the outer catch can still
                    // append whatever was built. If the constructor itself threw, element is null,
                    // and StringBuilder.Append with a null object appends nothing.
                    XElement element = null;
                    try
                    {
                        // Attributes come first, then child elements in a fixed order:
                        // LicenseFilePaths, DefaultAutomationServers, FileAssociations, the two
                        // SupportedMatlabVersions lists, AppExtensions, InstallationSetExtensions,
                        // NetworkLicenseServer and Products. Each child has its own try block, so
                        // a failure drops only that child.
                        element = new XElement(
                            "InstallationSet",
                            //
                            // Attributes that are always present.
                            //
                            Attribute("DisplayName", installationSet.DisplayName),
                            Attribute("Release", installationSet.Release),
                            Attribute("Version", installationSet.Version),
                            Attribute("MajorVersion", installationSet.MajorVersion),
                            Attribute("MinorVersion", installationSet.MinorVersion),
                            Attribute("MaintenanceVersion", installationSet.MaintenanceVersion),
                            Attribute("BuildVersion", installationSet.BuildVersion),
                            Attribute("PlatformType", installationSet.PlatformType),
                            Attribute("GUID", installationSet.GUID),
                            Attribute("IsActive", installationSet.IsActive),
                            Attribute("RootDirectory", installationSet.RootDirectory),
                            Attribute("CanActivate", installationSet.CanActivate),
                            Attribute("CanRestoreToFactorySettings", installationSet.CanRestoreToFactorySettings),
                            Attribute("CanUserDeactivate", installationSet.CanUserDeactivate),

                            //
                            // Optional attributes, correspond to optional properties that can be empty or null.
                            //
                            Attribute("Description", installationSet.Description),
                            Attribute("InstallationDate", installationSet.InstallationDate),
                            Attribute("InstallationUser", installationSet.InstallationUser),
                            Attribute("OperatingSystem", installationSet.OperatingSystem),
                            Attribute("SetupBuildNumber", installationSet.SetupBuildNumber),
                            Attribute("StartMenuEntry", installationSet.StartMenuEntry),
                            Attribute("Type", installationSet.Type),
                            Attribute("LeastSupportedMatlabVersion32Bit", installationSet.LeastSupportedMatlabVersion32Bit),
                            Attribute("LeastSupportedMatlabVersion64Bit", installationSet.LeastSupportedMatlabVersion64Bit));

                        #region License file paths
                        try
                        {
                            // Each license file becomes a Path element whose text is the path and
                            // whose FileSize comes from TryGetFileSize. Its license.dat, when
                            // found, follows immediately as a second Path element. A file that
                            // cannot be read reports a size of 0.
                            if (HasElements<string>(installationSet.LicenseFilePaths))
                            {
                                var paths = new List<XElement>();

                                foreach (var licenseFilePath in installationSet.LicenseFilePaths)
                                {
                                    var size = TryGetFileSize(licenseFilePath);
                                    overallLicenseFileLength += size;

                                    paths.Add(new XElement("Path", Attribute("FileSize", size), licenseFilePath));

                                    var networkLicenseFilePath = GetNetworkLicenseFilePath(licenseFilePath);
                                    if (networkLicenseFilePath != null)
                                    {
                                        size = TryGetFileSize(networkLicenseFilePath);
                                        paths.Add(new XElement("Path", Attribute("FileSize", size), networkLicenseFilePath));
                                    }
                                }

                                // The LicenseFilePaths element is added only after all paths
                                // succeed. An exception part way through therefore leaves no
                                // partial list in the XML.
                                element.Add(new XElement("LicenseFilePaths", paths));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while processing property 'installationSet.LicenseFilePaths' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }

                        #endregion

                        #region DefaultAutomationServers
                        try
                        {
                            if (HasElements<string>(installationSet.DefaultAutomationServer))
                            {
                                // The XElement constructor enumerates the LINQ query at once, so
                                // errors raised while reading the collection occur inside this try
                                // block rather than later.
                                element.Add(new XElement(
                                        "DefaultAutomationServers",
                                        from s in installationSet.DefaultAutomationServer
                                        select new XElement("Server", s)));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while processing property 'installationSet.DefaultAutomationServer' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }

                        #endregion

                        #region FileAssociations
                        try
                        {
                            if (HasElements<string>(installationSet.FileAssociations))
                            {
                                element.Add(new XElement(
                                        "FileAssociations",
                                        from f in installationSet.FileAssociations
                                        select new XElement("Association", f)));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while processing property 'installationSet.FileAssociations' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }

                        #endregion

                        #region SupportedMatlabVersions 32Bit
                        try
                        {
                            if (HasElements<string>(installationSet.SupportedMatlabVersions32Bit))
                            {
                                element.Add(new XElement(
                                        "SupportedMatlabVersions32Bit",
                                        from v in installationSet.SupportedMatlabVersions32Bit
                                        select new XElement("Version", v)));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while processing property 'installationSet.SupportedMatlabVersions32Bit' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }

                        #endregion

                        #region SupportedMatlabVersions 64Bit
                        try
                        {
                            if (HasElements<string>(installationSet.SupportedMatlabVersions64Bit))
                            {
                                element.Add(new XElement(
                                        "SupportedMatlabVersions64Bit",
                                        from v in installationSet.SupportedMatlabVersions64Bit
                                        select new XElement("Version", v)));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while processing property 'installationSet.SupportedMatlabVersions64Bit' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }

                        #endregion

                        #region AppExtensions
                        try
                        {
                            // The filtered extension query runs at this point, inside the try, so
                            // query failures are caught and logged as a missing AppExtensions
                            // section.
                            var extensions = GetApplicationExtensions(query, installationSet);

                            if (HasElements<IAppExtension>(extensions))
                            {
                                element.Add(new XElement(
                                        "AppExtensions",
                                        from e in extensions as IAppExtension[] ?? extensions.ToArray() select InstallationSetsBaseInformation.GetAppExtensionElement(e)));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while calling 'GetApplicationExtensions' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }

                        #endregion

                        #region InstallationSetExtensions
                        try
                        {
                            if (HasElements<IInstallationSetExtension>(installationSet.InstallationSetExtensions))
                            {
                                // The shared helper writes one Extension child per installation
                                // set extension, with the same attributes used for product
                                // extensions.
                                element.Add(GetExtensionsElement("InstallationSetExtensions", installationSet.InstallationSetExtensions));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while processing property 'installationSet.InstallationSetExtensions' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }
                        try
                        {
                            // GetLicenseServers already catches and logs its own exceptions, so
                            // this catch covers only building and adding the NetworkLicenseServer
                            // element.
                            var licenseServers = GetLicenseServers(installationSet);
                            if (licenseServers.Count > 0)
                            {
                                element.Add(GetNetworkLicenseServerElement(licenseServers));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while calling method 'GetLicenseServers' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }

                        #endregion

                        #region Products
                        try
                        {
                            if (HasElements<IProduct>(installationSet.Products))
                            {
                                // Products are written last. The helper keeps going when a product
                                // has a null CanStart and writes fallback values instead.
                                element.Add(GetProductsElement(installationSet.Products));
                            }
                        }
                        catch (Exception ex)
                        {
                            SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while processing property 'installationSet.Products' for installation '" + installationSet.RootDirectory + "'. Information for this property will not be contained in the dsxml file.", ex, "XMLRepresentation");
                        }

                        #endregion

                        // Appending the element uses its string form, so the result is a run of
                        // sibling InstallationSet elements, one per set, in set order.
                        output.Append(element);
                    }
                    catch (Exception ex)
                    {
                        SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "An exception occured while processing installation '" + installationSet.RootDirectory + "'. For this installation the information in the dsxml file may be incomplete.", ex, "XMLRepresentation");
                        // Exceptions reaching this catch mostly come from building the element's
                        // attributes, in which case element is still null and this set adds
                        // nothing to the output.
                        output.Append(element);
                    }
                }

                SessionManagerLogging.WriteInfoLogEntry(this.GetType(), "End.", "XMLRepresentation");
                // The returned string is empty when there are no installation sets.
                return output.ToString();
            }
        }

        #endregion
    }
}
