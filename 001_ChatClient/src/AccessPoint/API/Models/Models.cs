/*
 * Plain data types that are written to and read from JSON for the web API: bodies the client
 * posts, values the server returns inside APICommonResponse.Results, and snapshots carried inside
 * system messages. The types have no behaviour, and with default Newtonsoft settings each JSON key
 * is the property name exactly as written, so renaming a property changes what goes over the wire.
 * Several request types share a three-part relationship shape (Relationship, RelationshipVia,
 * RelationshipViaStr) that says how the client came to know a user. Every enum member has an
 * explicit number, so reordering members does not change its value.
 */
using System;
using System.Collections.Generic;
using Bellanex.Interfaces;

namespace AccessPoint.API.Models
{
    /// <summary>
    /// Web API 的统一返回: ErrorCode 0 为成功, Results 为JSON文本或数字文本
    /// </summary>
    public class APICommonResponse
    {
        /// <summary>
        /// Zero means success. For any other value, AccessPointAPI.PostAsync returns an APIResult
        /// with Success false and this message, and never reads Results.
        /// </summary>
        public long ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// PostAsync deserializes this text into the caller's result type. Null or empty gives
        /// default(T), for example null for a class or 0 for long. Number text such as "5"
        /// deserializes directly into a long.
        /// </summary>
        public string Results { get; set; }
    }

    /// <summary>
    /// Used together with RelationshipVia, a numeric id, and RelationshipViaStr, a text value.
    /// According to the member comments, PartnerContact puts a school id in RelationshipVia, while
    /// Mobile and Unknown use the string instead.
    /// </summary>
    public enum APIRelationshipVia
    {
        None = 0,
        Contact = 1,            // 好友
        Parent = 2,
        Author = 3,
        PartnerContact = 4,     // 经学校找到的老师, RelationshipVia 为学校ID
        Mobile = 5,             // 手机号, 见 RelationshipViaStr
        ViaMsgID = 6,
        ViaChatGroup = 7,
        AdminForcibly = 8,      // 管理员直接添加
        Announcement = 9,       // 知会的接收人
        Unknown = 10,           // 未知用户, 以 RelationshipViaStr 表示
    }

    /// <summary>
    /// Sent as this enum in APIChatGroupUpdateAddUserPolicy, but read back as a long in
    /// APIGroupChatSettings.AddUserPolicy. The numbers 0 and 1 are what connect the two.
    /// </summary>
    public enum AddUserPolicy
    {
        DirectJoin = 0,
        RequireVerifyJoin = 1,
    }

    public class APIUserInfo
    {
        public long Uid { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string AvatarUri { get; set; }
        public string MobileNum { get; set; }
        public int IsAdmin { get; set; }
        public string NickNameInGroupChat { get; set; }
    }

    /// <summary>
    /// Per-user display and mute settings for the target named by Id and IdType. Muted and ShowName
    /// are byte flags, matching the bytes sent by APIReqSetUserMute and
    /// APIReqSetUserShowDisplayName.
    /// </summary>
    public class APIUserFigure
    {
        public long Id { get; set; }
        public UidType IdType { get; set; }
        public string DisplayName { get; set; }
        public byte Muted { get; set; }
        public byte ShowName { get; set; }
    }

    /// <summary>
    /// One member for group creation, also reused as a receiver in APISendNotification.Receivers.
    /// UidType here is a plain int, not the UidType enum used elsewhere.
    /// </summary>
    public class APICreateGroupChatItem
    {
        public long Uid { get; set; }
        public int UidType { get; set; }
        public APIRelationshipVia Relationship { get; set; }
        public long RelationshipVia { get; set; }
        public string RelationshipViaStr { get; set; }
        public bool IsAdmin { get; set; }
    }

    public class APICreateGroupChat
    {
        public string Name { get; set; }
        public List<APICreateGroupChatItem> Members { get; set; }
        /// <summary>
        /// A plain int, whereas APIGroupChatInfo carries the ChatGroupType enum.
        /// </summary>
        public int GroupChatType { get; set; }
        public long SchoolID { get; set; }
    }

    public class APIGroupChatInfo
    {
        public long GID { get; set; }
        public ChatGroupType ChatGroupType { get; set; }
        public string Name { get; set; }
        public string Avatar { get; set; }
        /// <summary>
        /// These three ids are nullable. The JSON may leave them out or send null, so check
        /// HasValue before using them.
        /// </summary>
        public long? School_ID { get; set; }
        public long? School_Class_ID { get; set; }
        public long? ZhiHui_ID { get; set; }
        public long Owner_User_ID { get; set; }
    }

