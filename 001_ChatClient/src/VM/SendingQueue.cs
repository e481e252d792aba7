using SQLite;

namespace Bellanex.ChatClient.VM
{
	[Table("SendingQueue")]
	public class SendingQueue
	{
		[Indexed]
		public long ReceiverID { get; set; }
		[Indexed]
		public byte ReceiverType { get; set; }
		public string Content { get; set; }
		public byte CompositedType { get; set; }
		/// <summary>
		/// 媒体文件处理状态, 0未校验，1已校验完整，2已校验不通过
		/// </summary>
		public byte FileStatus { get; set; }

		/// <summary>
		/// 附加字段1：FileStatus=1，表达异步任务进度的已清除文件数
		/// </summary>
		public int Reserved1 { get; set; }

		/// <summary>
		/// 附加字段2
		/// </summary>
		public string Reserved2 { get; set; }
		public string ExtraInfo { get; set; }

		/// <summary>
		/// 该条消息是以用户身份发出，还是以群聊身份发出。
		/// 若是以群聊身份发出，值会大于 2,0x100000000，
		/// 则该值的低32位，即为其群聊ID。
		/// 目前发送群发消息用到这个字段
		/// </summary>
		public long Routeby { get; set; }
		/// <summary>
		/// 唯一标识客户端消息的ID，能通过它查询未送达消息
		/// </summary>
		[PrimaryKey]
		public long ClientTrackID { get; set; }
	}
}
