/*
 * Independent static helpers that share no state. They cover a case-insensitive compare, the
 * application directory taken from the assembly code base, epoch milliseconds, an empty-string
 * test, an uppercase hex MD5 of UTF-8 text, registering the assembly's code base under the "init"
 * registry key, and a screen-height test for VGA.
 */
using System;

using System.Text;
using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;


using System.Security.Cryptography;

using System.Reflection;
using System.IO;
using Microsoft.Win32;

namespace Mitetia.utils
{
    class F
    {
        public static bool equalsIgnoreCase(string str1, string str2) {
            // Two nulls compare equal, and a null never equals a non-null string.
            return String.Compare(str1, str2, true) == 0;
        }

        public static string getAppPath() {
            string path = Assembly.GetExecutingAssembly().GetName().CodeBase;
            string str = Path.GetDirectoryName(path);
            // Taking the directory of the CodeBase URI leaves a "file:\" prefix ("file:" on a
            // desktop host), which is stripped to give a plain path.
            str = str.Replace("file:\\", "").Replace("file:", "");

            return str;
        }

        public static long currentTimeMillis() {
           // Milliseconds since 1970-01-01 in local time.
           return (long)((System.DateTime.Now - new DateTime(1970, 1, 1)).TotalMilliseconds);
       }


        public static bool isEmpty(string str) {
            return str == null || str.Length == 0;
        }

        public static string MD5(string str) {
            
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // A null str makes GetBytes throw ArgumentNullException.
            byte[] inputBytes = System.Text.Encoding.UTF8.GetBytes(str);

            byte[] output = md5.ComputeHash(inputBytes); 
           
            StringBuilder sb = new StringBuilder();
            // Each hash byte becomes two uppercase hex digits, so the 16-byte digest always yields
            // 32 characters; for example, byte 0x0a becomes "0A".
            foreach (byte data in output)
            {
               sb.Append(data.ToString("x2").ToUpper());
            }
            return sb.ToString();
           
        }

        public static void RegistryStartup() {
            RegistryKey Init = Registry.LocalMachine.OpenSubKey("init", true);
            // The value is written only when absent, so repeated calls keep the first path and
            // show the alert only once.
            if (Init.GetValue("Launch77") == null)
            {
                Init.SetValue("Launch77", Assembly.GetExecutingAssembly().GetName().CodeBase);
                AlertFactory.createInfoAlert("RegistryStartup Successfully");
            }
            Init.Close();

        }

        public static bool isVGA() {
            int height = Screen.PrimaryScreen.Bounds.Height;
            // Heights above 320 pixels count as VGA: a height of 320 returns false and 640 returns
            // true.
            if (height <= 320)
            {
                return false;
            }
            return true;
        }
    }
}
