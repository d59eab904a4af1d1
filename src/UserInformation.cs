using torneTec.SupportManager.Interfaces;

namespace torneTec.SupportManager
{
    /// <summary>
    /// The user's contact data written into the support file.
    /// </summary>
    internal class UserInformation : IUserInformation
    {
        public string Name { get; set; }

        public string EMail { get; set; }

        public string Description { get; set; }
    }
}
