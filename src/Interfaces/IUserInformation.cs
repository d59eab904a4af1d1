namespace torneTec.SupportManager.Interfaces
{
    /// <summary>
    /// The user's contact data written into the support file.
    /// </summary>
    public interface IUserInformation
    {
        string Name { get; set; }

        string EMail { get; set; }

        string Description { get; set; }
    }
}
