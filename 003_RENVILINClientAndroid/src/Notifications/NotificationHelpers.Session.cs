using Bellanex.Client.AndroidClient.Models;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Notifications {
    public static partial class NotificationHelpers {
        /// <summary>
        /// The conversation a message belongs to, and the channel to post it in
        /// </summary>
        private static void ParseSessionInfo(MessageInfo info, out long sessionId, out UidType sessionType, out string channel) {
            if (info.ReceiverType == (byte)UidType.ChatGroup) {
                sessionId = info.ReceiverID;
                sessionType = UidType.ChatGroup;
                channel = ChannelGroup;
            } else {
                sessionId = info.SenderID;
                sessionType = (UidType)info.SenderType;
                channel = ChannelP2P;
            }
        }
    }
}
