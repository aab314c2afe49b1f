/*
 * P/Invoke bindings to SmartMad.dll, with a wrapper class around them. CSmartMadEngine declares
 * the native entry points. Each CSmartMad constructor initializes the engine, starts one ad and
 * counts live instances in the static m_totalAds. The finalizer either ends its own ad or, when
 * the count drops to zero, deinitializes the engine. The static setters forward callbacks and user
 * details and drop the integer return codes.
 */
using System;
using System.Runtime.InteropServices;

namespace SmartMad
{
    /// <summary>
    /// Value overlays the three colour bytes: R is its lowest byte, G the next and B the third. The
    /// fourth byte has no named field. On a little-endian device, R=0x12, G=0x34, B=0x56 gives
    /// Value 0x00563412.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public struct COLORREF
    {
        [FieldOffset(0)]
        public byte R;
        [FieldOffset(1)]
        public byte G;
        [FieldOffset(2)]
        public byte B;
        [FieldOffset(0)]
        public uint Value;

       // Constructor
       public COLORREF(byte r, byte g, byte b) 
       { 
          // Value overlaps R, G and B, so assigning it first clears the unnamed fourth byte and
          // satisfies definite assignment before the bytes are written.
          Value = 0; // Number must be set to 0 
          R=r; 
          G=g; 
          B=b; 
       } 
       /// <summary>
       /// Value overwrites the bytes zeroed above, and the mask clears the top byte. For example,
       /// 0xFF336699 is stored as 0x00336699, so on a little-endian device R=0x99, G=0x66 and
       /// B=0x33.
       /// </summary>
       public COLORREF(uint value) 
       { 
          R=0; 
          G=0; 
          B=0; 
          Value = value & 0x00FFFFFF; 
       } 

    };

    public class CSmartMadEngine
    {
        [DllImport("SmartMad.dll", EntryPoint = "SmartMadInit")]
        public static extern int SmartMadInit(string lpAppID, bool bDebug);
        [DllImport("SmartMad.dll", EntryPoint = "SmartMadDeinit")]
        public static extern int SmartMadDeinit();
        [DllImport("SmartMad.dll", EntryPoint = "StartAd")]
        public static extern int StartAd(string lpAdIDcode, 
            IntPtr hWndParent, Rect rect, Int32 seconds, AdSizeType adsizeType);
        [DllImport("SmartMad.dll", EntryPoint="SetCallbackAdFullScreenSkipped")]
        public static extern int SetCallbackAdFullScreenSkipped(delegate_adFullScreenSkipped callback);
        [DllImport("SmartMad.dll", EntryPoint="SetCallbackAdLoadSuccess")]
        public static extern int SetCallbackAdLoadSuccess(delegate_adLoadSuccess callback);
        [DllImport("SmartMad.dll", EntryPoint = "SetCallbackAdLoadFailed")]
        public static extern int SetCallbackAdLoadFailed(delegate_adLoadFailed callback);
        [DllImport("SmartMad.dll", EntryPoint = "EndAd")]
        public static extern int EndAd(string lpAdIDcode);
        [DllImport("SmartMad.dll", EntryPoint = "SetUserAge")]
        public static extern int SetUserAge(UInt32 age);
        [DllImport("SmartMad.dll", EntryPoint = "SetUserGender")]
        public static extern int SetUserGender(Char gender);
        [DllImport("SmartMad.dll", EntryPoint = "SetUserBrowser")]
        public static extern int SetUserBrowser(string lpBrowser);
        [DllImport("SmartMad.dll", EntryPoint = "SetUserBackground")]
        public static extern int SetUserBackground(COLORREF rgb);
    }

    public class CSmartMad
    {
        string m_strAd;
        /// <summary>
        /// Static count shared by all instances: incremented in each constructor and decremented in
        /// the finalizer.
        /// </summary>
        public static UInt32 m_totalAds;

        /// <summary>
        /// Every constructor calls SmartMadInit before StartAd, even when another instance has
        /// already initialized the engine; this overload uses AdSizeDefault.
        /// </summary>
        public CSmartMad(string strAppID, bool bDebug, string strAdID, 
            IntPtr hWndParent, Rect rect, Int32 seconds)
        {
            m_strAd = strAdID;
            m_totalAds += 1;

            CSmartMadEngine.SmartMadInit(strAppID, bDebug);
            CSmartMadEngine.StartAd(strAdID, hWndParent, rect, seconds, AdSizeType.AdSizeDefault);
        }

        public CSmartMad(string strAppID, bool bDebug, string strAdID,
            IntPtr hWndParent, Rect rect, Int32 seconds, AdSizeType adsizeType)
        {
            m_strAd = strAdID;
            m_totalAds += 1;

            CSmartMadEngine.SmartMadInit(strAppID, bDebug);
            CSmartMadEngine.StartAd(strAdID, hWndParent, rect, seconds, adsizeType);
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the object, so the timing is not
        /// controlled by the caller. With two instances, the first one finalized calls EndAd, and
        /// the last calls SmartMadDeinit without calling EndAd for its own ad.
        /// </summary>
        ~CSmartMad()
        {
            m_totalAds -= 1;
            if (m_totalAds == 0)
            {
                CSmartMadEngine.SmartMadDeinit();
            }
            else
            {
                // Passes m_strAd, the ad ID given to StartAd.
                CSmartMadEngine.EndAd(m_strAd);
            }
        }

        /// <summary>
        /// The delegate is passed straight to native code and nothing here keeps a reference to it,
        /// so the caller must keep it alive for as long as the callback can fire.
        /// </summary>
        static public void SetCallbackAdFullScreenSkipped(delegate_adFullScreenSkipped pCallback)
        {
            CSmartMadEngine.SetCallbackAdFullScreenSkipped(pCallback);
        }
        static public void SetCallbackAdLoadFailed(delegate_adLoadFailed pCallback)
        {
            CSmartMadEngine.SetCallbackAdLoadFailed(pCallback);
        }
        static public void SetCallbackAdLoadSuccess(delegate_adLoadSuccess pCallback)
        {
            CSmartMadEngine.SetCallbackAdLoadSuccess(pCallback);
        }


        static public void SetUserAge(UInt32 age)
        {
            CSmartMadEngine.SetUserAge(age);
        }
        static public void SetUserGender(Char gender)
        {
            CSmartMadEngine.SetUserGender(gender);
        }
        static public void SetUserBrowser(string lpBrowser)
        {
            CSmartMadEngine.SetUserBrowser(lpBrowser);
        }
        static public void SetUserBackground(COLORREF rgb)
        {
            CSmartMadEngine.SetUserBackground(rgb);
        }
    }
} // namespace SmartMad
