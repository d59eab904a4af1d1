/*
 * Builds the support information tree and writes the selected parts into a ZIP archive. Initialize
 * must run first. It stores the session manager that InstallationSets reads, creates one wrapper
 * per item, groups the wrappers into categories by each item's Category, and puts all categories
 * into a single group. SaveInformation then walks that group: it collects items on demand, turns
 * each selected item into an Information element of one XML document, and gathers the files the
 * items name. It then writes the XML, those files and the user's additional files into the
 * archive. A failure of one item is recorded on its element and does not stop the save.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces;
using torneTec.SupportManager.InformationProvider;
using torneTec.SupportManager.InformationProvider.Crashes;
using torneTec.SupportManager.InformationProvider.InstallationSettings;
using torneTec.SupportManager.InformationProvider.License;
using torneTec.SupportManager.InformationProvider.Python;
using torneTec.SupportManager.InformationProvider.System;
using torneTec.SupportManager.InformationProvider.User;
using torneTec.SupportManager.InformationProvider.UserSettings;
using torneTec.SupportManager.Interfaces;
using torneTec.SupportManager.Misc;
using torneTec.SupportManager.Properties;

namespace torneTec.SupportManager
{
    /// <summary>
    /// Gathers the support information items, the user information and additional files, and
    /// saves the selected ones into one ZIP file.
    /// </summary>
    public class SupportManager : ISupportManager
    {
        /// <summary>
        /// Initialize clears this list before adding, so a second call replaces the group rather
        /// than adding another.
        /// </summary>
        private readonly List<ISupportInformationGroup> informationGroups = new List<ISupportInformationGroup>();

        public ISessionManager SessionManager { get; private set; }

        public IEnumerable<IInstallationSet> InstallationSets
        {
            get { return this.SessionManager.InstallationSets; }
        }

        public IUserInformation UserInformation { get; } = new UserInformation();

        public IEnumerable<ISupportInformationGroup> InformationGroups
        {
            get { return this.informationGroups; }
        }

        public IList<string> AdditionalFiles { get; } = new ObservableCollection<string>();

        public string ProductVersion { get; set; }

        /// <summary>
        /// Creates every item, groups them by category into one group and selects the basic ones.
        /// </summary>
        public void Initialize(ISessionManager sessionManager)
        {
            this.SessionManager = sessionManager;
            // This order fixes the order of the categories, by the first appearance of each
            // Category, and of the items within each category, since GroupBy keeps source order.
            var informations = new BaseSupportInformation[]
            {
                new DrWatsonFile(), new RecentDrWatsonFiles(),
                new InstallationSetsInformation(this), new RecentSetupLogFiles(this),
                new DongleNumbers(this),
                new PythonModuleVersions(), new PythonModuleVersions64(), new Python36ModuleVersions64(), new Python39ModuleVersions64(),
                new Python311ModuleVersions64(), new Python312ModuleVersions64(), new PythonMachineRegInfo(), new PythonUserRegInfo(),
                new PyFilesInformation(), new PythonLogFiles(), new PythonSystemDirectoryDependencyInfo(),
                new Bios(), new NetworkAdapters(), new DotNETFramework(), new InternetExplorerVersion(), new FileSystem(),
                new DotNetRuntimeVersions(), new DotNetSdkVersions(), new EnvironmentVariables(),
                new UserName(), new UserRights(), new UCDFilesForInstallation(),
            };

            // The two items that gather whole folder trees are not basic information.
            var categories = informations
                .GroupBy(i => i.Category)
                .Select(c => new SupportInformationCategory(
                    Resources.ResourceManager.GetString(c.Key + "CategoryCaption", Resources.Culture),
                    c.Select(i => new SupportInformationWrapper(i, i.GetType() != typeof(DrWatsonFile) && i.GetType() != typeof(PyFilesInformation)))));
            // Each caption is looked up under the Category followed by "CategoryCaption", e.g. a
            // Category X reads the resource XCategoryCaption. ResourceManager.GetString gives null
            // where no such resource exists.
            var group = new SupportInformationGroup(Resources.SupportInformationGroupCaption, categories);
            group.SelectBasicInformation();
            this.informationGroups.Clear();
            this.informationGroups.Add(group);
        }

        /// <summary>
        /// Writes a ZIP file with the XML of the selected items and the user information, the
        /// selected items' files and the additional files.
        /// </summary>
        public void SaveInformation(string informationFilePath)
        {
            // A null ProductVersion is written as an empty attribute, since XAttribute rejects a
            // null value. Created holds the local time.
            var root = new XElement(
                "SupportInformation",
                new XAttribute("ProductVersion", this.ProductVersion ?? string.Empty),
                new XAttribute("Created", DateTime.Now),
                new XElement(
                    "UserInformation",
                    new XElement("Name", this.UserInformation.Name),
                    new XElement("EMail", this.UserInformation.EMail),
                    new XElement("Description", this.UserInformation.Description)));
            var files = new List<string>();
            foreach (var category in this.informationGroups.SelectMany(g => g.Categories))
            {
                // Only a state of true counts. The cast reaches Information, which is declared on
                // the concrete wrapper class.
                foreach (SupportInformationWrapper wrapper in category.SupportInformations.Where(w => w.IsSelected == true))
                {
                    var element = new XElement(
                        "Information",
                        new XAttribute("UniqueName", wrapper.UniqueName),
                        new XAttribute("DisplayName", wrapper.DisplayName),
                        new XAttribute("Category", wrapper.Information.Category));
                    try
                    {
                        // An item that collects on demand is collected just before its XML is
                        // read, and never again once IsCollected is set.
                        if (wrapper.CollectInformation != null && !wrapper.CollectInformation.IsCollected)
                        {
                            wrapper.CollectInformation.CollectNow();
                        }

                        // The item's XML may be several top-level elements or plain text. It is
                        // wrapped in a temporary root so it parses, and only that root's child
                        // nodes are moved into the element. Malformed XML throws here and ends up
                        // in the catch.
                        element.Add(XElement.Parse("<Information>" + wrapper.Information.XMLRepresentation + "</Information>").Nodes());
                        // Files are taken only after the XML parsed, so an item whose XML fails
                        // contributes no files.
                        files.AddRange(wrapper.Information.Files);
                    }
                    catch (Exception ex)
                    {
                        SessionManagerLogging.WriteExceptionLogEntry(wrapper.Information.GetType(), true, ex, "SaveInformation");
                        // The element is still added below, now with an Error attribute, so the
                        // output shows which item failed and why.
                        element.Add(new XAttribute("Error", ex.Message));
                    }

                    root.Add(element);
                }
            }

            // File.Create overwrites an existing file. The archive owns the stream and closes it
            // when disposed.
            using (var archive = new ZipArchive(File.Create(informationFilePath), ZipArchiveMode.Create))
            {
                // This entry's stream is closed before the next entry is created, as a ZipArchive
                // in Create mode allows only one open entry at a time.
                using (var stream = archive.CreateEntry("SupportInformation.dsxml").Open())
                {
                    root.Save(stream);
                }

                // Distinct drops repeated path strings, e.g. a file named by an item and also
                // added by the user is stored once.
                foreach (var file in files.Concat(this.AdditionalFiles).Distinct())
                {
                    try
                    {
                        // The entry name mirrors the absolute path. C:\Logs\a.txt loses the colon
                        // and turns its backslashes into slashes, giving Files/C/Logs/a.txt. A UNC
                        // path \\host\share\f becomes //host/share/f, and trimming the leading
                        // slashes gives Files/host/share/f.
                        var entryName = Path.GetFullPath(file).Replace(":", string.Empty).Replace('\\', '/').TrimStart('/');
                        archive.CreateEntryFromFile(file, "Files/" + entryName);
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                    {
                        // Only I/O and access errors skip a file with a log entry. Any other
                        // exception ends the save and reaches the caller.
                        SessionManagerLogging.WriteExceptionLogEntry(this.GetType(), true, "The file '" + file + "' is not added.", ex, "SaveInformation");
                    }
                }
            }
        }
    }
}
