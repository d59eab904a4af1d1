/*
 * Classifies the current Windows identity by built-in role and returns the matching resource text
 * in the Misc category. The role check runs again on every read of DisplayRepresentation.
 */
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;
using System.Security.Principal;

namespace torneTec.SupportManager.InformationProvider.User
{
    internal class UserRights : BaseSupportInformation
    {
        public UserRights()
            : base()
        { }

        public override SupportCategory Category
        {
            get { return SupportCategory.Misc; }
        }

        public override string DisplayName
        {
            get { return Resources.UserRightsCaption; }
        }

        public override string Documentation
        {
            get { return Resources.UserRightsDoc; }
        }

        public override string DisplayRepresentation
        {
            get
            {
                string result = string.Empty;

                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());

                // Roles are tested from highest to lowest and the first match wins, so an
                // administrator who is also in Users gets the administrator text; no match gives
                // the other-rights text.
                if (principal.IsInRole(WindowsBuiltInRole.Administrator))
                { result = Resources.AdministratorRightsOutput; }
                else if (principal.IsInRole(WindowsBuiltInRole.PowerUser))
                { result = Resources.PowerUserRightsOutput; }
                else if (principal.IsInRole(WindowsBuiltInRole.User))
                { result = Resources.UserRightsOutput; }
                else
                { result = Resources.OtherRightsOutput; }

                return result;
            }
        }
    }
}
