/*
 * Converts between text or raw bytes and Base64 strings. The Ascii pair maps text through ASCII,
 * Encoder and Decoder through UTF-8, and the byte overloads do no text encoding at all.
 */
using System;
using System.Text;

namespace Mitetia.utils
{
    class Base64
    {
        public static string EncoderAscii(string toEncode)
        {
            // Characters outside ASCII do not survive this step, so only ASCII text round-trips
            // through EncoderAscii and DecoderAscii.
            byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            return Convert.ToBase64String(toEncodeAsBytes);
        }

        /// <summary>  
        ///二进制字符串向ASCII码转换  因为中文在部分手机上解析是乱码，所以采用ascii编码来回传
        /// </summary>  
        /// <param name="encodedData"></param>  
        /// <returns></returns>  
        public static string DecoderAscii(string encodedData)
        {
            //加密字符串转成byte  
            byte[] encodedDataAsBytes = Convert.FromBase64String(encodedData);
            return System.Text.Encoding.ASCII.GetString(encodedDataAsBytes, 0, encodedDataAsBytes.Length);
        }

        public static string Encoder(byte[] toEncodeAsBytes)
        {
            return Convert.ToBase64String(toEncodeAsBytes);
        }

        public static string Encoder(string toEncode)
        {
            byte[] toEncodeAsBytes
                  = System.Text.Encoding.UTF8.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes);
        }


        /// <summary>  
        ///二进制字符串向UTF-8转换  
        /// </summary>  
        /// <param name="encodedData"></param>  
        /// <returns></returns>  
        public static string Decoder(string encodedData)
        {
            // Null or empty input yields an empty string and never reaches FromBase64String.
            if (String.IsNullOrEmpty(encodedData))
                return "";

            //加密字符串转成byte  
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            System.Text.Decoder utf8Decode = encoding.GetDecoder();

            // The decoder counts the resulting characters first, so the buffer is sized exactly;
            // for example, six bytes holding three two-byte UTF-8 characters give a three-char
            // array.
            int charCount = utf8Decode.GetCharCount(encodedDataAsBytes, 0, encodedDataAsBytes.Length);
            char[] decodeChar = new char[charCount];
            utf8Decode.GetChars(encodedDataAsBytes, 0, encodedDataAsBytes.Length, decodeChar, 0);
            return new String(decodeChar);
        }

        public static byte[] DecoderBytes(string encodedData)
        {
            // Returns the decoded bytes as they are, without the empty-input check that Decoder
            // has.
            return System.Convert.FromBase64String(encodedData);
        }
    }
}
