/*
 * Defines the numeric codes that the chat protocol and the local store use to tag session and
 * receiver kinds, message content shapes, local send states, platforms, group changes, school
 * roles and system notifications. SystemNotificationSubTypes holds one nested enum per
 * notification Type. A SubType number is read by first choosing the enum that matches Type, so the
 * same number means different things under different Types.
 */
using System;

namespace Bellanex.Interfaces
{
    /// <summary>
    /// 会话/消息收发方的类型, 以byte保存; 数值与 VM.HomeItemType 一致 (用户0, 群聊1, 学校2, 班级3)
    /// </summary>
    public enum UidType : byte
    {
        NormalUser = 0,
        /// <summary>
        /// User is a second name for the value 0, so a switch cannot list both NormalUser and User
        /// as separate cases; it would be a duplicate case label.
        /// </summary>
        User = NormalUser,
        ChatGroup = 1,
        School = 2,
        Class = 3,
        Supervisory = 4,
        Partner = 5,
        Announcement = 6,
        History = 7,
        FileTransfer = 8,
        /// <summary>
        /// 255 is the largest byte value and lies outside the range used by the real session types.
        /// </summary>
        Invalid = 255,
    }

    /// <summary>
    /// 消息内容的组合类型 (CompositedContent)
    /// </summary>
    public enum CompositedMessageType : byte
    {
        PlainText = 0,
        MessageImage = 1,
        Announcement = 2,       // 知会, 内容为 MessageZhihui
        MessagePlainTextWithAt = 3,
        MessageMediaBundle = 4,
        MessageFileBundle = 5,
        MessageVoice = 6,
    }

    /// <summary>
    /// 本地消息状态; 0 为已发送/已收到的普通状态
    /// </summary>
    public enum MessageStatus
    {
        /// <summary>
        /// No member has the value 0, so default(MessageStatus) is the unnamed normal state from
        /// the summary.
        /// </summary>
        Sending = 1,
        /// <summary>
        /// Any reference to Delivered compiles with an obsolete warning, but the value 2 still maps
        /// to this name when it is read back.
        /// </summary>
        [Obsolete]
        Delivered = 2,          // 已收到, 未读
        ArrivedAndRead = 3,
        Rejected = 4,           // 被服务器退回
        Failed = 5,             // 发送失败
    }

    public enum Platform
    {
        Android = 1,
        iOS_Client = 2,
        MacOSX_Client = 3,
    }

    public enum ChatGroupType
    {
        Normal = 0,
    }

    public enum ChatGroupMemberChangeType
    {
        AddUser = 1,
        MemberQuit = 2,
        KickUser = 3,
    }

    /// <summary>
    /// Members are bit values meant to be OR-combined. SchoolAdmin is bit 3 (value 8), so test it
    /// with HasFlag or a bitwise AND, not equality.
    /// </summary>
    [Flags]
    public enum UserRoleInSchool
    {
        SchoolAdmin = 8,
    }

    /// <summary>
    /// 系统消息 (Type 2) 内容 SystemNotificationMessage.Type
    /// </summary>
    public enum SystemNotificationType
    {
        AddFriend = 1,
        UpdateStatus = 2,
        MessageStatusUpdate = 3,
        MyMessageBackUpdate = 4,    // SubType 为发送时的 ClientTrackID
        Prompt = 5,
        Reject = 6,
        DeleteMessage = 7,
    }

    /// <summary>
    /// SystemNotificationMessage.SubType 按 Type 的取值
    /// </summary>
    public static class SystemNotificationSubTypes
    {
        /// <summary>
        /// Example: Type 1 (AddFriend) with SubType 2 reads as Accepted. The same SubType 2 under
        /// Type 2 (UpdateStatus) reads as SchoolInfoChanged.
        /// </summary>
        public enum AddFriends
        {
            NewReqest = 1,
            Accepted = 2,
        }

        public enum UpdateStatus
        {
            SomeoneJoinedMyFriendsList = 1,
            SchoolInfoChanged = 2,
            UserFigureChanged = 3,
            ChatGroupInfoSnapshotVersionUpdated = 4,
            ChatGroupMemberListInfoUpdated = 5,
            GroupAvatarChanged = 6,
            ImKickedFromGroup = 7,
            SchoolDeleted = 8,
            MyProfileChanged = 9,
        }

        public enum MessageStatus
        {
            Read = 1,
        }

        public enum ReceiverReject
        {
            GroupInMuteMode = 1,
            UserNotInGroup = 2,
            IAmNotReceiverFriend = 3,
        }

        public enum DeleteMessage
        {
            DeleteByClient = 1,
            DeleteByAdmin = 2,
            DeleteBecauseCompositedEntryDeleted = 3,
        }
    }
}
