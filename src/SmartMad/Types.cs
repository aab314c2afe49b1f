using System;
using System.Runtime.InteropServices;

namespace SmartMad
{
    /// <summary>
    /// The rectangle given to the ad engine, in the layout of a Win32 RECT.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        public Int32 left;
        public Int32 top;
        public Int32 right;
        public Int32 bottom;
    }

    public enum AdSizeType
    {
        AdSizeDefault = 0
    }

    public delegate void delegate_adFullScreenSkipped();
    public delegate void delegate_adLoadSuccess();
    public delegate void delegate_adLoadFailed();
}
