using System.Collections.Generic;

namespace torneTec.SupportManager.Interfaces
{
    /// <summary>
    /// Support category.
    /// </summary>
    public interface ISupportInformationCategory : ISelectable
    {

        /// <summary>
        /// Gets the support informations.
        /// </summary>
        /// <value>
        /// The support informations.
        /// </value>
        IEnumerable<ISupportInformationWrapper> SupportInformations { get; }

    }
}
