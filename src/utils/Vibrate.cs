/*
 * Vibrates for the given time on Pocket PC or Smartphone, blocking the caller for that long
 * between start and stop. On any other platform it returns at once without vibrating.
 */
using Microsoft.WindowsCE.Forms;
namespace Mitetia.utils
{
    using System.Threading;

    public class Vibrate
    {
        public static void Play(int milliseconds)
        {
            if (SystemSettings.Platform == WinCEPlatform.PocketPC)
            {
                Vibrate_PPC.Play();
                Thread.Sleep(milliseconds);
                Vibrate_PPC.Stop();
            }
            else if (SystemSettings.Platform == WinCEPlatform.Smartphone)
            {
                Vibrate_SP.Play();
                Thread.Sleep(milliseconds);
                Vibrate_SP.Stop();
            }
        }

    }
}
