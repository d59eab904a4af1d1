/*
 * Exercises one information provider per support category (crashes, installation settings,
 * license, Python, system, misc, settings) against input each test builds itself: files in a
 * temporary folder, environment variables, registry keys, small shell scripts saved as
 * executables, and host XML given to folder.Initialize. Each test reads a provider's Files or
 * DisplayRepresentation and compares it with the exact list or text expected. Reads of providers
 * that run a program go through TestFolder.ReadWithin.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Win32;
using torneTec.SupportManager.InformationProvider;
using torneTec.SupportManager.InformationProvider.Crashes;
using torneTec.SupportManager.InformationProvider.InstallationSettings;
using torneTec.SupportManager.InformationProvider.License;
using torneTec.SupportManager.InformationProvider.Python;
using torneTec.SupportManager.InformationProvider.System;
using torneTec.SupportManager.InformationProvider.User;
using torneTec.SupportManager.InformationProvider.UserSettings;
using torneTec.SupportManager.Properties;
using Xunit;

namespace torneTec.SupportManager.Tests
{
    /// <summary>
    /// One test per category of items, on input the test makes.
    /// </summary>
    public class InformationProviderTests
    {
        /// <summary>
        /// DrWatsonFile must return both drw logs under SystemRoot's dumps folder, whatever their
        /// age. RecentDrWatsonFiles must drop the one made 7.01 days old, so an age just over a
        /// week already counts as not recent. setup.log must be missing from both results.
        /// </summary>
        [Fact]
        public void CrashesFindDrWatsonLogsUnderSystemRootAndRecentOnesOnly()
        {
            using (var folder = new TestFolder())
            using (new TestEnvironmentVariable("SystemRoot", folder.Path))
            {
                var recent = folder.File("dumps/drwtsn32.log");
                var old = folder.File("dumps/drw-old.log", ageInDays: 7.01);
                folder.File("dumps/setup.log");

                // Sorting the result makes the comparison independent of the order in which
                // DrWatsonFile returns its files.
                Assert.Equal(new[] { old, recent }, new DrWatsonFile().Files.OrderBy(f => f));
                Assert.Equal(new[] { recent }, new RecentDrWatsonFiles().Files);
            }
        }

        [Fact]
        public void InstallationSettingsKeepRecentSetupLogsOfTheInstallationSets()
        {
            using (var folder = new TestFolder())
            {
                var guid = Guid.NewGuid().ToString();
                // The host XML holds the GUID in upper case, while the folder below uses lower
                // case and the file name keeps Guid.ToString's lower-case form, so the expected
                // result needs GUIDs matched without regard to case.
                var supportManager = folder.Initialize("<InstallationSet GUID='" + guid.ToUpperInvariant() + "' />");
                var inFolder = folder.File(guid.ToLowerInvariant() + "/setup.log");
                var inName = folder.File("Setup_" + guid + ".log");
                // An 8-day-old log in the GUID folder, a .txt file there and a log whose name
                // holds no GUID must all be left out.
                folder.File(guid + "/old.log", ageInDays: 8);
                folder.File(guid + "/setup.txt");
                folder.File("unrelated.log");

                Assert.Equal(new[] { inFolder, inName }.OrderBy(f => f), new RecentSetupLogFiles(supportManager).Files.OrderBy(f => f));
            }
        }

        [Fact]
        public void LicenseListsEachDongleWithItsTechnology()
        {
            using (var folder = new TestFolder())
            {
                // The attribute strings go through the XML session manager, so '3' and 'true' are
                // set as an int and a bool on each Dongle.
                var supportManager = folder.Initialize(
                    "<Dongle LicenseIdentificationNumber='3-1' SerialHigh='3' SerialLow='1' IsCodeMeterDongle='true' />" +
                    "<Dongle LicenseIdentificationNumber='2-9' SerialHigh='2' SerialLow='9' IsCodeMeterDongle='false' />");

                // Each dongle gives one line ending in Environment.NewLine, in the XML's order.
                // The serial is SerialHigh-SerialLow (3 and 1 give 3-1), and IsCodeMeterDongle
                // true shows as CodeMeter, false as WibuKey.
                Assert.Equal(
                    "License identification number: 3-1, Serial: 3-1, Technology: CodeMeter" + Environment.NewLine +
                    "License identification number: 2-9, Serial: 2-9, Technology: WibuKey" + Environment.NewLine,
                    new DongleNumbers(supportManager).DisplayRepresentation);
            }
        }

        [Fact]
        public void PythonItemsUseTheRegisteredInstallation()
        {
            using (var folder = new TestFolder())
            using (new TestEnvironmentVariable("SystemRoot", folder.Path))
            using (var key = new TestRegistryKey(RegistryHive.LocalMachine, @"SOFTWARE\Python\PythonCore\3.6\InstallPath"))
            using (var python27 = new TestRegistryKey(RegistryHive.LocalMachine, @"SOFTWARE\Python\PythonCore\2.7\InstallPath"))
            {
                // More warnings on standard error than its pipe holds, written before the list.
                var script = "#!/bin/sh\nyes warning | head -c 70000 >&2\necho \"numpy 1.19.5 ($*)\"\n";
                // The script's $* echoes its arguments, which is how the expected text checks that
                // the 3.6 provider runs python.exe with -m pip list.
                folder.Executable("python.exe", script);
                // The default value of the 3.6 InstallPath key names the folder holding
                // python.exe. No 3.9 key is made, so Python39ModuleVersions64 must give an empty
                // string.
                key.Key.SetValue(string.Empty, folder.Path);
                var versions = new Python36ModuleVersions64();

                Assert.Equal("numpy 1.19.5 (-m pip list)" + Environment.NewLine, TestFolder.ReadWithin(() => versions.DisplayRepresentation));
                // IsCollected must be true once DisplayRepresentation has been read.
                Assert.True(versions.IsCollected);
                Assert.Equal(string.Empty, new Python39ModuleVersions64().DisplayRepresentation);

                // Python 2.7 from 2.7.9 on (the version of its DLL) runs sitecheck.py with pythonw.exe.
                folder.Executable("pythonw.exe", script);
                python27.Key.SetValue(string.Empty, folder.Path);
                // The copy puts a file with a version number at SysWOW64/python27.dll under the
                // SystemRoot set above. The expected output then requires pythonw.exe to be given
                // the path of sitecheck.py under Lib/site-packages.
                File.Copy(typeof(object).Assembly.Location, folder.File("SysWOW64/python27.dll"), true);
                Assert.Equal("numpy 1.19.5 (" + Path.Combine(folder.Path, "Lib", "site-packages", "sitecheck.py") + ")" + Environment.NewLine, TestFolder.ReadWithin(() => new PythonModuleVersions().DisplayRepresentation));

                var module = folder.File("Lib/site.py");
                var extension = folder.File("DLLs/_ctypes.pyd");
                folder.File("Lib/site.pyc");
                // Only the .py and .pyd files are expected, and site.pyc must not appear.
                // Splitting on NewLine keeps empty entries, so the text must hold exactly two
                // lines with no trailing line break.
                Assert.Equal(new[] { extension, module }, new PyFilesInformation().DisplayRepresentation.Split(new[] { Environment.NewLine }, StringSplitOptions.None).OrderBy(f => f));
            }
        }

        [Fact]
        public void SystemListsInstalledFrameworkVersions()
        {
            using (var v4 = new TestRegistryKey(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                // The v4 Full values must come out as one line with version and release. The v3.5
                // key with Install 1 and SP 1 gives a service pack line, and v3.0 with Install 0
                // is left out. Lines end in \n, not Environment.NewLine.
                v4.Key.SetValue("Install", 1);
                v4.Key.SetValue("Version", "4.8.09032");
                v4.Key.SetValue("Release", 528372);
                using (var v35 = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5"))
                using (var v30 = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0"))
                {
                    v35.SetValue("Install", 1);
                    v35.SetValue("SP", 1);
                    v30.SetValue("Install", 0);
                }

                Assert.Equal(
                    ".NET Framework 4 - Full, version 4.8.09032 (Release 528372)\n.NET Framework 3.5, service pack 1\n",
                    new DotNETFramework().DisplayRepresentation);

                using (new TestRegistryKey(RegistryHive.LocalMachine, @"SOFTWARE\Microsoft\Internet Explorer"))
                {
                    // With the test's Internet Explorer key given no values, the version text is
                    // expected to be empty.
                    Assert.Equal(string.Empty, new InternetExplorerVersion().DisplayRepresentation);
                }
            }

            // Program Files is empty under Mono, so dotnet.exe is looked for under the current folder;
            // the tool lists more than its output pipe holds.
            using (var folder = new TestFolder())
            {
                // The script prints 3000 lines, each holding its first argument. The expected text
                // therefore checks both the switch each provider passes (--list-runtimes,
                // --list-sdks) and that all 3000 lines arrive.
                folder.Executable("dotnet/dotnet.exe", "#!/bin/sh\nyes \"Microsoft.NETCore.App 8.0.0 [$1]\" | head -n 3000\n");
                var currentDirectory = Environment.CurrentDirectory;
                Environment.CurrentDirectory = folder.Path;
                try
                {
                    Assert.Equal(string.Concat(Enumerable.Repeat("Microsoft.NETCore.App 8.0.0 [--list-runtimes]\n", 3000)), TestFolder.ReadWithin(() => new DotNetRuntimeVersions().DisplayRepresentation));
                    Assert.Equal(string.Concat(Enumerable.Repeat("Microsoft.NETCore.App 8.0.0 [--list-sdks]\n", 3000)), TestFolder.ReadWithin(() => new DotNetSdkVersions().DisplayRepresentation));
                }
                finally
                {
                    // Restoring in finally puts the process's current folder back even when an
                    // assertion fails.
                    Environment.CurrentDirectory = currentDirectory;
                }
            }
        }

        [Fact]
        public void MiscShowsTheAccountAndItsRole()
        {
            Assert.Equal(Environment.UserName, new UserName().DisplayRepresentation);
            // The role text must equal one of the four resource strings, so the test passes under
            // any account.
            Assert.Contains(new UserRights().DisplayRepresentation, new[] { Resources.AdministratorRightsOutput, Resources.PowerUserRightsOutput, Resources.UserRightsOutput, Resources.OtherRightsOutput });
        }

        [Fact]
        public void SettingsAddTheUsersUcdFiles()
        {
            using (var folder = new TestFolder())
            using (new TestEnvironmentVariable("XDG_DATA_HOME", folder.Path))
            {
                // The expected result requires the provider to look under XDG_DATA_HOME for
                // torneTec/profiles and keep only the .ucd file, not the .txt beside it.
                var ucd = folder.File("torneTec/profiles/user.ucd");
                folder.File("torneTec/profiles/user.txt");

                Assert.Equal(new[] { ucd }, new UCDFilesForInstallation().Files);
            }
        }
    }
}
