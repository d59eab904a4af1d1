/*
 * Lists the connected dongles as support information in the License category. The session manager
 * is taken from the support manager at construction. Each read of DisplayRepresentation walks its
 * dongle collection and writes one line per dongle: identification number, serial parts and
 * technology.
 */
using torneTec.SessionManager;
using System;
using System.Linq;
using System.Text;

namespace torneTec.SupportManager.InformationProvider.License
{
    /// <summary> Numbers of the connected dongles. </summary>
    internal class DongleNumbers : BaseSupportInformation
    {
        private torneTec.SessionManager.Interfaces.ISessionManager sessionManager;

        internal DongleNumbers(SupportManager supportManager)
        {
            this.sessionManager = supportManager.SessionManager;
        }

        public override SessionManager.Interfaces.Support.SupportCategory Category
        {
            get
            {
                return SessionManager.Interfaces.Support.SupportCategory.License;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Properties.Resources.DongleNumbersCaption;
            }
        }

        public override string Documentation
        {
            get
            {
                return Properties.Resources.DongleNumbersDoc;
            }
        }

        public override string DisplayRepresentation
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // With no dongles, the loop never runs and an empty string is returned.
                foreach (var dongle in this.sessionManager.Dongles)
                {
                    // The format resource receives three arguments in order: the license
                    // identification number, the high serial part and the low serial part.
                    sb.AppendFormat(Properties.Resources.DongleNumberOutput, dongle.LicenseIdentificationNumber, dongle.SerialHigh, dongle.SerialLow);
                    // Each element must be a concrete Dongle for this cast to succeed; its flag
                    // chooses between the two technology names.
                    var type = ((torneTec.SessionManager.Dongle)dongle).IsCodeMeterDongle ? "CodeMeter" : "WibuKey";
                    // The suffix and line break end each dongle's line.
                    sb.Append(", Technology: " + type + Environment.NewLine);
                }
                return sb.ToString();
            }
        }
    }
}
