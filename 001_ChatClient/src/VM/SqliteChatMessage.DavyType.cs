namespace Bellanex.ChatClient.VM
{
	public partial class SQLiteChatMessage
	{
		/// <summary>
		/// 消息类型 (Type), 与协议的 ClientMessageType 一致
		/// </summary>
		public enum DavyType
		{
			PLAIN_MESSAGE = 0,
			SYSTEM_NOTIFICATION = 2,
			MESSAGE_REMOVED = SYSTEM_NOTIFICATION,	// 撤回/删除后内容换成系统提示, 按系统消息显示
		}
	}
}
