/*
 * Payload deserialized from push extras by NotificationReceiver; Type picks the notification path,
 * and InstanceReceiveTime serves as the cached message key.
 */
namespace Bellanex.Client.AndroidClient.Models {
    public class MessageInfo {
        public long Type { get; set; }
        public long SenderID { get; set; }
        public byte SenderType { get; set; }
        public long ReceiverID { get; set; }
        public byte ReceiverType { get; set; }
        public long? TargetUserID { get; set; }
        public long InstanceReceiveTime { get; set; }
        public long BadgeNumber { get; set; }
    }
}
