using Bellanex.ChatClient.VM;

namespace Bellanex.extension
{
    /// <summary>
    /// Kinds of home page sessions, with the values of <see cref="HomeItemType"/>.
    /// </summary>
    public enum ChatSessionType
    {
        OTO = (int)HomeItemType.User,
        Annoucements = (int)HomeItemType.FolderAnnouncements,
    }
}
