/*
 * Adapts one BaseSupportInformation to the selectable item that the tree and the view model show.
 * It holds the selection flag and passes the item's name, documentation and text through. It
 * exposes the item as ICollectSupportInformation only where the item implements it. Reading
 * DisplayRepresentation does not let an exception from the item escape. Instead the exception is
 * logged and its message is kept in LastDisplayRepresentationError, which the view model reads
 * right after the text.
 */
using System;
using System.ComponentModel;
using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.InformationProvider;
using torneTec.SupportManager.Interfaces;

namespace torneTec.SupportManager
{
    /// <summary>
    /// Makes one item of support information selectable and keeps the errors of its text.
    /// </summary>
    internal class SupportInformationWrapper : ISupportInformationWrapper
    {
        /// <summary>
        /// Every item starts unselected until its group's basic selection is applied.
        /// </summary>
        private bool? isSelected = false;

        internal SupportInformationWrapper(BaseSupportInformation information, bool isBasicInformation)
        {
            this.Information = information;
            this.IsBasicInformation = isBasicInformation;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal BaseSupportInformation Information { get; private set; }

        public bool? IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                // Raising only on a real change keeps parents from passing on redundant
                // notifications.
                if (this.isSelected != value)
                {
                    this.isSelected = value;
                    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsSelected)));
                }
            }
        }

        public string DisplayName
        {
            get { return this.Information.DisplayName; }
        }

        public string Documentation
        {
            get { return this.Information.Documentation; }
        }

        /// <summary>
        /// Gets the item's text; where that fails, the error is kept and the text is empty.
        /// </summary>
        public string DisplayRepresentation
        {
            get
            {
                try
                {
                    return this.Information.DisplayRepresentation;
                }
                catch (Exception ex)
                {
                    // Only a later failure overwrites this message. A successful read leaves an
                    // earlier message in place.
                    this.LastDisplayRepresentationError = ex.Message;
                    SessionManagerLogging.WriteExceptionLogEntry(this.Information.GetType(), true, ex, "DisplayRepresentation");
                    return string.Empty;
                }
            }
        }

        public string LastDisplayRepresentationError { get; private set; }

        public ICollectSupportInformation CollectInformation
        {
            // Null where the item does not collect on demand. SupportManager checks this before
            // collecting.
            get { return this.Information as ICollectSupportInformation; }
        }

        public string UniqueName
        {
            // This is the runtime class name, so wrappers of the same item class share a
            // UniqueName.
            get { return this.Information.GetType().Name; }
        }

        public bool IsBasicInformation { get; private set; }
    }
}
