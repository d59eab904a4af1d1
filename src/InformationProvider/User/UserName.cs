/*
 * Reports the current user's name in the Misc category; Environment.UserName is read anew on each
 * access, so nothing is cached between reads.
 */
using torneTec.SessionManager.Interfaces.Support;
using torneTec.SupportManager.Properties;
using System;

namespace torneTec.SupportManager.InformationProvider.User
{
    internal class UserName : BaseSupportInformation
    {
        public UserName()
            : base()
        { }

        public override SupportCategory Category
        {
            get { return SupportCategory.Misc; }
        }

        public override string DisplayName
        {
            get { return Resources.UserNameCaption; }
        }

        public override string Documentation
        {
            get { return Resources.UserNameDoc; }
        }

        public override string DisplayRepresentation
        {
            get { return Environment.UserName; }
        }
    }
}
