/*
 * Saved draft text per conversation; the unique index over SessionId and SessionType allows one
 * draft per session and type pair.
 */
using SQLite;

namespace Bellanex.ChatClient.VM
{
	[Table("Drafts")]

	public class Draft
	{
		[Indexed(Name = "Draft_Index", Order = 1, Unique = true)]
		public long SessionId { get; set; }
		[Indexed(Name = "Draft_Index", Order = 2, Unique = true)]
		public byte SessionType { get; set; }
		public string Message { get; set; }
		public byte CompositedType { get; set; }
	}
}
