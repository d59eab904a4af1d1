using System;
using System.ComponentModel;

namespace torneTec.SupportManager.Interfaces
{
    /// <summary>
    /// Represents a selectable item.
    /// </summary>
    public interface ISelectable : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets a value indicating whether the item is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        Nullable<bool> IsSelected { get; set; }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        string DisplayName { get; }

    }
}
