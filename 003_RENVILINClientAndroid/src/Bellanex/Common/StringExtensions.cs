using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Bellanex.Common
{
    public static class StringExtensions
    {
        /// <summary>
        /// Restores a text that was gzip-compressed and then base64-encoded (a push message's "msg_info").
        /// </summary>
        public static string Decompress(this string compressed)
        {
            using (var input = new GZipStream(new MemoryStream(Convert.FromBase64String(compressed)), CompressionMode.Decompress))
            using (var reader = new StreamReader(input, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
