/*
 * Renders a registry key as indented text: a header with the key's name and view, then its values,
 * then its subkey names, descending into subkeys only when Recursive is set. One object answers as
 * both interfaces. The two explicit DisplayRepresentation implementations differ only in choosing
 * the 32-bit or the 64-bit registry view, so the same BaseKey and SubKey can be read through
 * either view. Every key is opened read-only and disposed once its text is written.
 */
using System;
using System.Text;
using Microsoft.Win32;
using torneTec.SessionManager.Interfaces.Support.Services;

namespace torneTec.SupportManager.Services
{
    /// <summary>
    /// Lists a registry key with its values and subkeys, in the registry view of the interface it
    /// is read through.
    /// </summary>
    internal class RegistryInfoService : IRegistryInfoService32, IRegistryInfoService64
    {
        public RegistryHive BaseKey { get; set; }

        public string SubKey { get; set; }

        /// <summary>
        /// Whether the values and subkeys of the subkeys are listed too.
        /// </summary>
        public bool Recursive { get; set; }

        string IRegistryInfoService32.DisplayRepresentation
        {
            get { return GetDisplayRepresentation(RegistryView.Registry32); }
        }

        string IRegistryInfoService64.DisplayRepresentation
        {
            get { return GetDisplayRepresentation(RegistryView.Registry64); }
        }

        /// <summary>
        /// A missing subkey yields a single not-found line naming the hive, the path and the view,
        /// rather than an exception.
        /// </summary>
        private string GetDisplayRepresentation(RegistryView view)
        {
            var output = new StringBuilder();
            using (var baseKey = RegistryKey.OpenBaseKey(this.BaseKey, view))
            using (var key = baseKey.OpenSubKey(this.SubKey, false))
            {
                if (key == null)
                {
                    output.AppendFormat("{0}\\{1} ({2}): key not found\n", baseKey.Name, this.SubKey, view);
                }
                else
                {
                    output.AppendFormat("{0} ({1})\n", key.Name, view);
                    // Values and subkeys start four spaces under the header line.
                    AppendKey(key, output, 4);
                }
            }

            return output.ToString();
        }

        private void AppendKey(RegistryKey key, StringBuilder output, int indent)
        {
            foreach (var valueName in key.GetValueNames())
            {
                var value = key.GetValue(valueName);
                var values = value as string[];
                var bytes = value as byte[];
                // An empty value name is the key's default value. Multi-string values are joined
                // with "; ". Binary values are shown as dash-separated hex pairs, e.g. bytes 1 and
                // 171 give 01-AB. Other values use their own string form.
                output.Append(' ', indent).AppendFormat("{0} = {1}\n",
                    string.IsNullOrEmpty(valueName) ? "(Default)" : valueName,
                    values != null ? string.Join("; ", values) : bytes != null ? BitConverter.ToString(bytes) : value);
            }

            foreach (var subKeyName in key.GetSubKeyNames())
            {
                output.Append(' ', indent).Append(subKeyName).Append('\n');
                // Every subkey name is listed. Only with Recursive does its content follow, four
                // spaces deeper per level.
                if (this.Recursive)
                {
                    using (var subKey = key.OpenSubKey(subKeyName, false))
                    {
                        // Where OpenSubKey returns null, the name stays listed without content.
                        if (subKey != null)
                        {
                            AppendKey(subKey, output, indent + 4);
                        }
                    }
                }
            }
        }
    }
}
