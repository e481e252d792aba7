/*
 * Group membership row; the unique index over Gid and Uid lists a user once per group, with a
 * per-group nickname, admin flag and role.
 */
using SQLite;

namespace Bellanex.ChatClient.VM
{
	using Bellanex.Interfaces;
	
	[Table("GroupMembers")]
	public class GroupMember
	{
		[Indexed(Name = "GroupMember_Index", Order = 1, Unique = true)]
		public long Gid { get; set; }
		[Indexed(Name = "GroupMember_Index", Order = 2, Unique = true)]
		public long Uid { get; set; }
		public string Nickname { get; set; }
		public bool IsAdmin { get; set; }
		public byte Role { get; set; }
	}
}
