using System;
using Bellanex.Interfaces;
using SQLite;

namespace Bellanex.Client.AndroidClient.Notifications {

    /// <summary>
    ///     Record describing notification message
    /// </summary>
    [Table("Notifications")]
    public class MessageNotification {
        /// <summary>
        ///     Notification ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        ///     ID for the message record
        /// </summary>
        [PrimaryKey]
        public long MessageId { get; set; }

        /// <summary>
        ///     ID for the session this message belongs to
        /// </summary>
        public long SessionId { get; set; }

        /// <summary>
        ///     Type of the message session
        /// </summary>
        public UidType SessionType { get; set; }
    }
}
