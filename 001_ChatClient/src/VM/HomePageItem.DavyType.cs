/*
 * Adds a virtual session type mapped onto the announcements folder item type.
 */
namespace Bellanex.ChatClient.VM
{
	public partial class HomePageItem
	{
		public enum DavyType
		{
			VIRTUAL_SESSION_ANNOUNCEMENT = (int)HomeItemType.FolderAnnouncements,	// "知会"目录
		}
	}
}
