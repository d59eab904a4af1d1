/*
 * Describes each IP-enabled network adapter from a WMI query of Win32_NetworkAdapterConfiguration.
 * CollectNow fills one Template per adapter with its description, IP addresses and MAC address and
 * concatenates the results. DisplayRepresentation calls it on every read, but IsCollected, which
 * tests the cached text for null, lets only the first read query. With no matching adapters the
 * NoNetworkAdaptersInfo text is shown instead.
 */
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;
using System;
using System.Management;
using System.Text;

namespace torneTec.SupportManager.InformationProvider.System
{
    internal class NetworkAdapters : SystemBaseSupportInformation, ICollectSupportInformation
    {
        private string displayRepresentation;

        /// <summary>
        /// Null becomes an empty string, so a missing WMI property fills its placeholder with
        /// nothing.
        /// </summary>
        private static string GetString(object info)
        {
            if (info != null)
            {
                return info.ToString();
            }
            else
            {
                return String.Empty;
            }
        }

        private static string GetStringArray(object info)
        {
            String result = String.Empty;

            String[] array = info as String[];

            if (array != null && array.Length != 0)
            {
                result = array[0];
                for (int i = 1; i < array.Length; i++)
                {
                    result += "; " + array[i];
                }
            }

            return result;
        }

        public override string DisplayName
        {
            get { return Resources.NetworkAdaptersCaption; }
        }

        public override string Documentation
        {
            get { return Resources.NetworkAdaptersDoc; }
        }

        public override string DisplayRepresentation
        {
            get
            {
                CollectNow();

                return displayRepresentation;
            }
        }

        #region ICollectSupportInformation
        public void CollectNow()
        {
            if (!IsCollected)
            {
                // Setting the fallback first makes IsCollected true even if the query below
                // throws; the exception propagates, and later reads return the fallback without
                // querying again.
                displayRepresentation = Resources.NoNetworkAdaptersInfo;

                StringBuilder result = new StringBuilder();

                using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration"))
                using (ManagementObjectCollection adapters = objMOS.Get())
                {
                    Template template;
                    foreach (ManagementObject objMO in adapters)
                    {
                        using (objMO)
                        {
                            // Convert.ToBoolean returns false for null, so adapters without an
                            // IPEnabled value are skipped.
                            if (Convert.ToBoolean(objMO["IPEnabled"]))
                            {
                                template = new Template(Resources.NetworkAdaptersTemplate);

                                template.Expand("Description", GetString(objMO["Description"]));
                                template.Expand("IPAddress", GetStringArray(objMO["IPAddress"]));
                                template.Expand("MACAddress", GetString(objMO["MACAddress"]));

                                result.Append(template);
                            }
                        }
                    }
                }

                displayRepresentation = result.ToString();

                if (string.IsNullOrEmpty(displayRepresentation))
                {
                    displayRepresentation = Resources.NoNetworkAdaptersInfo;
                }
            }
        }

        public bool IsCollected { get { return displayRepresentation != null; } }
        #endregion
    }
}
