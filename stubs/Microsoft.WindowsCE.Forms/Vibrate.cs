// Stand-in for Vibrate_PPC and Vibrate_SP, the Pocket PC and Smartphone vibrators reached through
// the namespace Microsoft.WindowsCE.Forms. This host has no vibrator, so they only tell on stderr
// what the device would do.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public static class Vibrate_PPC
    {
        public static void Play()
        {
            Console.Error.WriteLine("Vibrate_PPC stand-in: vibrator on");
        }

        public static void Stop()
        {
            Console.Error.WriteLine("Vibrate_PPC stand-in: vibrator off");
        }
    }

    public static class Vibrate_SP
    {
        public static void Play()
        {
            Console.Error.WriteLine("Vibrate_SP stand-in: vibrator on");
        }

        public static void Stop()
        {
            Console.Error.WriteLine("Vibrate_SP stand-in: vibrator off");
        }
    }
}
