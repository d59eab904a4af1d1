// Stand-in for System.Management (WMI) used off Windows: answers from this machine's state.
// On Windows the project references the framework's System.Management instead.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Runs a WQL query against this machine. Only Win32_NetworkAdapterConfiguration and
    /// Win32_BIOS give objects; any other class gives an empty collection.
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private const string DmiFolder = "/sys/class/dmi/id";

        private readonly string query;

        /// <summary>
        /// Creates a searcher for the given query, e.g. "SELECT * FROM Win32_BIOS".
        /// </summary>
        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        /// <summary>
        /// Runs the query and returns the objects found.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match match = Regex.Match(query ?? string.Empty, @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase);
            string className = match.Groups[1].Value;

            if (string.Equals(className, "Win32_NetworkAdapterConfiguration", StringComparison.OrdinalIgnoreCase))
            {
                return new ManagementObjectCollection(NetworkInterface.GetAllNetworkInterfaces().Select(ToAdapterObject));
            }

            if (string.Equals(className, "Win32_BIOS", StringComparison.OrdinalIgnoreCase) && Directory.Exists(DmiFolder))
            {
                return new ManagementObjectCollection(new[] { ReadBiosObject() });
            }

            return new ManagementObjectCollection(Enumerable.Empty<ManagementObject>());
        }

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Describes one network interface with the properties of Win32_NetworkAdapterConfiguration.
        /// </summary>
        private static ManagementObject ToAdapterObject(NetworkInterface adapter)
        {
            string[] addresses = adapter.GetIPProperties().UnicastAddresses
                .Select(unicast => unicast.Address.ToString())
                .ToArray();
            byte[] mac = adapter.GetPhysicalAddress().GetAddressBytes();

            return new ManagementObject(new Dictionary<string, object>
            {
                { "Description", adapter.Description },
                { "IPEnabled", addresses.Length != 0 },
                { "IPAddress", addresses },
                { "MACAddress", mac.Length == 0 ? null : string.Join(":", mac.Select(b => b.ToString("X2"))) },
            });
        }

        /// <summary>
        /// Describes the BIOS with the properties of Win32_BIOS, read from the DMI folder.
        /// </summary>
        private static ManagementObject ReadBiosObject()
        {
            string version = ReadDmiValue("bios_version");

            return new ManagementObject(new Dictionary<string, object>
            {
                { "Manufacturer", ReadDmiValue("bios_vendor") },
                { "Version", version },
                { "Caption", version },
                { "SerialNumber", ReadDmiValue("product_serial") },
            });
        }

        /// <summary>
        /// Returns the trimmed content of a DMI file, or null where it is missing or not readable.
        /// </summary>
        private static string ReadDmiValue(string fileName)
        {
            try
            {
                return File.ReadAllText(Path.Combine(DmiFolder, fileName)).Trim();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
