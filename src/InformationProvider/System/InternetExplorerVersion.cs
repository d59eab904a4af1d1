/*
 * Reports the Internet Explorer version recorded under HKLM\SOFTWARE\Microsoft\Internet Explorer.
 * The constructor reads the Version value once, and DisplayRepresentation returns the stored text
 * without touching the registry again.
 */
using torneTec.SupportManager.Properties;
using torneTec.SessionManager;
using Microsoft.Win32;
using System;

namespace torneTec.SupportManager.InformationProvider.System
{
    internal class InternetExplorerVersion : SystemBaseSupportInformation
    {
        /// <summary>
        /// Starts empty so that a missing key still gives an empty string rather than null.
        /// </summary>
        private string internetExplorerVersion = string.Empty;

        public InternetExplorerVersion()
            : base()
        {
            GetIEVersion();
        }

        private void GetIEVersion()
        {
            string keyPath = @"SOFTWARE\Microsoft\Internet Explorer";

            // If the key or its Version value is absent, the version is an empty string.
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                if (regKey != null)
                {
                    // A value of any registry type is turned into text by ToString.
                    internetExplorerVersion = regKey.GetValue("Version", string.Empty).ToString();
                }
            }
        }

        public override string DisplayName
        {
            get { return Resources.InternetExplorerVersionCaption; }
        }

        public override string Documentation
        {
            get { return Resources.InternetExplorerVersionDoc; }
        }

        public override string DisplayRepresentation
        {
            get { return internetExplorerVersion; }
        }
    }
}
