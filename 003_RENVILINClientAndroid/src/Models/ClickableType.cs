/*
 * Two clickable kinds, User and AtUser, with implicit values 0 and 1.
 */
namespace Bellanex.Client.AndroidClient.Models {
    public enum ClickableType {
        User,
        AtUser
    }
}
