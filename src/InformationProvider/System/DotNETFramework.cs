/*
 * Lists the installed .NET Framework versions by reading the setup keys under
 * HKLM\SOFTWARE\Microsoft\NET Framework Setup\NDP. The constructor probes a fixed list of version
 * subkeys once, and each key whose Install value is 1 adds one formatted line to
 * frameworkVersions. DisplayRepresentation only joins those lines, so an instance reads the
 * registry at construction and never again.
 */
using Microsoft.Win32;
using torneTec.SupportManager.Properties;
using System;
using System.Collections.Generic;
using System.Text;

namespace torneTec.SupportManager.InformationProvider.System
{
    internal class DotNETFramework : SystemBaseSupportInformation
    {
        /// <summary>
        /// Convert.ToInt32 returns 0 for a null value, so a missing registry value also gives 0;
        /// only an InvalidCastException falls back to defaultVal.
        /// </summary>
        private static int TryConvert(object val, int defaultVal)
        {
            int result = defaultVal;

            try
            {
                result = Convert.ToInt32(val);
            }
            catch (InvalidCastException)
            {
                result = defaultVal;
            }

            return result;
        }

        /// <summary>
        /// Convert.ToString turns a null value into an empty string, which the caller treats the
        /// same as the default.
        /// </summary>
        private static string TryConvert(object val, string defaultVal)
        {
            string result = defaultVal;

            try
            {
                result = Convert.ToString(val);
            }
            catch (InvalidCastException)
            {
                result = defaultVal;
            }

            return result;
        }

        private static string ServicePack(int sp)
        {
            if (sp != 0)
            {
                return "SP " + sp.ToString() + " ";
            }

            return String.Empty;
        }

        /// <summary>
        /// Filled only from the constructor, in probe order, and read by DisplayRepresentation.
        /// </summary>
        List<string> frameworkVersions = new List<string>();

        internal DotNETFramework()
            : base()
        {
            GetDotNetFrameworkVersions();
        }

        /// <summary>
        /// Lines appear in this call order, newest version first; a machine with both the v4 Client
        /// and v4 Full keys gets two entries.
        /// </summary>
        private void GetDotNetFrameworkVersions()
        {
            GetDotNetFrameworkVersion(@"v4\Client", "4 - Client");
            GetDotNetFrameworkVersion(@"v4\Full", "4 - Full");
            GetDotNetFrameworkVersion(@"v3.5", "3.5");
            GetDotNetFrameworkVersion(@"v3.0", "3.0");
            GetDotNetFrameworkVersion(@"v2.0.50727", "2.0");
            GetDotNetFrameworkVersion(@"v1.1.4322", "1.1");
            
        }

        private void GetDotNetFrameworkVersion(string versionKey, string versionName)
        {
            // OpenSubKey returns null for a version that has no key, and that version is then
            // skipped.
            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\" + versionKey))
            {
                if (ndpKey != null)
                {
                    int install = TryConvert(ndpKey.GetValue("Install"), 0);
                    int sp = TryConvert(ndpKey.GetValue("SP"), 0);
                    string version = TryConvert(ndpKey.GetValue("Version"), String.Empty);
                    string release = TryConvert(ndpKey.GetValue("Release"), String.Empty);

                    // A key that exists but has an Install value other than 1, or none at all
                    // (read as 0), adds nothing.
                    if (1 == install)
                    {
                        StringBuilder result = new StringBuilder();
                        // Each later part is appended only when present; for example a key with
                        // Install 1, SP 2 and no Version or Release gives the name part followed
                        // by the service pack part formatted with 2.
                        result.AppendFormat(Resources.NetFrameworkNameOutput, versionName);
                        if (!String.IsNullOrEmpty(version))
                        {
                            result.AppendFormat(Resources.NetFrameworkVersionOutput, version);
                        }

                        if (sp != 0)
                        {
                            result.AppendFormat(Resources.NetFrameworkServicePackOutput, sp);
                        }

                        if (!String.IsNullOrEmpty(release))
                        {
                            result.Append(" (Release " + release + ")");
                        }

                        frameworkVersions.Add(result.ToString());
                    }
                }
            }

        }

        public override string DisplayName
        {
            get { return Resources.DotNETFrameworkCaption; }
        }

        public override string Documentation
        {
            get { return Resources.DotNETFrameworkDoc; }
        }

        public override string DisplayRepresentation
        {
            get
            {
                string result = string.Empty;

                // Each line ends with "\n"; with no installed versions the result is an empty
                // string.
                foreach (var item in frameworkVersions)
                {
                    result += item + "\n";
                }

                return result;
            }
        }
    }
}
