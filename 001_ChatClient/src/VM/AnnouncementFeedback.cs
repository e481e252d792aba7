/*
 * One user's response to one announcement; the unique index over AnnouncementId and UserId allows
 * a single row per pair.
 */
using SQLite;

namespace Bellanex.ChatClient.VM
{
	[Table("AnnouncementFeedback")]
	public class AnnouncementUserResponse
	{
		[Indexed(Name = "AnnouncementFeedback_Index", Order = 1, Unique = true)]
		public long AnnouncementId { get; set; }
		[Indexed(Name = "AnnouncementFeedback_Index", Order = 2, Unique = true)]
		public long UserId { get; set; }
		public ResponseType ResponseType { get; set; }
		public long LastUpdated { get; set; } = -1;
	}

}
