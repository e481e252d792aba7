/*
 * Stored chat message row, keyed by the server receive time and indexed on session id, session
 * type, status, client track id and send time. PreviousMessage links a row to the receive time of
 * the message before it in the same session. FromClientMessage converts a protocol message into a
 * row and decodes its content bytes.
 */
using System.Text;
using SQLite;

namespace Bellanex.ChatClient.VM
{
	using System;
	using Bellanex.ChatClient;

	public partial class SQLiteChatMessage
	{
		public byte Type { get; set; }

		public byte CompositedContent { get; set; }
		public string Content { get; set; }

		public long SenderID { get; set; }
		public byte SenderType { get; set; }

		public long ReceiverID { get; set; }
		public byte ReceiverType { get; set; }

		/// <summary>
		/// 会话ID
		/// </summary>
		[Indexed]
		public long SessionID { get; set; }
		/// <summary>
		/// 会话类型
		/// </summary>
		[Indexed]
		public byte SessionType { get; set; }

		/// <summary>
		/// 消息状态
		/// </summary>
		[Indexed]
		public int Status { get; set; } = 0;

		/// <summary>
		/// 客户端生成ID
		/// </summary>
		[Indexed]
		public long ClientTrackID { get; set; }
		/// <summary>
		/// 发送时间
		/// </summary>
		[Indexed]
		public long TimeStamp { get; set; }
		/// <summary>
		/// 服务器接收时间，主键
		/// </summary>
		[PrimaryKey]
		public long InstanceReceiveTime { get; set; }
		/// <summary>
		/// 在同一会话中，上一条消息的服务器接收时间
		/// </summary>
		public long PreviousMessage { get; set; } = 0;

		public static SQLiteChatMessage FromClientMessage(Chat.Common.Protocol.MessageForClient response)
		{
			// SessionID, SessionType, Status, ClientTrackID and PreviousMessage are not set here
			// and keep their defaults.
			var ret= new SQLiteChatMessage()
			{
				InstanceReceiveTime = response.InstanceReceiveTime,
				CompositedContent = response.CompositedContent,
				ReceiverID = response.ReceiverID,
				ReceiverType = response.ReceiverType,
				SenderID = response.SenderID,
				SenderType = response.SenderType,
				TimeStamp = response.TimeStamp,
				Type = response.Type,
			};
			try
			{
				// Default UTF-8 decoding swaps invalid bytes for replacement characters instead of
				// throwing, so the catch mostly covers a null byte array; it swaps in a fixed
				// notice rather than failing the conversion.
				ret.Content = Encoding.UTF8.GetString(response.Content);
			}
			catch
			{
				ret.Content = "〔系统提示〕" + Environment.NewLine + "当前版本不支持此消息格式，请升级客户端后查看！";
			}

			return ret;
		}
	}
}
