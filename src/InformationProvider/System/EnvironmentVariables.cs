/*
 * Shows the process environment variables as a snapshot taken when the instance is created, so
 * later changes are not reflected. DisplayRepresentation and XMLRepresentation both walk that same
 * dictionary.
 */
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;
using System;
using System.Collections;
using System.Text;
using System.Xml.Linq;

namespace torneTec.SupportManager.InformationProvider.System
{
    internal class EnvironmentVariables : SystemBaseSupportInformation
    {
        private IDictionary environmentVariables = Environment.GetEnvironmentVariables();

        public EnvironmentVariables()
            : base()
        { }

        public override string DisplayName
        {
            get { return Resources.EnvironmentVariablesCaption; }
        }

        public override string Documentation
        {
            get { return Resources.EnvironmentVariablesDoc; }
        }

        public override string DisplayRepresentation
        {
            get
            {
                string result = string.Empty;

                // Each variable becomes one "Name=Value" line ending in "\n", e.g. "TEMP=C:\Temp";
                // the order is whatever the dictionary yields.
                foreach (DictionaryEntry item in environmentVariables)
                {
                    result += String.Format("{0}={1}\n", item.Key, item.Value);
                }

                return result;
            }
        }

        public override string XMLRepresentation
        {
            get
            {
                StringBuilder result = new StringBuilder();

                foreach (DictionaryEntry item in environmentVariables)
                {
                    // XElement escapes the value when written out, and the elements are
                    // concatenated without any enclosing root element.
                    XElement variable = new XElement("Variable",
                        new XAttribute("Name", item.Key.ToString()),
                        new XText(item.Value.ToString()));

                    result.Append(variable);
                }

                return result.ToString();
            }
        }
    }
}