    public class APIGroupChatSettings
    {
        public bool RejectButAdmin { get; set; }
        public bool MuteButAdmin { get; set; }
        public long AddUserPolicy { get; set; }
        /// <summary>
        /// Each range is a window within a day. APIChatGroupUpdateMute sends the same kind of data
        /// as Tuple&lt;int,int&gt; instead of this type.
        /// </summary>
        public List<APIMuteTimeRange> MuteUtcTime { get; set; }
    }

    /// <summary>
    /// 一天内的免打扰时段, UTC 0点起的毫秒数
    /// </summary>
    public class APIMuteTimeRange
    {
        /// <summary>
        /// Valid values run from 0 to 86,399,999, because a day is 24 × 60 × 60 × 1000 = 86,400,000
        /// ms. For example, 22:00 UTC is 22 × 3,600,000 = 79,200,000.
        /// </summary>
        public int FromMillisecond { get; set; }
        public int ToMillisecond { get; set; }
    }

    /// <summary>
    /// 群信息快照, 在系统消息里以JSON传送
    /// </summary>
    public class APIGroupInfoSnapshot
    {
        public int Version { get; set; }
        public string AvatarUri { get; set; }
        public int ChatGroupType { get; set; }
        public string DisplayName { get; set; }
    }

    public class APIChatGroupMemberChangeInfo
    {
        public ChatGroupMemberChangeType Type { get; set; }
        public List<long> Users { get; set; }
        public long RequestBy { get; set; }
    }

    public class APIGroupChatSysMsg
    {
        /// <summary>
        /// 群聊系统提示 (SystemNotificationType.Prompt) 的 SubType
        /// </summary>
        public enum APIGroupChatSysSubType
        {
            CreateChatForGeneralGroup = 1,
            GroupInfoChange = 2,
            GroupMemberChange = 3,
        }
    }

    public class APIAddUserInGroupChat
    {
        public long GroupID { get; set; }
        public long UserID { get; set; }
        public byte JoinType { get; set; }
    }

    public class APIRemoveUserInGroupChat
    {
        public long GroupID { get; set; }
        public long UserID { get; set; }
    }

    public class APIChatGroupSetUserDisplayName
    {
        public long Gid { get; set; }
        public string DisplayName { get; set; }
    }

    public class APIChatGroupSetDisplayName
    {
        public long Gid { get; set; }
        public string DisplayName { get; set; }
    }

    public class APIChatGroupUpdateMute
    {
        public long Gid { get; set; }
        public bool MuteButAdmin { get; set; }
        /// <summary>
        /// Newtonsoft writes each tuple as an object with Item1 and Item2 keys, not FromMillisecond
        /// and ToMillisecond.
        /// </summary>
        public List<Tuple<int, int>> MuteUtcTime { get; set; }
    }

    public class APIChatGroupUpdateReject
    {
        public long Gid { get; set; }
        public bool RejectButAdmin { get; set; }
    }

    public class APIChatGroupUpdateAddUserPolicy
    {
        public long Gid { get; set; }
        public AddUserPolicy AddUserPolicy { get; set; }
    }

    public class APISchool
    {
        public long SchoolID { get; set; }
        public string DisplayName { get; set; }
        public UserRoleInSchool Roles { get; set; }
    }

    public class APIRespClassInfo
    {
        public long ClassID { get; set; }
        public long School_ID { get; set; }
        public string ClassName { get; set; }
        public long GroupChatID { get; set; }
    }

    public class APIReqCreateClass
    {
        public string ClassName { get; set; }
        public long SchoolID { get; set; }
    }

    public class APIReqAddTeachers
    {
        public long SchoolID { get; set; }
        public List<long> Ids { get; set; }
    }

    /// <summary>
    /// 发送知会; 时间为 FILETIME UTC, -1 为不提醒
    /// </summary>
    public class APISendNotification
    {
        /// <summary>
        /// The three Expecting times count in 100-nanosecond units, so one second is 10,000,000 and
        /// moving a reminder one hour later adds 36,000,000,000. Sending -1 turns that reminder
        /// off.
        /// </summary>
        public string Title { get; set; }
        public string Content { get; set; }
        public int ContentType { get; set; }
        public List<APICreateGroupChatItem> Receivers { get; set; }
        /// <summary>
        /// A byte here but an int in APINotificationDetailInfo.RequireConfirm. The value is carried
        /// through as a number either way.
        /// </summary>
        public byte RequireConfirm { get; set; }
        public long ExpectingInAppPromtTime { get; set; }
        public long ExpectingSMSPromtTime { get; set; }
        public long ExpectingPhoneCallTime { get; set; }
        public long ChatGroup_ID { get; set; }
    }

