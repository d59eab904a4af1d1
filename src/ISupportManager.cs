/*
 * Declares the support-data contract: an implementation takes a session manager, exposes user
 * details, selectable information groups, an editable list of extra file paths and a product
 * version, and saves the gathered information to a path.
 */
using System.Collections.Generic;
using torneTec.SessionManager.Interfaces;
using torneTec.SupportManager.Interfaces;
using torneTec.SupportManager.Properties;
using torneTec.SessionManager.Interfaces.Support;

namespace torneTec.SupportManager
{
    public interface ISupportManager
    {
        void Initialize(ISessionManager sessionManager);

        IUserInformation UserInformation { get; }

        IEnumerable<ISupportInformationGroup> InformationGroups { get; }

        IList<string> AdditionalFiles { get; }

        string ProductVersion { get; set; }

        void SaveInformation(string informationFilePath);


    }
}
