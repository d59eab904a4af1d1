using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using torneTec.SessionManager.Interfaces.Support;

namespace torneTec.SupportManager.InformationProvider
{
    /// <summary>
    /// One item of support information: its category, names, text and files.
    /// </summary>
    internal abstract class BaseSupportInformation
    {
        public abstract SupportCategory Category { get; }

        public abstract string DisplayName { get; }

        public abstract string Documentation { get; }

        public abstract string DisplayRepresentation { get; }

        /// <summary>
        /// Gets the XML markup written to the support file; by default the display text as XML text.
        /// </summary>
        public virtual string XMLRepresentation
        {
            get { return new XText(this.DisplayRepresentation ?? string.Empty).ToString(); }
        }

        /// <summary>
        /// Gets the files that are added to the support file.
        /// </summary>
        public virtual IEnumerable<string> Files
        {
            get { return Enumerable.Empty<string>(); }
        }
    }
}
