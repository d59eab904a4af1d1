// Stand-in for System.Management (WMI) used off Windows: answers from this machine's state.
// On Windows the project references the framework's System.Management instead.
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// One result of a query: a set of named property values.
    /// </summary>
    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> properties;

        /// <summary>
        /// Creates an object holding the given properties, names compared case-insensitively.
        /// </summary>
        internal ManagementObject(IDictionary<string, object> properties)
        {
            this.properties = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the value of a property, or null where the object does not have it.
        /// </summary>
        public object this[string propertyName]
        {
            get { return GetPropertyValue(propertyName); }
        }

        /// <summary>
        /// Returns the value of a property, or null where the object does not have it.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            object value;
            if (propertyName != null && properties.TryGetValue(propertyName, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
