// Stand-in for SystemSettings and WinCEPlatform of the Compact Framework's device assembly
// Microsoft.WindowsCE.Forms: the kind of device the program runs on. The program is a touch program
// for Windows Mobile Pocket PC, so this answers PocketPC.
namespace Microsoft.WindowsCE.Forms
{
    public enum WinCEPlatform
    {
        WinCEGeneric,
        PocketPC,
        Smartphone
    }

    public static class SystemSettings
    {
        public static WinCEPlatform Platform
        {
            get { return WinCEPlatform.PocketPC; }
        }
    }
}
