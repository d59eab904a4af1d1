using System.Collections.Generic;

namespace torneTec.SupportManager.Interfaces
{
    /// <summary>
    /// Group of support categories.
    /// </summary>
    public interface ISupportInformationGroup : ISelectable
    {
        /// <summary>
        /// Gets the categories.
        /// </summary>
        /// <value>
        /// The categories.
        /// </value>
        IEnumerable<ISupportInformationCategory> Categories { get; }

    }
}
