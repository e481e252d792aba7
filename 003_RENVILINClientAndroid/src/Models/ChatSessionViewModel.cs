using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Models {
    /// <summary>
    /// Session types as Chat passes them in its "Type" extra
    /// </summary>
    public static class ChatSessionViewModel {
        public const int TypeOTO = (int)UidType.User;
        public const int TypeGroup = (int)UidType.ChatGroup;
    }
}
