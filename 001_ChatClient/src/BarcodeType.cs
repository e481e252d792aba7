/*
 * Constant identifiers for the group and user barcode formats, versions 1 and 2, with
 * MaxSupportedVersion holding the highest supported format version.
 */
namespace Bellanex.ChatClient
{
    /// <summary>
    /// 用二维码分享资料的格式定义。
    /// 具体格式定义参考PC版的解码程序中的定义。
    /// </summary>
    public static class BarcodeType
    {
        public const long MaxSupportedVersion = 2;
        public const string GroupVersion1 = "ChatGroupInfo_V1";
        public const string GroupVersion2 = "ChatGroupInfo_V2";

        public const string UserVersion1 = "UserInfo_V1";
        public const string UserVersion2 = "UserInfo_V2";
    }
}
