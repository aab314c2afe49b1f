/*
 * Percent-encodes and decodes strings for URLs. UrlEncode and UrlEncodeUTF8 escape every byte as
 * lowercase hex, even letters and digits; UrlEncode1 escapes only what Uri.EscapeDataString
 * escapes.
 */
using System;
using System.Text;

namespace Mitetia.utils
{
    class URLEncoder
    {
        /// <summary>
        /// UTF-8解释地址
        /// </summary>
        public static String UrlDecode(String text)
        {
            // Uri.UnescapeDataString leaves '+' unchanged, so it is turned into a space first, as
            // form encoding uses it.
            text = text.Replace("+", " ");
            return Uri.UnescapeDataString(text);
        }
        /// <summary>
        /// 对URL进行UTF-8编码
        /// </summary>
        public static String UrlEncode1(String text)
        {
            return Uri.EscapeDataString(text);
        }
        public static string UrlEncode(String input)
        {
            // Null or empty input yields an empty string.
            if (input == null || input.Equals(""))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            // Encoding.Default is the platform's ANSI code page. For non-ASCII text the bytes, and
            // so the output, can differ from UrlEncodeUTF8.
            byte[] byStr = System.Text.Encoding.Default.GetBytes(input);
            for (int i = 0; i < byStr.Length; i++)
            {
                sb.Append(@"%" + byStr[i].ToString("x2"));
            }
            return (sb.ToString());
        }
        public static string UrlEncodeUTF8(String input)
        {
            if (input == null || input.Equals(""))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            byte[] byStr = System.Text.Encoding.UTF8.GetBytes(input);
            for (int i = 0; i < byStr.Length; i++)
            {
                // Each byte becomes %xx. For example, "é" in UTF-8 is the bytes C3 A9, which gives
                // "%c3%a9".
                sb.Append(@"%" + byStr[i].ToString("x2"));
            }
            return (sb.ToString());
        }        
    }
}
