/*
 * Supplies the assembly version, a device identifier, a registration code derived from it, and
 * edition-based answers about registration and ads. The device identifier is the telephony IMEI,
 * or, when that is empty or all zeros, a shortened and digit-mapped form of F.MD5 applied to the
 * device string. getRegValidation runs the identifier plus a fixed suffix through F.MD5 and
 * regroups the result with dashes, and isRegValidate compares a supplied code against that.
 * isRegister and showAd branch first on the static Config.EDITION. In the unregistered edition,
 * they then read the edition and validation flag stored on the Config instance.
 */
using System;
using System.Text;
using System.Reflection;
using Mitetia.data;

namespace Mitetia.utils
{
    class CommonFunc
    {
        public static String getVersion()
        {
            String ver = "0.0.0.0";
            try
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                ver = version.ToString();
            }
            catch
            {
            }
            return ver;
        }

        public static String getVersionMain() {
            String ver = getVersion();
            int endIndex = ver.LastIndexOf(".");

            return ver.Substring(0, endIndex);
        }

        public static String getSystemIMEI()
        {
            String callIMEI = ControlTapi.GetIMEINumber();

            if (F.isEmpty(callIMEI) || isIMEIZero(callIMEI)) {
                return getUniqueID(callIMEI);
            }

            return callIMEI;
        }

        /// <summary>
        /// An empty string also counts as zero, because the loop never runs and true is returned.
        /// </summary>
        private static Boolean isIMEIZero(String imei) {
            char[] imeiAry = imei.ToCharArray();
            for (int i = 0, n=imeiAry.Length; i < n; i++) {
                if(imeiAry[i] != '0')
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Maps A–F to digits and leaves every other character as it is. Lowercase letters are not
        /// mapped, which is why getUniqueID uppercases its input first. Because each replacement is
        /// a digit, the later checks in the same pass never match it again.
        /// </summary>
        private static String convertChar(String id) {
            char[] idAry = id.ToCharArray();

            for (int i = 0, n = idAry.Length; i < n; i++) {
                if (idAry[i] == 'A')
                    idAry[i] = '5';
                if (idAry[i] == 'B')
                    idAry[i] = '4';
                if (idAry[i] == 'C')
                    idAry[i] = '8';
                if (idAry[i] == 'D')
                    idAry[i] = '3';
                if (idAry[i] == 'E')
                    idAry[i] = '7';
                if (idAry[i] == 'F')
                    idAry[i] = '9';
            }

            return new String(idAry);
        }

        /// <summary>
        /// Builds 15 characters from the uppercased value: indexes 12–15, 0–3, 8–11 and 16–18. If a
        /// Substring call throws, MD5Checksum keeps the full unshortened value, which is still
        /// passed through convertChar.
        /// </summary>
        public static String getUniqueID(String imei) {
            StringBuilder isDeviceData = new StringBuilder() ;
            isDeviceData.Append(ControlTapi.GetDeviceString());

            String MD5Checksum = F.MD5(isDeviceData.ToString());
            try {
                StringBuilder test = new StringBuilder();
                String checkUpperCase = MD5Checksum.ToUpper();
                test.Append(checkUpperCase.Substring(12, 4));

                test.Append(checkUpperCase.Substring(0, 4));
                test.Append(checkUpperCase.Substring(8, 4));
                test.Append(checkUpperCase.Substring(16, 3));

                MD5Checksum = test.ToString();

            
            } catch (Exception e) {
                Console.WriteLine("E getUniqueID: " + e.Message);
            }
            
            return convertChar(MD5Checksum);
        }

        public static String getRegValidation() {
            String retVal = "";
            String strToMD5 = "";

            StringBuilder _IMEIValue = new StringBuilder();
            // getSystemIMEI is called outside the try, so its exceptions are not caught here.
            _IMEIValue.Append(getSystemIMEI());          

            StringBuilder RegValidation = new StringBuilder();
            try
            {
                RegValidation.Append(_IMEIValue + "-true-reg");
                strToMD5 = RegValidation.ToString();
                
                retVal = F.MD5(strToMD5);

                // For a 32-character value this gives groups of 4, 8, 4, 4 and 12 (indexes 12–15,
                // 0–7, 8–11, 16–19, 20–31), 36 characters in all. If F.MD5 throws, retVal stays
                // "". If a Substring throws, retVal holds the value before regrouping.
                StringBuilder test = new StringBuilder();
                String checkUpperCase = retVal.ToUpper();
                test.Append(checkUpperCase.Substring(12, 4));
                test.Append("-");

                test.Append(checkUpperCase.Substring(0, 8));
                test.Append("-"); 

                test.Append(checkUpperCase.Substring(8, 4));
                test.Append("-");
                
                test.Append(checkUpperCase.Substring(16,4));
                test.Append("-");
                test.Append(checkUpperCase.Substring(20));

                retVal = test.ToString();

            }
            catch (Exception e)
            {
                Console.WriteLine("E getRegValidation: " + e.Message);
            }
            return retVal;

        }

        public static bool isRegValidate(String regValidation, int edition)
        {
            // Rejects an empty supplied code even when the computed code is also empty. A null
            // code makes Equals return false before the second test runs.
            return (getRegValidation().Equals(regValidation) && !regValidation.Equals(""));
        }

        public static Boolean isRegister() {
            // Only the unregistered edition depends on runtime settings: it needs both the stored
            // registered edition and RegValidate. Any edition other than full is treated as not
            // registered.
            if (Config.EDITION == Config.EDITION_UNREGISTERED)
            {
                if ((Config.getInstance().Edition == Config.EDITION_REGISTERED && Config.getInstance().RegValidate))
                    return true;
                else
                    return false;
            }
            else if (Config.EDITION == Config.EDITION_FULL)
            {
                return true;
            }
            else if (Config.EDITION == Config.EDITION_FREE)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// The full edition never shows ads. The unregistered edition shows them until registered,
        /// the free edition follows Config.useAd, and any other edition shows none.
        /// </summary>
        public static Boolean showAd()
        {
            if (Config.EDITION == Config.EDITION_FULL)
            {
                return false;
            }
            else if (Config.EDITION == Config.EDITION_UNREGISTERED)
            {
                if (isRegister())
                    return false;
                else
                    return true;
            }
            else if (Config.EDITION == Config.EDITION_FREE)
            {
                if (Config.useAd == false)
                    return false;
                else
                    return true;
            }
            return false;
        }


    }


}
