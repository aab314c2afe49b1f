// Stand-in for OpenNETCF.WindowsCE.Notification.Led of the Smart Device Framework: the device's
// notification LEDs. This host has none, so it only tells on stderr what the device would do.
using System;

namespace OpenNETCF.WindowsCE.Notification
{
    public class Led
    {
        public enum LedState
        {
            Off,
            On
        }

        public void SetLedStatus(int led, LedState state)
        {
            Console.Error.WriteLine("Led stand-in: LED " + led + " " + state);
        }
    }
}