    public class APINotificationInfo
    {
        public long ID { get; set; }
    }

    public class APINotificationDetailInfo
    {
        public long ID { get; set; }
        public long ChatGroup_ID { get; set; }
        public long Sender { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public int ContentType { get; set; }
        public long CreatedTime { get; set; }
        public int RequireConfirm { get; set; }
    }

    public class APINotificationStatusInfo
    {
        public List<APINotificationUserStatus> UserStatus { get; set; }
    }

    public class APINotificationUserStatus
    {
        public long User_ID { get; set; }
        public byte Status { get; set; }
        /// <summary>
        /// Nullable, so a user who has no status change may come back without a time.
        /// </summary>
        public long? UpdateTime { get; set; }
    }

    public class APIGetNotification
    {
        public long ID { get; set; }
    }

    public class APIGetNotificationStatus
    {
        public long ID { get; set; }
    }

    /// <summary>
    /// Status: 1 已读, 2 已确认
    /// </summary>
    public class APIUpdateNotificationStatus
    {
        public long ID { get; set; }
        public byte Status { get; set; }
    }

    public class APIFileInfo
    {
        public string Path { get; set; }
    }

    public class APIAvatarInfo
    {
        public string AvatarUri { get; set; }
    }

    public class SendRegisterSMSModel
    {
        public string MobileNumber { get; set; }
        public string CaptchaValue { get; set; }
        public string Guid { get; set; }
    }

    /// <summary>
    /// Has the same three fields as SendRegisterSMSModel. Only the type used marks which SMS is
    /// wanted.
    /// </summary>
    public class SendResetPasswordSMSModel
    {
        public string MobileNumber { get; set; }
        public string CaptchaValue { get; set; }
        public string Guid { get; set; }
    }

    public class APIRegisterViewModels
    {
        public string Name { get; set; }
        public string MobileCode { get; set; }
        public string MobileNum { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Nothing in these types compares Password with ConfirmPassword. Any check has to happen
        /// where the model is used.
        /// </summary>
        public string ConfirmPassword { get; set; }
    }

    public class APIResetPasswordViewModels
    {
        public string MobileCode { get; set; }
        public string MobileNum { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
    }

    public class APIRequestAddFriends
    {
        public string UserName { get; set; }
        /// <summary>
        /// The lower-case names intro, friendsid and query_string are the JSON keys exactly as
        /// written, so they must keep their spelling.
        /// </summary>
        public string intro { get; set; }
    }

    public class APIAddFriendsResponse
    {
        public long friendsid { get; set; }
        public long MessageID { get; set; }
    }

    public class APIRequestSearchUsers
    {
        public string query_string { get; set; }
        public long School_ID { get; set; }
    }

    public class APIUpdateUserDisplayName
    {
        public long Uid { get; set; }
        public string DisplayName { get; set; }
    }

    public class APIReqGetUsersInfo
    {
        public long Id { get; set; }
        /// <summary>
        /// Tells the server which relationship to look the user up through.
        /// </summary>
        public APIRelationshipVia RouteBy { get; set; }
    }

    public class APIUpdatePushInfo
    {
        public string Provider { get; set; }
        public string DeviceToken { get; set; }
        public long Devid { get; set; }
        public Platform os { get; set; }
    }

    public class APIRemovePushInfo
    {
        public string Provider { get; set; }
        public string DeviceToken { get; set; }
        public Platform os { get; set; }
    }

    public class APIReqUserFigure
    {
        public long Id { get; set; }
        public UidType IdType { get; set; }
    }

    /// <summary>
    /// Id and IdType together name the target. The same pair also appears in the mute and show-name
    /// requests.
    /// </summary>
    public class APIReqSetUserRemarkName
    {
        public long Id { get; set; }
        public UidType IdType { get; set; }
        public string Name { get; set; }
    }

    public class APIReqSetUserShowDisplayName
    {
        public long Id { get; set; }
        public UidType IdType { get; set; }
        public byte ShowDisplayName { get; set; }
    }

    public class APIReqSetUserMute
    {
        public long Id { get; set; }
        public UidType IdType { get; set; }
        public byte Muted { get; set; }
    }
}
