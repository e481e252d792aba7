/*
 * Splits a scanned QR link into a prefix and a link id. Parse checks the scheme, the host and that
 * the path has exactly two segments, then returns any prefix it finds. IsValid must be called
 * afterwards to accept only the user prefix or the group prefix and a link id made of safe
 * characters.
 */
using System;
using System.Linq;

namespace Bellanex.AppLink
{
    /// <summary>
    /// 二维码链接 http(s)://bellanex.com/{u|g}/{LinkID} (或 telnetec://) 的组成部分
    /// </summary>
    public class AppLinkInfo
    {
        public const string UserPrefix = "u";
        public const string ChatGroupPrefix = "g";

        public string Prefix { get; set; }
        public string LinkID { get; set; }

        public bool IsValid()
        {
            // Parse has already lower-cased Prefix, so "U" counts as a user link. The LinkID may
            // use only ASCII letters, digits, '-' and '_'. For example, g with Ab-9 passes, while
            // x with Ab, or g with "a b", fails.
            return (Prefix == UserPrefix || Prefix == ChatGroupPrefix)
                && !string.IsNullOrEmpty(LinkID)
                && LinkID.All(c => char.IsAsciiLetterOrDigit(c) || c == '-' || c == '_');
        }
    }

    public static class AppLinkParser
    {
        public const string Host = "bellanex.com";
        static readonly string[] Schemes = { "https", "http", "telnetec" };

        /// <summary>
        /// 不是本应用的链接时返回 null
        /// </summary>
        public static AppLinkInfo Parse(string link)
        {
            // A null link becomes a null string, which TryCreate rejects. The scheme and host
            // comparisons both ignore case.
            if (!Uri.TryCreate(link?.Trim(), UriKind.Absolute, out var uri)
                || !Schemes.Contains(uri.Scheme, StringComparer.OrdinalIgnoreCase)
                || !string.Equals(uri.Host, Host, StringComparison.OrdinalIgnoreCase))
                return null;

            // Empty entries are removed, so a path of //u//id/ still yields two segments. The
            // query and fragment are not part of AbsolutePath and are ignored. A path of
            // /u/abc/extra has three segments and is rejected.
            var segments = uri.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length != 2)
                return null;
            return new AppLinkInfo
            {
                Prefix = segments[0].ToLowerInvariant(),
                LinkID = Uri.UnescapeDataString(segments[1])
            };
        }
    }
}
