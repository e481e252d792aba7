/*
 * Friend-request states; numbering starts at 1, so zero matches no member.
 */
namespace Bellanex.ChatClient.VM
{
    public enum AddFriendsRequestStatus
    {
        Ongoing = 1,
        Accept = 2,
        Expired = 3,
    }
}
