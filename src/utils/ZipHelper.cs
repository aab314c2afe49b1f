/*
 * Compresses text to bytes and back in two formats. Zip and both UnZip overloads use gzip, while
 * Zip1 and Unzip1 use raw deflate, so output from one pair cannot be read by the other. Text is
 * UTF-8 encoded before compression, and the unzip methods return raw bytes, leaving decoding to
 * the caller. The private helpers convert strings and copy streams in memory.
 */
namespace Mitetia.utils
{
    using System;
    using System.Linq;
    using System.Text;
    using System.IO.Compression;
    using System.IO;


    class ZipHelper
    {
        #region stringToStream
        private static MemoryStream StringToMemoryStream(string s)
        {
            // GetBytes adds no byte order mark, only the encoded characters.
            byte[] byteArray = Encoding.UTF8.GetBytes(s);
            return new MemoryStream(byteArray);
        }
        #endregion

        #region memoryStreamToString
        private static string MemoryStreamToString(MemoryStream ms)
        {
            // ToArray copies the whole buffer whatever the current position, so a stream that was
            // read part way still converts fully.
            byte[] byteArray = ms.ToArray();
            UTF8Encoding enc = new UTF8Encoding();
            return enc.GetString(byteArray, 0, byteArray.Length);
        }
        #endregion

        private static void CopyStream(Stream src, Stream dest)
        {
            // Copies in 1 KB chunks until Read returns 0; neither stream is closed here.
            byte[] buffer = new byte[1024];
            int bytes = 0;
            while ((bytes = src.Read(buffer, 0, buffer.Length)) > 0) dest.Write(buffer, 0, bytes);
            dest.Flush();
        }

        /** 解压 */
        public static byte[] Unzip1(Stream stream)
        {
            // Disposing the DeflateStream also closes the caller's stream, since it was not told
            // to leave it open.
            using (DeflateStream compressStream = new DeflateStream(stream, CompressionMode.Decompress))
            {
                MemoryStream uncompressStream = new MemoryStream();
                byte[] buffer = new byte[4096];
                int bytes = 0;
                while ((bytes = compressStream.Read(buffer, 0, buffer.Length)) > 0)
                    uncompressStream.Write(buffer, 0, bytes);
                uncompressStream.Flush();
                return uncompressStream.ToArray();
            }
        }

        /** 压缩 */
        public static byte[] Zip1(string TextToCompress)
        {
            MemoryStream outFile = new MemoryStream();
            using (DeflateStream zipStream = new DeflateStream(outFile, CompressionMode.Compress, false))
            {
                StreamWriter origStream = new StreamWriter(zipStream, Encoding.UTF8);
                origStream.Write(TextToCompress);
                // Closing the writer closes the deflate stream and, through it, outFile, which
                // writes out the last compressed block.
                origStream.Close();
                // ToArray still returns the data after the MemoryStream has been closed.
                return outFile.ToArray();
            }
        }

        #region Zip
        /// <summary>  
        /// 压缩  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static byte[] Zip(string value)
        {
            //Transform string into byte[]   
            byte[] byteArray = Encoding.UTF8.GetBytes(value);

            //Prepare for compress
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.Compression.GZipStream sw = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress);

            //Compress
            sw.Write(byteArray, 0, byteArray.Length);
            //Close, DO NOT FLUSH cause bytes will go missing...
            sw.Close();
            ms.Close();

            sw.Dispose();
            ms.Dispose();
            // The data is still readable through ToArray after the MemoryStream is closed and
            // disposed.
            return ms.ToArray();
        }
        #endregion

        #region UnZip
        /// <summary>  
        /// 解压  
        /// </summary>  
        /// <param name="value"></param>  
        /// <returns></returns>  
        public static byte[] UnZip(byte[] byteArray)
        {
            // Decompresses gzip data held in memory; input that is not gzip makes Read throw.
            MemoryStream ms = new System.IO.MemoryStream(byteArray);

            System.IO.Compression.GZipStream sr = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress);

            //Prepare for decompress
            System.IO.MemoryStream sOut = new System.IO.MemoryStream();
            byte[] bytes = new byte[4096];
            int n;
            // Reads in 4 KB chunks until Read returns 0 at the end of the gzip data.
            while ((n = sr.Read(bytes, 0, bytes.Length)) > 0)
            {
                sOut.Write(bytes, 0, n);
            }

            //Close, DO NOT FLUSH cause bytes will go missing...
            sr.Close();
            ms.Close();
            sr.Dispose();
            ms.Dispose();
            // sOut is left open; its contents are copied out by ToArray.
            return sOut.ToArray();
        }


        /// <summary>
        /// Works like the array overload but reads from the caller's stream, which it closes and
        /// disposes, so the stream cannot be used afterwards.
        /// </summary>
        public static byte[] UnZip(System.IO.Stream stream)
        {
            System.IO.Compression.GZipStream sr = new System.IO.Compression.GZipStream(stream, System.IO.Compression.CompressionMode.Decompress);

            //Prepare for decompress
            System.IO.MemoryStream sOut = new System.IO.MemoryStream();
            byte[] bytes = new byte[4096];
            int n;
            while ((n = sr.Read(bytes, 0, bytes.Length)) > 0)
            {
                sOut.Write(bytes, 0, n);
            }

            //Close, DO NOT FLUSH cause bytes will go missing...
            sr.Close();
            stream.Close();
            sr.Dispose();
            stream.Dispose();
            return sOut.ToArray();
        }
        #endregion
    }
}
