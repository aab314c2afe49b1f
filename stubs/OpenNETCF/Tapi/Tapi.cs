// Stand-in for OpenNETCF.Tapi of the Smart Device Framework: the Windows CE phone-line API
// (TAPI). This host has no phone line, so Tapi.Initialize throws TapiException, as TAPI does on a
// device without a line; src/utils/ControlTapi.cs then takes its own no-phone path.
using System;

namespace OpenNETCF.Tapi
{
    public enum LINEMEDIAMODE
    {
        INTERACTIVEVOICE = 0x00000004
    }

    public enum LINECALLPRIVILEGE
    {
        MONITOR = 0x00000002
    }

    // Bit masks of line and address state messages; src/ passes all bits set and names none.
    public enum LINEDEVSTATE : uint
    {
    }

    public enum LINEADDRESSSTATE : uint
    {
    }

    public class TapiException : Exception
    {
        public TapiException(string message) : base(message)
        {
        }
    }

    public class Tapi
    {
        public void Initialize()
        {
            throw new TapiException("TAPI: no phone line on this host");
        }

        public Line CreateLine(int deviceId, LINEMEDIAMODE mediaMode, LINECALLPRIVILEGE privilege)
        {
            throw new TapiException("TAPI: no phone line on this host");
        }

        public void Shutdown()
        {
        }
    }

    // An open phone line. CreateLine never opens one on this host.
    public class Line : IDisposable
    {
        private Line()
        {
        }

        public IntPtr hLine { get; private set; }

        public void Dispose()
        {
        }
    }

    public static class NativeTapi
    {
        public static int lineSetStatusMessages(IntPtr hLine, LINEDEVSTATE lineStates, LINEADDRESSSTATE addressStates)
        {
            throw new TapiException("TAPI: no phone line on this host");
        }
    }

    // The subscriber and serial number of the phone, as read from the line's general info.
    public class GeneralInfo
    {
        public string SubscriberNumber { get; set; }

        public string SerialNumber { get; set; }
    }
}
