using System;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Text.RegularExpressions;

namespace Mitetia.utils
{
    class Locale
    {
        static String language = "en-US";
        static private Locale instance = null;

        private static CultureInfo cInfo = null;
        private static ResourceManager rm = null;
        
        private static String locfile = null; //Fallback in old version
        private static Hashtable Entrys = null;

        public Locale()
        {
        }

#region New Language API
        /**
         * must be new|Example: ("zh-cn|CHT")
         */
        public static void init(string language_)
        {
            language = language_;
            try
            {
                cInfo = CultureInfo.GetCultureInfo(language);
            }
            catch (Exception)
            {
                cInfo = CultureInfo.GetCultureInfo("en-US");
            }
            rm = new ResourceManager("Mitetia.Properties.Resources", Assembly.GetExecutingAssembly());
        }

        public static String get(string langSource)
        {
            String strReturn = "";
            try
            {

                strReturn = rm.GetObject(langSource, cInfo).ToString();
                return strReturn;
            }
#if DEBUG
            catch (Exception e)
            {
                Console.WriteLine("Error in get: " + e.ToString());
                return langSource;  //Always return last Key/FieldName, could also display "?"
            }
#else
            catch
            {
             return langSource;  //Always return last Key/FieldName, could also display "?"
            }
#endif
        }
#endregion

        public static String get(string langSource, string[] parameters)
        {
            String strReturn = "";
            try
            {
                strReturn = rm.GetObject(langSource, cInfo).ToString();
                strReturn = String.Format(strReturn, parameters);
                return strReturn;
            }
#if DEBUG
            catch (Exception e)
            {
                Console.WriteLine("Error in get: " + e.ToString());
                return langSource;  //Always return last Key/FieldName, could also display "?"
            }
#else
            catch
            {
                return langSource;  //Always return last Key/FieldName, could also display "?"
            }
#endif
        }

#region Legacy Language API: For Fallback, but will be Removed in Future Version
        public static void initold()
        {
            initold(language);
        }

        /**
         * must be new|Example: ("zh-cn|CHT")
         */
        public static void initold(string language_)
        {
            language = language_;
            Entrys = new Hashtable();
            read();
        }

        public static void reset()
        {
            Entrys = null;
        }

        public static void read()
        {
            if (locfile == null) return;
            TextReader reader = new StringReader(locfile);
            String str = null;
            while ((str = reader.ReadLine()) != null)
            {
                // Remove Tabs in the Beginning
                str = str.TrimStart((char[])null);    //" \t"

                //Ignore Empty Lines Or Starting With #
                if (str.Trim().Length < 1 || str[0] == '#') continue;

                // Get Key = Value
                int pos = str.IndexOf('=');

                if ( pos >= 0 )
                {
                    Regex regex = new Regex(@"\\[uU]([0-9A-Fa-f]{4})");
                    str = regex.Replace(str, match => ((char)Int32.Parse(match.Value.Substring(2), NumberStyles.HexNumber)).ToString());
                    
                    //解析 "\n" --> "\r\n"  for mobile(Win: \n --> \r\n)
                    str = str.Replace("\\n", "\n");
                    //解析 "\"" --> "\""  for mobile
                    str = str.Replace("\\\"", "\"");
                    //解析 "\'" --> "'"  for mobile
                    str = str.Replace("\\'", "'");
                    //解析 "\t" --> "\t"  for mobile
                    str = str.Replace("\\t", "\t");
                    
                    Entrys[str.Substring(0, pos)] = str.Substring(pos + 1, str.Length - (pos + 1));
                }
            }
            reader.Close();
        }

        public static int Length
        {
            get
            {
                if (Entrys == null)
                    return 0;
                return Entrys.Count;
            }
        }

        public static String getold(String key)
        {
            if (Entrys == null)
            {
                return "!Empty Source!";
            }


            if (!Entrys.ContainsKey(key))
            {
                return key;
            }

            return (String)Entrys[key];
        }

        public static String getold(string key, string[] parameters)
        {
            String strReturn = "";
            try
            {
                if (Entrys == null)
                {
                    strReturn = "!Empty Source!";
                }

                if (!Entrys.ContainsKey(key))
                {
                    strReturn = "key";
                }

                strReturn = (String)Entrys[key];
                strReturn = String.Format(strReturn, parameters);

                return strReturn;
            }
#if DEBUG
            catch (Exception e)
            {
                Console.WriteLine("Error in get: " + e.ToString());
                return key;  //Always return last Key/FieldName, could also display "?"
            }
#else
            catch
            {
                return key;  //Always return last Key/FieldName, could also display "?"
            }
#endif             
        }
#endregion

            

        public static String GetCultureInformation() 
        {
            Assembly _assembly = Assembly.GetExecutingAssembly();
            AssemblyName _asmName = _assembly.GetName();
            CultureInfo _cultureInfo = _asmName.CultureInfo;
            return _cultureInfo.EnglishName + "/" + _cultureInfo.TwoLetterISOLanguageName; }

        public static String GetLanguage()
        {
            Assembly _assembly = Assembly.GetExecutingAssembly();
            AssemblyName _asmName = _assembly.GetName();
            CultureInfo _cultureInfo = _asmName.CultureInfo;
            return _cultureInfo.TwoLetterISOLanguageName;
        }

    }
}
