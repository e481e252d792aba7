/*
 * Plain property bags used as protocol payloads or as JSON bodies. They carry object IDs, device
 * descriptions, push registration and the payloads of system notification, announcement and
 * @-mention messages. HomePage deserializes SystemNotificationMessage, MessageZhihui and
 * MessagePlainTextWithAt with Newtonsoft.Json to build preview text.
 */
using System.Collections.Generic;

namespace Bellanex.Interfaces
{
    /// <summary>
    /// 一个用户或群聊等对象的ID
    /// </summary>
    public class ObjectID
    {
        public long Uid { get; set; }
        /// <summary>
        /// Stored as a raw byte rather than the UidType enum, so it must be cast before it is
        /// compared with enum members.
        /// </summary>
        public byte UidType { get; set; }
    }

    public class ClientDeviceInfo
    {
        public string DeviceID { get; set; }
        public string Idiom { get; set; }
        public string Model { get; set; }
        public string Platform { get; set; }
        public string Version { get; set; }
        public string VersionNumber { get; set; }
    }

    /// <summary>
    /// 推送服务的设备信息, 保存在 UD/dt.txt
    /// </summary>
    public class DevicePushInfo
    {
        public Platform Platform { get; set; }
        public string Provider { get; set; }
        public string DeviceToken { get; set; }
    }

    /// <summary>
    /// 系统消息 (Type 2) 的JSON内容
    /// </summary>
    public class SystemNotificationMessage
    {
        /// <summary>
        /// Holds a SystemNotificationType value as an int. SubType is interpreted through the
        /// nested enum of SystemNotificationSubTypes that matches it.
        /// </summary>
        public int Type { get; set; }
        public long SubType { get; set; }
        public string Prompt { get; set; }
    }

    /// <summary>
    /// 知会消息 (CompositedMessageType.Announcement) 的JSON内容
    /// </summary>
    public class MessageZhihui
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public int Type { get; set; }
        public long GroupChatID { get; set; }
        public long ZhihuiId { get; set; }
    }

    /// <summary>
    /// 带@的文本消息: 正文不含@名字, Uids 记录插入位置
    /// </summary>
    public class MessagePlainTextWithAt
    {
        public string PlainText { get; set; }
        public List<MentionAtLocation> Uids { get; set; }
    }

    public class MentionAtLocation
    {
        public int Position { get; set; }
        public string DispName { get; set; }
        public UidType UidType { get; set; }
        public long Uid { get; set; }
    }
}
