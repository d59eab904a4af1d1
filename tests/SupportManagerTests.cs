/*
 * xUnit tests for the support manager as a whole. They cover writing the chosen items, user
 * details and files into a zip archive, the three-state selection across group, category and item,
 * how an item wrapper handles a failing display text, and the module's container registration. The
 * tests build host data through TestFolder.Initialize and find items by unique name with Item.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Prism.Ioc;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.InformationProvider;
using torneTec.SupportManager.Interfaces;
using torneTec.SupportManager.Misc;
using torneTec.SupportManager.Modules;
using Xunit;

namespace torneTec.SupportManager.Tests
{
    public class SupportManagerTests
    {
        /// <summary>
        /// Searches every group and category for the item with the given unique name; Single throws
        /// when none or more than one match, so a misspelt name fails the test.
        /// </summary>
        internal static ISupportInformationWrapper Item(SupportManager supportManager, string uniqueName)
        {
            return supportManager.InformationGroups.SelectMany(g => g.Categories).SelectMany(c => c.SupportInformations).Single(i => i.UniqueName == uniqueName);
        }

        [Fact]
        public void SaveInformationWritesSelectedItemsUserInformationAndFiles()
        {
            using (var folder = new TestFolder())
            {
                var licenseFile = folder.File("licenses/a.lic", "licence");
                folder.File("licenses/license.dat", "SERVER host1 id1 27000\n");
                var note = folder.File("note.txt", "note");
                var supportManager = folder.Initialize(
                    "<InstallationSet GUID='G1' DisplayName='Set one'><LicenseFilePath>" + licenseFile + "</LicenseFilePath></InstallationSet>" +
                    "<Dongle LicenseIdentificationNumber='3-77' SerialHigh='3' SerialLow='77' IsCodeMeterDongle='false' />");
                // Clearing the whole group first leaves exactly the two items selected below, so
                // only they are written, in this order.
                supportManager.InformationGroups.Single().IsSelected = false;
                Item(supportManager, "InstallationSetsInformation").IsSelected = true;
                Item(supportManager, "DongleNumbers").IsSelected = true;
                supportManager.UserInformation.Name = "Ann";
                supportManager.UserInformation.EMail = "ann@example.com";
                // The angle brackets check that the description is escaped in the XML and reads
                // back unchanged.
                supportManager.UserInformation.Description = "Fails on <start>";
                supportManager.ProductVersion = "9.8.7";
                supportManager.AdditionalFiles.Add(note);
                // This file does not exist; the save must still succeed, and it adds no entry to
                // the archive.
                supportManager.AdditionalFiles.Add(Path.Combine(folder.Path, "missing.txt"));

                var zipPath = Path.Combine(folder.Path, "support.zip");
                // The archive is expected to hold the dsxml document plus the files of the chosen
                // items and the additional files that exist.
                supportManager.SaveInformation(zipPath);

                using (var archive = new ZipArchive(File.OpenRead(zipPath)))
                {
                    XElement root;
                    using (var stream = archive.GetEntry("SupportInformation.dsxml").Open())
                    {
                        root = XDocument.Load(stream).Root;
                    }

                    Assert.Equal("9.8.7", root.Attribute("ProductVersion").Value);
                    Assert.Equal("Fails on <start>", root.Element("UserInformation").Element("Description").Value);
                    Assert.Equal(new[] { "InstallationSetsInformation", "DongleNumbers" }, root.Elements("Information").Select(e => e.Attribute("UniqueName").Value));
                    Assert.Equal("Set one", root.Descendants("InstallationSet").Single().Attribute("DisplayName").Value);
                    // The last Information element belongs to DongleNumbers and carries the
                    // dongle's license identification number.
                    Assert.Contains("3-77", root.Elements("Information").Last().Value);
                    var entries = archive.Entries.Select(e => e.FullName).ToList();
                    // Four entries: SupportInformation.dsxml, a.lic, the license.dat beside it,
                    // and note.txt.
                    Assert.Equal(4, entries.Count);
                    // File entries keep their source path under a folder prefix, so only the
                    // ending is matched.
                    Assert.Contains(entries, e => e.EndsWith("/licenses/a.lic"));
                    Assert.Contains(entries, e => e.EndsWith("/licenses/license.dat"));
                    using (var reader = new StreamReader(archive.Entries.Single(e => e.FullName.EndsWith("/note.txt")).Open()))
                    {
                        Assert.Equal("note", reader.ReadToEnd());
                    }
                }
            }
        }

        [Fact]
        public void SelectionHasThreeStatesAndResetsToBasicInformation()
        {
            using (var folder = new TestFolder())
            {
                // Even empty host data yields one group of seven categories holding 27 items.
                var supportManager = folder.Initialize(string.Empty);
                var group = supportManager.InformationGroups.Single();
                var crashes = group.Categories.Single(c => c.SupportInformations.Contains(Item(supportManager, "DrWatsonFile")));
                Assert.Equal(7, group.Categories.Count());
                Assert.Equal(27, group.Categories.SelectMany(c => c.SupportInformations).Count());
                Assert.False(Item(supportManager, "DrWatsonFile").IsSelected);
                Assert.False(Item(supportManager, "PyFilesInformation").IsSelected);
                // DrWatsonFile starts off and RecentDrWatsonFiles starts on. Their category is
                // therefore mixed and reports null, and so does the group.
                Assert.True(Item(supportManager, "RecentDrWatsonFiles").IsSelected);
                Assert.Null(crashes.IsSelected);
                Assert.Null(group.IsSelected);

                var changed = 0;
                // Counts only the IsSelected notifications raised by the group. They show that a
                // change made at category level reaches the group.
                group.PropertyChanged += (sender, e) => changed += e.PropertyName == "IsSelected" ? 1 : 0;
                // Selecting a category selects every item in it, and the category then reports
                // true.
                crashes.IsSelected = true;
                Assert.True(Item(supportManager, "DrWatsonFile").IsSelected);
                Assert.True(crashes.IsSelected);
                Assert.NotEqual(0, changed);

                // Clearing the group clears every category under it.
                group.IsSelected = false;
                Assert.All(group.Categories, c => Assert.False(c.IsSelected));

                // SelectBasicInformation switches on basic items such as UserName but leaves
                // DrWatsonFile off, so the group is mixed again.
                group.SelectBasicInformation();
                Assert.True(Item(supportManager, "UserName").IsSelected);
                Assert.False(Item(supportManager, "DrWatsonFile").IsSelected);
                Assert.Null(group.IsSelected);
            }
        }

        /// <summary>
        /// A minimal item whose display text always throws, used to check how the wrapper handles
        /// errors.
        /// </summary>
        private class FailingInformation : BaseSupportInformation
        {
            public override SupportCategory Category => SupportCategory.Misc;

            public override string DisplayName => "Failing";

            public override string Documentation => string.Empty;

            public override string DisplayRepresentation => throw new InvalidOperationException("broken");
        }

        [Fact]
        public void WrapperKeepsTheErrorOfTheDisplayRepresentation()
        {
            var wrapper = new SupportInformationWrapper(new FailingInformation(), true);

            // The wrapper catches the exception, returns an empty string and keeps the message.
            // With this item, CollectInformation is null and UniqueName is the class name.
            Assert.Equal(string.Empty, wrapper.DisplayRepresentation);
            Assert.Equal("broken", wrapper.LastDisplayRepresentationError);
            Assert.Null(wrapper.CollectInformation);
            Assert.Equal("FailingInformation", wrapper.UniqueName);
        }

        [Fact]
        public void RegisterTypesGivesOneSupportManagerSingleton()
        {
            var container = new Container();
            new SupportManagerModule().RegisterTypes(container);

            // Resolving twice must give the same instance, so the module registers SupportManager
            // as a singleton.
            var supportManager = container.Resolve<SupportManager>();

            Assert.NotNull(supportManager);
            Assert.Same(supportManager, container.Resolve<SupportManager>());
        }
    }
}
