// Stand-in for OpenNETCF.WindowsMobile.Vibrate of the Smart Device Framework: the phone's
// vibrator. This host has none, so it only tells on stderr what the device would do.
using System;

namespace OpenNETCF.WindowsMobile
{
    public static class Vibrate
    {
        public static void Play()
        {
            Console.Error.WriteLine("Vibrate stand-in: vibrator on");
        }

        public static void Stop()
        {
            Console.Error.WriteLine("Vibrate stand-in: vibrator off");
        }
    }
}
