/*
 * Reads device identity and storage details through TAPI, a native cellcore call, OpenNETCF
 * networking and the screen. Each TAPI method opens a line on device 0 in monitor mode, reads what
 * it needs, then disposes the line and shuts TAPI down. GetDeviceString builds an id from
 * manufacturer, model and revision on the cellular provider, or from screen size and MAC
 * otherwise. It falls back to the screen-and-MAC form on a TapiException. getInternalMemory and
 * formatSize turn the first drive's free and total bytes into short text.
 */
namespace Mitetia.utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Runtime.InteropServices;
    using OpenNETCF.Tapi;
    using System.ComponentModel;
    using OpenNETCF.Net;
    using OpenNETCF.IO;
    using System.Windows.Forms;
    using System.Drawing;

    public class ControlTapi
    {
        /// <summary>
        /// Fills the caller's buffer with the line's general info and returns 0 on success.
        /// </summary>
        [DllImport("cellcore.dll")]
        private static extern int lineGetGeneralInfo(IntPtr hLigne, byte[] lpLineGeneralInfo);

        private GeneralInfo GetGeneralInfo(Line l)
        {
            GeneralInfo info;
            info = new GeneralInfo();
            // A 512-byte buffer; its first four bytes are set to the buffer length, 512.
            byte[] numArray = new byte[0x200];
            BitConverter.GetBytes(0x200).CopyTo(numArray, 0);
            int num = lineGetGeneralInfo(l.hLine, numArray);
            // Any nonzero result becomes a Win32Exception whose message carries the last error in
            // hex.
            if (num != 0)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "TAPI Error: " + Marshal.GetLastWin32Error().ToString("X"));
            }
            // The int at 0x2c is used as the byte count, and the int at 0x30 as the byte offset,
            // of the UTF-16 number text inside the same buffer.
            int startIndex = BitConverter.ToInt32(numArray, 0x2c);
            int num3 = BitConverter.ToInt32(numArray, 0x30);
            info.SubscriberNumber = Encoding.Unicode.GetString(numArray, num3, startIndex).ToString();
            // Embedded null characters, such as a terminator counted in the length, are stripped.
            info.SubscriberNumber = info.SubscriberNumber.Replace("\0", "");
            return info;
        }

        #region getIMSINumber
        /// <summary>
        /// 获取SID/IMSI
        /// </summary>
        /// <returns></returns>
        public static string GetIMSINumber()
        {
            // Any failure, including TAPI not starting or no line opening, yields an empty string.
            string imsi = "";
            Tapi tapi = null;
            Line l = null;
            try
            {
                tapi = new Tapi();
                tapi.Initialize();
                l = tapi.CreateLine(0, LINEMEDIAMODE.INTERACTIVEVOICE, LINECALLPRIVILEGE.MONITOR);
                ControlTapi h = new ControlTapi();
                GeneralInfo info = h.GetGeneralInfo(l);
                imsi = info.SubscriberNumber;
            }
            catch
            {
                imsi = "";
            }
            finally
            {
                // Cleanup runs only if TAPI was created, and the line is disposed before TAPI
                // shuts down.
                if (tapi != null)
                {
                    if (l != null)
                        l.Dispose();
                    tapi.Shutdown();
                }
            }
            return imsi;
        }
        #endregion


        #region getIMEINumber
        /// <summary>
        /// 获取IMEI
        /// </summary>
        /// <returns>IMEI</returns>
        public static string GetIMEINumber()
        {
            // Any exception yields an empty string.
            string imsi = "";
            try
            {
                Tapi tapi = new Tapi();
                tapi.Initialize();
                Line l = tapi.CreateLine(0, LINEMEDIAMODE.INTERACTIVEVOICE, LINECALLPRIVILEGE.MONITOR);
                ControlTapi h = new ControlTapi();
                GeneralInfo info = h.GetGeneralInfo(l);
                imsi = info.SerialNumber;
                l.Dispose();
                tapi.Shutdown();
            }
            catch
            {
                imsi = "";
            }
            return imsi;
        }
        #endregion


        #region getDeviceString
        /// <summary>
        /// 获取设备标识字符串
        /// </summary>
        /// <returns></returns>
        public static string GetDeviceString()
        {
            Tapi tapi = null;
            Line line = null;
            // Declared outside the try because the TapiException handler appends to it as well.
            StringBuilder sb = new StringBuilder();
            try
            {
                LINEDEVCAPS devCaps = new LINEDEVCAPS(1024);
                devCaps.Store();
                tapi = new Tapi();
                tapi.Initialize();
                line = tapi.CreateLine(0, LINEMEDIAMODE.INTERACTIVEVOICE, LINECALLPRIVILEGE.MONITOR);
                // Casting 0xffffffff sets every bit in both masks, asking for every device state
                // and address state message.
                NativeTapi.lineSetStatusMessages(line.hLine, unchecked((LINEDEVSTATE)0xffffffff), unchecked((LINEADDRESSSTATE)0xffffffff));
                // Only an exact match on the provider name takes the cellular path; any other
                // provider uses the screen and MAC.
                if (devCaps.ProviderName == "Cellular TAPI Service Provider")
                {
                    LINEOPERATOR oper = new LINEOPERATOR();
                    byte[] buf = new byte[oper.SizeOf];
                    CellTSP.lineGetCurrentOperator(line.hLine, buf);
                    ByteCopy.ByteArrayToStruct(buf, oper);
                    LINEGENERALINFO gi = new LINEGENERALINFO(1024);
                    gi.Store();
                    CellTSP.lineGetGeneralInfo(line.hLine, gi.Data);
                    gi.Load();

                    // Produces text like "Maker-Model-Rev-", ending with a dash.
                    sb.Append(gi.Manufacturer).Append("-")
                       .Append(gi.Model).Append("-")
                       .Append(gi.Revision).Append("-");
                    gi = null;
                }
                else
                {
                    int bounderH = Screen.PrimaryScreen.Bounds.Height;
                    int bounderW = Screen.PrimaryScreen.Bounds.Width;

                    // The larger side comes first so orientation does not change the text: a
                    // 240×320 screen gives "320-240-" followed by the MAC.
                    sb.Append(System.Math.Max(bounderH, bounderW)).Append("-")
                      .Append(System.Math.Min(bounderH, bounderW)).Append("-")
                      .Append(getMAC());
                }
            }

            catch (TapiException tx)
            {
                // Only a TapiException reaches this fallback; other exceptions run the finally
                // block and then propagate.
                System.Console.WriteLine("GetDeviceString: " + tx.ToString());

                Rectangle primary = Screen.PrimaryScreen.Bounds;
                int bounderH = primary.Height;
                int bounderW = Screen.PrimaryScreen.Bounds.Width;

                sb.Append(System.Math.Max(bounderH, bounderW)).Append("-")
                  .Append(System.Math.Min(bounderH, bounderW)).Append("-")
                  .Append(getMAC());

            }
            finally
            {
                if (tapi != null)
                {
                    if (line != null)
                        line.Dispose();
                    tapi.Shutdown();
                }

            }
            return sb.ToString();
        }
        #endregion

        #region getInternalMemory
        public static string getInternalMemory()
        {
            // Only the first drive returned is reported, and the result is an empty string when
            // there are no drives.
            DriveInfo[] driveInfos = DriveInfo.GetDrives();
            if (driveInfos.Length > 0)
            {
                DriveInfo info = driveInfos[0];
                // For example, 1000 bytes free of 2048 total gives "1,000/2KB".
                return formatSize(info.TotalFreeSpace) + "/" + formatSize(info.TotalSize);
            }
            else
            {
                return "";
            }

        }
        #endregion


        #region formatSize
        public static String formatSize(long size)
        {
            String suffix = null;
            // Each step divides by 1024 with integer truncation, so 1536 bytes gives "1KB". GB is
            // the largest unit, so larger values stay in GB.
            if (size >= 1024)
            {
                suffix = "KB";
                size /= 1024;
                if (size >= 1024)
                {
                    suffix = "MB";
                    size /= 1024;
                    if (size >= 1024)
                    {
                        suffix = "GB";
                        size /= 1024;
                    }
                }
            }

            StringBuilder resultBuffer = new StringBuilder(Convert.ToString(size));
            // Commas go every three digits from the right. KB and MB values stay below 1024, so
            // commas appear only for values from 1000 to 1023 or large GB counts: 1000 becomes
            // "1,000".
            for (int i = resultBuffer.Length - 3; i > 0; i -= 3)
            {
                resultBuffer.Insert(i, ',');
            }
            if (suffix != null)
                resultBuffer.Append(suffix);
            return resultBuffer.ToString();


        }
        #endregion

        #region getMAC
        /// <summary>
        /// Returns the first adapter's MAC as colon-separated hex. It returns an empty string when
        /// there are no adapters, or on error after showing an error dialog.
        /// </summary>
        public static string getMAC()
        {
            AdapterCollection adapters;
            Adapter adapter = null;
            string mac = "";
            try
            {
                adapters = Networking.GetAdapters();
                if (adapters.Count > 0)
                {
                    adapter = adapters[0];
                    return MACToString(adapter.MacAddress);
                }
            }
            catch (Exception ex)
            {
                AlertFactory.createErrorAlert("getMAC: " + ex.Message);
            }

            return mac;
        }

        /// <summary>
        /// For example, bytes 0x00, 0x1A, 0x2B give "00:1A:2B", and an empty array gives "".
        /// </summary>
        private static string MACToString(byte[] mac)
        {
            StringBuilder sb = new StringBuilder(100);
            for (int i = 0; i < mac.Length; i++)
            {
                if (i < mac.Length - 1)
                    sb.Append(String.Format("{0:X2}:", mac[i]));
                else
                    sb.Append(String.Format("{0:X2}", mac[i]));
            }
            return sb.ToString();
        }
        #endregion
    }
}
