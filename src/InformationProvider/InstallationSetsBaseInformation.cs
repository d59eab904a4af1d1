using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using torneTec.SessionManager.Interfaces;

namespace torneTec.SupportManager.InformationProvider
{
    /// <summary>
    /// Base of the support information about the installation sets of the support manager.
    /// </summary>
    internal abstract class InstallationSetsBaseInformation : BaseSupportInformation
    {
        protected InstallationSetsBaseInformation(SupportManager supportManager)
        {
            this.SupportManager = supportManager;
        }

        protected SupportManager SupportManager { get; private set; }

        /// <summary>
        /// Returns the attribute, or null for a null or empty value so that it is left out.
        /// </summary>
        protected static XAttribute Attribute(string name, object value)
        {
            return string.IsNullOrEmpty(Convert.ToString(value, CultureInfo.InvariantCulture)) ? null : new XAttribute(name, value);
        }

        protected static bool HasElements<T>(IEnumerable<T> elements)
        {
            return elements != null && elements.Any();
        }

        protected static void InsertIndent(StringBuilder output, int indent)
        {
            output.Append(' ', indent);
        }

        /// <summary>
        /// Returns the version as text, for example "1.2.3.4".
        /// </summary>
        protected static string GetVersionDisplayRepresentation(int major, int minor, int maintenance, int build)
        {
            return string.Join(".", major, minor, maintenance, build);
        }

        protected static XElement GetAppExtensionElement(IAppExtension extension)
        {
            return new XElement(
                "AppExtension",
                Attribute("IssueId", extension.IssueId),
                Attribute("Version", extension.Version),
                Attribute("Date", extension.Date),
                Attribute("Kind", extension.Kind),
                Attribute("User", extension.User));
        }

        /// <summary>
        /// Appends an application extension to the text output.
        /// </summary>
        protected static void FormatDisplayRepresentation(IAppExtension extension, StringBuilder output, int indent)
        {
            var template = new Template(Properties.Resources.ExtensionInfoTemplate);
            template.ExpandProperties(extension);
            template.Indent(indent);
            output.Append(template);
        }
    }
}
