// Stand-in for System.Management (WMI) used off Windows: answers from this machine's state.
// On Windows the project references the framework's System.Management instead.
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
    /// <summary>
    /// The objects a query returned.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> items;

        /// <summary>
        /// Creates a collection of the given objects.
        /// </summary>
        internal ManagementObjectCollection(IEnumerable<ManagementObject> items)
        {
            this.items = new List<ManagementObject>(items);
        }

        /// <summary>
        /// Returns an enumerator over the objects.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Holds nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
