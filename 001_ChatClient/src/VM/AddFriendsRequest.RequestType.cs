namespace Bellanex.ChatClient.VM
{
	public partial class AddFriendsRequest
	{
		/// <summary>
		/// Status 的取值, 与 AddFriendsRequestStatus 相同
		/// </summary>
		public enum RequestType
		{
			Requested = (int)AddFriendsRequestStatus.Ongoing,
			Accepted = (int)AddFriendsRequestStatus.Accept,
			Ignored = (int)AddFriendsRequestStatus.Expired,	// 超过30天未处理
		}
	}
}
