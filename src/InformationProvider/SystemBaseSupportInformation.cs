using torneTec.SessionManager.Interfaces.Support;

namespace torneTec.SupportManager.InformationProvider
{
    /// <summary>
    /// Support information of the category System.
    /// </summary>
    internal abstract class SystemBaseSupportInformation : BaseSupportInformation
    {
        public override SupportCategory Category
        {
            get { return SupportCategory.System; }
        }
    }
}
