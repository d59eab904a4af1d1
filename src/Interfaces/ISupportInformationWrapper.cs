using torneTec.SessionManager.Interfaces.Support;

namespace torneTec.SupportManager.Interfaces
{
    /// <summary>
    /// Represents an wrapper for support information.
    /// </summary>
    public interface ISupportInformationWrapper : ISelectable
    {
        /// <summary>
        /// Gets the documentation.
        /// </summary>
        /// <value>
        /// The documentation.
        /// </value>
        string Documentation { get; }

        /// <summary>
        /// Gets the display representation of the support information.
        /// </summary>
        /// <value>
        /// The display representation.
        /// </value>
        string DisplayRepresentation { get; }

        /// <summary>
        /// Gets the last message string of an eventually occurred display representation error.
        /// </summary>
        /// <value>
        /// The last error message.
        /// </value>
        string LastDisplayRepresentationError { get; }

        /// <summary>
        /// Gets the support information.
        /// </summary>
        /// <value>
        /// The support information.
        /// </value>
        ICollectSupportInformation CollectInformation { get; }

        /// <summary>
        /// Gets the unique name.
        /// </summary>
        /// <value>
        /// The unique name.
        /// </value>
        string UniqueName { get; }

        /// <summary>
        /// Gets a value indicating whether this support information is considered to be basic information.
        /// </summary>
        /// <value>
        /// <c>true</c> if it's basic information; otherwise, <c>false</c>.
        /// </value>
        bool IsBasicInformation { get; }
    }
}
