/*
 * Static helpers that turn a file or a string into a readable stream, compute an MD5 digest as
 * uppercase hex with no separators, and build the tab-separated line copied to the clipboard. The
 * file-based hash opens and disposes the file itself, while the stream-based one leaves the passed
 * stream open for the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MD5ForFile
{
    public static class MD5ForFileHelper
    {

        /// <summary>
        /// ファイルからStreamを取得する
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static Stream GetStreamFromFile(string fileName)
        {
            try
            {
                using (var f = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // 十分なサイズのバイトを作る
                    var bufBytes = new byte[f.Length];
                    var bytesToRead = (int)f.Length;
                    var bytesRead = 0;

                    while (bytesToRead > 0)
                    {
                        var n = f.Read(bufBytes, bytesRead, bytesToRead);
                        if (n == 0) break;

                        bytesRead += n;
                        bytesToRead -= n;
                    }

                    // Rewinding to 0 makes the copy take the whole file, whatever the read loop
                    // consumed, and rewinding the copy lets the caller read it from the start.
                    var ms = new MemoryStream();
                    f.Position = 0;
                    f.CopyTo(ms);
                    ms.Position = 0;

                    return ms;
                }

            }
            catch (FileNotFoundException ioEx)
            {
                Console.WriteLine(ioEx.Message);
            }

            // Reached only after a FileNotFoundException; other exceptions propagate to the
            // caller.
            return null;
        }

        /// <summary>
        /// 文字列からStreamを取得する
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        public static Stream GetStreamFromString(string inputString)
        {
            // Encoding.ASCII turns each non-ASCII character into '?', so such strings hash as
            // their question-mark form.
            return new MemoryStream(Encoding.ASCII.GetBytes(inputString));
        }

        public static string GetMD5Hash(Stream stream)
        {
            using (MD5 md5 = MD5.Create())
            {
                // BitConverter gives pairs like "0A-FF"; removing the dashes yields "0AFF", so a
                // 16-byte digest becomes 32 hex characters.
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", String.Empty);
            }
        }

        public static string GetMD5HashFromFile(string fileName)
        {
            using (var md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(fileName))
                {
                    return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", String.Empty);
                }
            }
        }

        public static string CreateClipboardText(string filename, string md5Hash)
        {
            // For "C:\data\a.bin" and hash "ABC" this yields "a.bin", a tab, then "ABC".
            return $"{Path.GetFileName(filename)}{'\t'}{md5Hash}";
        }

        public static int GetFileLengthFromFullpath(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                return 0;
            }
            // For "C:\dir\report.txt" the name is "report.txt", giving 10.
            return Path.GetFileName(filename).Length;
        }
    }

}
