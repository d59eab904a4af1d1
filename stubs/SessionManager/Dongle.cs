// Stand-in for the host shell's dongle and licensing types (torneTec.SessionManager), which are
// not available here. The stand-in session manager reads dongles from its XML file.
using torneTec.SessionManager.Interfaces;

namespace torneTec.SessionManager
{
    /// <summary>
    /// A connected dongle.
    /// </summary>
    public class Dongle : IDongle
    {
        public string LicenseIdentificationNumber { get; set; }

        public int SerialHigh { get; set; }

        public int SerialLow { get; set; }

        public bool IsCodeMeterDongle { get; set; }
    }
}

namespace torneTec.SessionManager.Licensing
{
    /// <summary>
    /// CodeMeter container; only its type is used (as a log source).
    /// </summary>
    public class CmContainer
    {
    }
}
