/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the digest as 32 uppercase hex characters,
 * using one shared MD5 instance.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Bellanex.Client.AndroidClient.Utilities
{
    public static class Hasher
    {
        private static readonly MD5 MD5 = MD5.Create();

        public static string GetMD5Hash(string input)
        {
            byte[] data = Encoding.UTF8.GetBytes(input);
            return string.Concat(MD5.ComputeHash(data).Select(x => x.ToString("X2")));
        }
    }
}
