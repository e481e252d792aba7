using System.Collections.Generic;

namespace Bellanex.Chat.Common.Protocol
{
    /// <summary>
    /// 聊天连接上的帧类型。每一帧: 4字节长度(大端, 含类型字节) + 1字节类型 + MessagePack内容
    /// </summary>
    public enum FrameKind : byte
    {
        Login = 1,
        LoginResponse = 2,
        SendMessage = 3,
        SyncResponse = 4,
        SyncStatus = 5,
        Error = 6,
        Logout = 7,
    }

    public enum ClientMessageType : byte
    {
        PlainMessage = 0,
        SystemMessage = 2,
    }

    /// <summary>
    /// 客户端 -> 服务器: 登录
    /// </summary>
    public class LoginMessage
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public byte[] Flags { get; set; }
        /// <summary>
        /// 客户端收到的最后一条消息的服务器接收时间, 服务器推送此后的所有消息
        /// </summary>
        public long LastTimestamp { get; set; }
        public string Device { get; set; }
    }

    /// <summary>
    /// 服务器 -> 客户端: 登录结果. ErrCode 0 成功, 6 用户名或密码错误
    /// </summary>
    public class LoginResponseMessage
    {
        public int ErrCode { get; set; }
        public string ErrorMessage { get; set; }
        public long Uid { get; set; }
        public byte[] SessionKey { get; set; }
        public long DeviceID { get; set; }
    }

    /// <summary>
    /// 客户端 -> 服务器: 发送消息
    /// </summary>
    public class SendMessage
    {
        public long ClientTrackID { get; set; }
        public byte Type { get; set; }
        public byte CompositedContent { get; set; }
        public byte[] Content { get; set; }
        public long ReceiverID { get; set; }
        public byte ReceiverType { get; set; }
        public long RouteBy { get; set; }
    }

    /// <summary>
    /// 服务器保存的一条消息
    /// </summary>
    public class MessageForClient
    {
        public byte Type { get; set; }
        public byte CompositedContent { get; set; }
        public byte[] Content { get; set; }
        public long SenderID { get; set; }
        public byte SenderType { get; set; }
        public long ReceiverID { get; set; }
        public byte ReceiverType { get; set; }
        /// <summary>
        /// 客户端发送时间 (FILETIME UTC)
        /// </summary>
        public long TimeStamp { get; set; }
        /// <summary>
        /// 服务器接收时间 (FILETIME UTC), 消息的唯一ID
        /// </summary>
        public long InstanceReceiveTime { get; set; }
    }

    /// <summary>
    /// 客户端 -> 服务器: 请求 [LowerBound, UpperBound] 之间的消息
    /// </summary>
    public class SyncStatusMessage
    {
        public long LowerBound { get; set; }
        public long UpperBound { get; set; }
    }

    /// <summary>
    /// 服务器 -> 客户端: [LowerBound, UpperBound] 之间的消息, 升序
    /// </summary>
    public class SyncResponseMessage
    {
        public long LowerBound { get; set; }
        public long UpperBound { get; set; }
        public List<MessageForClient> Messages { get; set; } = new List<MessageForClient>();
    }

    /// <summary>
    /// 服务器 -> 客户端: 错误. ErrCode 7 = 服务器要求断开
    /// </summary>
    public class ErrorProtocolMessage
    {
        public int ErrCode { get; set; }
        public string ErrorMessageInSimpleChinese { get; set; }
    }
}
