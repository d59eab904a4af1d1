/*
 * Reads BIOS details through a WMI query of Win32_BIOS and caches them as text for display.
 * Reading DisplayRepresentation calls CollectNow, which queries only while IsCollected is false,
 * and IsCollected just checks whether the cached text is non-empty. Each returned BIOS object adds
 * four labelled lines, and any failure is logged rather than thrown.
 */
using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;
using System;
using System.Management;
using System.Text;

namespace torneTec.SupportManager.InformationProvider.System
{
    internal class Bios : SystemBaseSupportInformation, ICollectSupportInformation
    {
        private string displayRepresentation;

        public Bios()
            : base()
        { }

        public override string DisplayName
        {
            get { return Resources.BiosCaption; }
        }

        public override string Documentation
        {
            get { return Resources.BiosDoc; }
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
        /// <summary>
        /// A query that returns no objects leaves the text empty, so this stays false and the next
        /// read of DisplayRepresentation runs the query again.
        /// </summary>
        public bool IsCollected 
        { 
            get 
            { 
                return !string.IsNullOrEmpty(displayRepresentation); 
            } 
        }

        public void CollectNow()
        {
            try
            {
                if (!IsCollected)
                {
                    using (ManagementObjectSearcher windowsSystemBiosData = new ManagementObjectSearcher("Select * from Win32_BIOS"))
                    using (ManagementObjectCollection biosObjects = windowsSystemBiosData.Get())
                    {
                        StringBuilder result = new StringBuilder();

                        foreach (ManagementObject biosData in biosObjects)
                        {
                            // Each management object is disposed after its properties are read,
                            // separately from the searcher and the collection.
                            using (biosData)
                            {
                                try
                                {
                                    // A property whose value is null yields its label with nothing
                                    // after it, e.g. "Serial Number: ".
                                    result.AppendLine("Caption: " + biosData.GetPropertyValue("Caption")?.ToString());
                                    result.AppendLine("Manufacturer: " + biosData.GetPropertyValue("Manufacturer")?.ToString());
                                    result.AppendLine("Serial Number: " + biosData.GetPropertyValue("SerialNumber")?.ToString());
                                    result.AppendLine("Version: " + biosData.GetPropertyValue("Version")?.ToString());
                                }
                                catch (Exception ex)
                                {
                                    // A failure here is logged and the loop goes on with the next
                                    // object; lines already appended for this object stay in the
                                    // result.
                                    SessionManagerLogging.WriteExceptionLogEntry(GetType(), true, ex, nameof(CollectNow));
                                }
                            }
                        }
                        displayRepresentation = result.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // If the query itself fails, the cached text keeps its earlier value, null on
                // first use, and DisplayRepresentation returns that.
                SessionManagerLogging.WriteExceptionLogEntry(GetType(), true, ex, nameof(CollectNow));
            }
        }
        #endregion
    }
}
