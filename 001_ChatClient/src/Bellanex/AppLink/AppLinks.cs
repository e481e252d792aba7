/*
 * Four formats of QR-shared data, two for users and two for chat groups. Each class's Type returns
 * its fixed BarcodeType name, which is the same key AppLinkSerializer uses to pick the class.
 */
using Bellanex.ChatClient;

namespace Bellanex.AppLink
{
    /// <summary>
    /// 二维码所分享的资料; Type 为 BarcodeType 里的格式名
    /// </summary>
    public interface IAppLink
    {
        string Type { get; }
    }

    public class AppLink_UserInfo_V1 : IAppLink
    {
        public string Type => BarcodeType.UserVersion1;
        public string UserName { get; set; }
    }

    public class AppLink_UserInfo_V2 : IAppLink
    {
        public string Type => BarcodeType.UserVersion2;
        public string UserName { get; set; }
        /// <summary>
        /// Only the second user format carries the numeric id and the avatar. The first has just
        /// UserName.
        /// </summary>
        public long User_ID { get; set; }
        public string Avatar { get; set; }
    }

    public class AppLink_ChatGroupInfo_V1 : IAppLink
    {
        public string Type => BarcodeType.GroupVersion1;
        public long Chat_Group_ID { get; set; }
        public string Name { get; set; }
        public string Avatar { get; set; }
    }

    /// <summary>
    /// 班级群另带学校信息
    /// </summary>
    public class AppLink_ChatGroupInfo_V2 : IAppLink
    {
        public string Type => BarcodeType.GroupVersion2;
        public long Chat_Group_ID { get; set; }
        public string Name { get; set; }
        public string Avatar { get; set; }
        /// <summary>
        /// Nullable, so a group that is not tied to a school can leave out all three School fields.
        /// </summary>
        public long? School_ID { get; set; }
        public string School_Name { get; set; }
        public string School_Avatar { get; set; }
    }
}
