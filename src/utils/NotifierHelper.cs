/*
 * Signals an auto-update to the user with a sound file and a buzz, as set in Config. Each buzz
 * holds the calling thread for two seconds because it sleeps between switching the output on and
 * off.
 */
namespace Mitetia.utils
{
    using Mitetia.data;
    using System.Threading;
    using Microsoft.WindowsCE.Forms;
    using OpenNETCF.WindowsCE.Notification;
    using OpenNETCF.WindowsMobile;

    class NotifierHelper
    {
        public static void playVibrationSys()
        {
            // Vibrate here resolves to this namespace's Vibrate class, which takes precedence over
            // the imported OpenNETCF one; playVibration names the latter in full.
            Vibrate.Play(2000);
        }

        /**
         * 震动
         */
        public static void playVibration()
        {
            // On Pocket PC, LED index 1 is switched on for the buzz. Platforms other than Pocket
            // PC and Smartphone get nothing.
            if (SystemSettings.Platform == WinCEPlatform.PocketPC)
            {
                Led led = new Led();
                led.SetLedStatus(1, Led.LedState.On);
                Thread.Sleep(2000);
                led.SetLedStatus(1, Led.LedState.Off);
            }
            else if (SystemSettings.Platform == WinCEPlatform.Smartphone)
            {
                OpenNETCF.WindowsMobile.Vibrate.Play();
                Thread.Sleep(2000);
                OpenNETCF.WindowsMobile.Vibrate.Stop();
            }
        }

        public static void play()
        {
            // Nothing happens unless auto update is on. An empty sound path means no sound, and
            // the sound starts before the vibration.
            if (Config.getInstance().Auto_update)
            {
                bool useSound = Config.getInstance().Auto_update_sound.Length > 0;
                bool useVibrator = Config.getInstance().Auto_update_vibrate;

                if (useSound)
                {
                    SoundHelper.PlaySoundFile(Config.getInstance().Auto_update_sound);
                }
                if (useVibrator)
                {
                    playVibration();
                }
            }
        }
    }
}
