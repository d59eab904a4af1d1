/*
 * xUnit tests that check how single support items turn host data into a file list, display text
 * and XML. They cover license files and their license.dat server lines, template expansion and
 * indenting, Python registry key listing, and the scan of the system folder for Python libraries.
 * Each test builds its input in a temporary folder, registry key or environment variable and
 * removes or restores it on dispose.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using torneTec.SupportManager.InformationProvider;
using torneTec.SupportManager.InformationProvider.InstallationSettings;
using torneTec.SupportManager.InformationProvider.Python;
using Xunit;

namespace torneTec.SupportManager.Tests
{
    /// <summary>
    /// The rules the items rest on.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void LicenseFilesListLicenseDatOnceAndItsServerLines()
        {
            using (var folder = new TestFolder())
            {
                var a = folder.File("lic/a.lic");
                var b = folder.File("lic/b.lic");
                var c = folder.File("other/c.lic");
                // The server lines cover a '#' comment, leading blanks, missing fields and a
                // double space. A double space gives an empty field, so "h  x 27001" yields host
                // h, an empty host ID and port x. "SERVER host3" yields all fields empty, and the
                // VENDOR line yields no server.
                var dat = folder.File("lic/license.dat", "# SERVER comment\n  SERVER host1 id1 27000 extra\nSERVER host2 id2\nSERVER host3\nSERVER h  x 27001\nVENDOR torneTec\n");
                // This license.dat in the working directory must not be picked up for the relative
                // "bare.lic", so the expected file list leaves it out; the finally block deletes
                // it.
                File.WriteAllText(Path.Combine(Directory.GetCurrentDirectory(), "license.dat"), "SERVER cwd id 1\n");
                try
                {
                    var supportManager = folder.Initialize(
                        "<InstallationSet GUID='G'><LicenseFilePath>" + a + "</LicenseFilePath><LicenseFilePath>" + b + "</LicenseFilePath>" +
                        "<LicenseFilePath>" + c + "</LicenseFilePath><LicenseFilePath>bare.lic</LicenseFilePath></InstallationSet>");
                    var information = new InstallationSetsInformation(supportManager);

                    // license.dat follows a, the first license from its folder, and is listed once
                    // although b shares the folder. c's folder has no license.dat, and the
                    // relative bare.lic stays as written.
                    Assert.Equal(new[] { a, dat, b, c, "bare.lic" }, information.Files);
                    var text = information.DisplayRepresentation;
                    // The display text names license.dat's path on exactly two lines once each
                    // line is trimmed.
                    Assert.Equal(2, text.Split('\n').Count(l => l.Trim() == dat));
                    // Server lines are indented eight spaces, and an empty field is shown as
                    // nothing after its label.
                    Assert.Contains("        Host: host1, host ID: id1, port: 27000\n        Host: host2, host ID: id2, port: \n        Host: , host ID: , port: \n        Host: h, host ID: , port: x\n", text);
                    var servers = XElement.Parse("<x>" + information.XMLRepresentation + "</x>").Descendants("NetworkLicenseServer").Single().Elements("Server").ToList();
                    // The server with all-empty fields has no Host attribute, so the cast gives
                    // null.
                    Assert.Equal(new[] { "host1", "host2", null, "h" }, servers.Select(s => (string)s.Attribute("Host")));
                    var datSize = new FileInfo(dat).Length.ToString();
                    // Six Path elements: license.dat appears after both a and b with its real
                    // size. The empty license files and the missing bare.lic report "0".
                    Assert.Equal(new[] { "0", datSize, "0", datSize, "0", "0" }, XElement.Parse("<x>" + information.XMLRepresentation + "</x>").Descendants("Path").Select(p => p.Attribute("FileSize").Value));
                }
                finally
                {
                    File.Delete(Path.Combine(Directory.GetCurrentDirectory(), "license.dat"));
                }
            }
        }

        [Fact]
        public void TemplateExpandsPlaceholdersAndIndentsLines()
        {
            var template = new Template("Name: {Name}\n{Version.Number} {Version} {Missing}\n\nEnd {Name}\n");

            // The dotted name is expanded by its own call, while {Version} is filled from the
            // anonymous object's property.
            template.Expand("Version.Number", 1.5);
            template.ExpandProperties(new { Name = "Set", Version = "26" });
            // A null value replaces the placeholder with nothing, which leaves the trailing blank
            // after "26".
            template.Expand("Missing", null);
            template.Indent(2);

            // Indent(2) prefixes non-empty lines only; the empty line stays empty and no indented
            // line follows the final newline.
            Assert.Equal("  Name: Set\n  1.5 26 \n\n  End Set\n", template.ToString());
        }

        [Fact]
        public void RegistryKeysListSubkeyValuesOnlyWhenRecursive()
        {
            using (var machine = new TestRegistryKey(RegistryHive.LocalMachine, @"SOFTWARE\Python\PythonCore\3.9"))
            using (var user = new TestRegistryKey(RegistryHive.CurrentUser, @"SOFTWARE\Python\PythonCore\3.9"))
            {
                // The same subkey and value under both hives lets the test compare the machine
                // view, which lists only keys, with the user view, which also lists values.
                machine.Key.SetValue("SysVersion", "3.9");
                user.Key.SetValue("SysVersion", "3.9");

                // Mono's registry keeps key names in lower case.
                var machineText = new PythonMachineRegInfo().DisplayRepresentation.ToLowerInvariant();
                var userText = new PythonUserRegInfo().DisplayRepresentation.ToLowerInvariant();

                Assert.Contains("pythoncore\n", machineText);
                Assert.DoesNotContain("sysversion", machineText);
                // In the user view, subkeys are indented eight spaces and their values twelve,
                // written as "name = value".
                Assert.Contains("        3.9\n            sysversion = 3.9\n", userText);
                // The user view reports the 32-bit and the 64-bit registry view separately.
                Assert.Contains("hkey_current_user\\software\\python (registry32)\n", userText);
                Assert.Contains("hkey_current_user\\software\\python (registry64)\n", userText);
            }

            // Once both keys are disposed, the machine view reports the missing key for the 32-bit
            // view instead of failing.
            Assert.Contains(@"SOFTWARE\Python (Registry32): key not found", new PythonMachineRegInfo().DisplayRepresentation);
        }

        [Fact]
        public void SystemFolderDependenciesListTopLevelPythonLibrariesWithoutAddingThem()
        {
            using (var folder = new TestFolder())
            using (new TestEnvironmentVariable("SystemRoot", folder.Path))
            {
                // Only this top-level System32 library is expected; the nested python36.dll and
                // the SysWOW64 file must not show up.
                var library = folder.File("System32/python27.dll");
                folder.File("System32/sub/python36.dll");
                folder.File("SysWOW64/other.dll");
                var information = new PythonSystemDirectoryDependencyInfo();

                // The library is shown as its path followed by ": ", and Files stays empty, so
                // listing a dependency does not add it to the archive.
                Assert.Equal(library + ": ", information.DisplayRepresentation);
                Assert.Empty(information.Files);
            }
        }
    }
}
