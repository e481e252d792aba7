namespace Bellanex.Chat.Interface
{
    /// <summary>
    /// Where a user was met, as UserInfo's "VoucherType" extra carries it: the session kinds of HomeItemType.
    /// </summary>
    public enum SessionType
    {
        ChatStranger = 0,
        GroupRoom = 1,
        Worksite = 2,
        Market = 3,
    }
}
