/*
 * Home page row identified by the unique pair Type and TypedID. UpdateTime and ContentPriority
 * each have their own index, and ParentType with ParentID (both -1 by default) form a second,
 * non-unique index that many rows may share.
 */
using SQLite;

namespace Bellanex.ChatClient.VM
{
	[Table("HomePage")]
	public partial class HomePageItem
	{
		public string Title { get; set; }
		public string Content { get; set; }
		public int Score { get; set; }
		public bool IsScoreHighlight { get; set; }
		public string HighlightInContent { get; set; }

		[Indexed(Name = "HomePage_Index", Order = 1, Unique = true)]
		public int Type { get; set; }
		[Indexed(Name = "HomePage_Index", Order = 2, Unique = true)]
		public long TypedID { get; set; }

		[Indexed]
		public long UpdateTime { get; set; }
		[Indexed]
		public short ContentPriority { get; set; }


		[Indexed(Name = "HomePage_Parent", Order = 1)]
		public int ParentType { get; set; } = -1;
		[Indexed(Name = "HomePage_Parent", Order = 2)]
		public long ParentID { get; set; } = -1;
	}
}
