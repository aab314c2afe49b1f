namespace Mitetia.utils
{
    using System;
    using System.Runtime.InteropServices;
    using System.Resources;
    using System.Reflection;
    using System.IO;

    class SoundHelper
    {
        /// <summary>
        /// Flag values for PlaySound. SYNC is zero, so leaving out ASYNC makes the call block.
        /// </summary>
        enum SND : int
        {
            SYNC = 0x0000,  /* play synchronously (default) */
            ASYNC = 0x0001,  /* play asynchronously */
            NODEFAULT = 0x0002,  /* silence (!default) if sound not found */
            MEMORY = 0x0004,  /* pszSound points to a memory file */
            LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
            NOSTOP = 0x0010,  /* don't stop any currently playing sound */
            NOWAIT = 0x00002000, /* don't wait if the driver is busy */
            ALIAS = 0x00010000, /* name is a registry alias */
            ALIAS_ID = 0x00110000, /* alias is a predefined ID */
            FILENAME = 0x00020000, /* name is file name */
            RESOURCE = 0x00040004  /* name is resource name or atom */
        } 
        [DllImport("winmm.dll", EntryPoint = "mciSendStringA")]
        private static extern int mciSendString(
        string lpstrCommand,
        string lpstrReturnString,
        int uReturnLength,
        int hwndCallback);
        /// <summary>
        /// There are three PlaySound imports: by name with an int module, by name with an IntPtr
        /// from coredll.dll, and from a byte buffer in Winmm.dll.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern int PlaySound(string pszSound, int hmod, int fdwSound);
        public const uint SND_ASYNC = 0x000001; // play asynchronously
        public const uint SND_MEMORY = 0x000004;  // lpszSoundName points to a memory file

        [DllImport("CoreDll.dll", SetLastError = true)]
        static extern int PlaySound(string szSound, IntPtr hMod, int flags);

        #region PlaySound
        [DllImport("Winmm.dll")]
        public static extern bool PlaySound(byte[] data, IntPtr hMod, uint dwFlags);
        #endregion

        public static bool PlayMidiFile(string midiFile)
        {
            // Returns false without touching MCI when the file is missing.
            if (File.Exists(midiFile))
            {
                // close the old file
                mciSendString("stop midi", "", 0, 0);
                // The "midi" alias is stopped and closed first so the open below can reuse the
                // same alias.
                mciSendString("close midi", "", 0, 0);
                // open the new file
                mciSendString("open \"" + midiFile + "\" type sequencer alias midi", "", 0, 0);
                // play it
                int rc = mciSendString("play midi", "", 0, 0);
                // True only when MCI reports 0 for the play command.
                return (rc == 0);
            }
            return false;
        }


        public static void PlaySoundFile(string filename)
        {
            // Only FILENAME is set, so playback is synchronous and the caller waits until the
            // sound ends.
            PlaySound(filename, IntPtr.Zero, (int)SND.FILENAME);
        }

        static GCHandle wavHandle;

        public static void PlaySoundResource(string filename)
        {

            // Resources are looked up as "<assembly name>.Properties.Resources.<filename>".
            string resource = Assembly.GetExecutingAssembly().GetName().Name.ToString()+".Properties.Resources";

            Stream mp3File = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource + "." + filename);

            if (mp3File == null)
            {
                AlertFactory.createInfoAlert(resource + "." + filename);
            }
            else
            {
                byte[] wavData = new byte[mp3File.Length];
                mp3File.Read(wavData, 0, (int)mp3File.Length);
                mp3File.Close();
                // ASYNC with MEMORY plays from the byte buffer and returns at once, so the buffer
                // stays pinned while it plays; the next play, which stops this sound, frees it.
                GCHandle playing = wavHandle;
                wavHandle = GCHandle.Alloc(wavData, GCHandleType.Pinned);
                PlaySound(wavData, IntPtr.Zero, SND_ASYNC | SND_MEMORY);
                if (playing.IsAllocated)
                {
                    playing.Free();
                }
            }
        }

        public static void test()
        {
            ResourceManager resm = new ResourceManager("Mitetia.Properties.Resources", Assembly.GetExecutingAssembly());
        }
    }
}
