/*
 * Reports the NtfsDisable8dot3NameCreation setting from
 * HKLM\SYSTEM\CurrentControlSet\Control\FileSystem as a single "name = value" line. The registry
 * is read on the first access to DisplayRepresentation and the text is cached in a field from then
 * on.
 */
using torneTec.SessionManager;
using torneTec.SupportManager.Properties;
using Microsoft.Win32;
using System;
using System.Security.AccessControl;

namespace torneTec.SupportManager.InformationProvider.System
{
    internal class FileSystem : SystemBaseSupportInformation
    {
        private string displayRepresentation;

        public FileSystem()
            : base()
        { }

        public override string DisplayName
        {
            get { return Resources.FileSystemCaption; }
        }

        public override string Documentation
        {
            get { return Resources.FileSystemDoc; }
        }

        public override string DisplayRepresentation
        {
            get
            {
                if (displayRepresentation == null)
                {
                    try
                    {
                        // The prefix is stored before the registry read, so if that read throws,
                        // the prefix alone stays cached and later calls return it without
                        // retrying.
                        displayRepresentation = "NtfsDisable8dot3NameCreation = ";

                        // Used when the key or the value is absent, giving
                        // "NtfsDisable8dot3NameCreation = No information available."
                        string value = "No information available.";

                        // Opened for reading only, in the registry view that matches the running
                        // process.
                        using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default))
                        using (RegistryKey systemKey = baseKey.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\FileSystem", RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.ExecuteKey))
                        {
                            if (systemKey != null)
                            {
                                object valObj = systemKey.GetValue("NtfsDisable8dot3NameCreation");
                                if (valObj != null)
                                {
                                    // A DWORD value such as 1 is shown as its decimal text, e.g.
                                    // "NtfsDisable8dot3NameCreation = 1".
                                    value = valObj.ToString();
                                }
                            }
                        }
                        displayRepresentation += value;
                    }
                    catch (Exception ex)
                    {
                        SessionManagerLogging.WriteExceptionLogEntry(true, $"An error occurred at property {this.GetType().FullName + ".DisplayRepresentation"}", ex);
                    }
                }

                return displayRepresentation;
            }
        }
    }
}
