/*
 * Friend request row keyed by Uid, so inserting or replacing a second request with the same Uid
 * overwrites the first; RequestTime is indexed.
 */
using SQLite;

namespace Bellanex.ChatClient.VM
{
	[Table("AddFriendsRequests")]
	public partial class AddFriendsRequest
	{
		[PrimaryKey]
		public long	Uid{ get; set; }

		public string Introduce { get; set; }

		public long InstanceReceiveTime { get; set; }

		public long PreviousInstanceTime { get; set; }

		[Indexed]
		public long RequestTime{ get; set; }

		/// <summary>
		/// AccessTokenStatus
		/// </summary>
		public int Status { get; set; }

	}
}
