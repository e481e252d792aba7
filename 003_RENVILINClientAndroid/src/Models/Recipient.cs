using Bellanex.ChatClient.VM;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Models {
    /// <summary>
    /// Defines a chat group recipient
    /// </summary>
    public class Recipient {
        /// <summary>
        /// ID for the recipient
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Name of the user
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Type of the recipient (Normally User)
        /// </summary>
        public UidType Type { get; set; }
        /// <summary>
        /// Based on security vouchers to ensure correct account
        /// </summary>
        public long Voucher { get; set; }
        public global::AccessPoint.API.Models.APIRelationshipVia VoucherType { get; set; }
        /// <summary>
        /// Whether how the user should be added (admin or not)
        /// </summary>
        public bool IsAdmin { get; set; }

        public Recipient() {
        }

        /// <summary>
        /// Create a recipient from a user (friend)
        /// </summary>
        public Recipient(UserInfo user) {
            Id = user.Uid;
            Type = UidType.User;
            Name = user.DisplayName;
            IsAdmin = false;
            Voucher = 0;
            VoucherType = global::AccessPoint.API.Models.APIRelationshipVia.Contact;
        }

        /// <summary>
        /// Create a recipient from a group member (school outsiders)
        /// </summary>
        public Recipient(GroupMember user) {
            Id = user.Uid;
            Type = UidType.User;
            Name = Main.Client.GetUserDisplayName(user.Uid, user.Gid, false);
            IsAdmin = user.IsAdmin;
            VoucherType = global::AccessPoint.API.Models.APIRelationshipVia.Contact;
            Voucher = user.Gid;
        }

        public override bool Equals(object obj) {
            return obj is Recipient recipient && ((Id != 0 || recipient.Id != 0) ? Id == recipient.Id : (Name == recipient.Name && Type == recipient.Type));
        }

        public override int GetHashCode() => Id.GetHashCode();

        /// <summary>
        /// Create request for creating a group
        /// </summary>
        public static global::AccessPoint.API.Models.APICreateGroupChatItem ToCreateGroupRequest(Recipient recipient) {
            if (recipient.VoucherType == global::AccessPoint.API.Models.APIRelationshipVia.Unknown)
                return new global::AccessPoint.API.Models.APICreateGroupChatItem {
                    IsAdmin = recipient.IsAdmin,
                    Relationship = global::AccessPoint.API.Models.APIRelationshipVia.Unknown,
                    RelationshipViaStr = recipient.Name,
                };
            return new global::AccessPoint.API.Models.APICreateGroupChatItem {
                IsAdmin = recipient.IsAdmin,
                Uid = recipient.Id,
                UidType = (byte)recipient.Type,
                Relationship = recipient.VoucherType,
                RelationshipViaStr = string.Empty,
                RelationshipVia = recipient.Voucher
            };
        }

        /// <summary>
        /// Create request for adding a user to a chat group
        /// </summary>
        public static global::AccessPoint.API.V1.Models.APIAddUserToChatGroup ToAddMemberRequest(Recipient recipient) {
            if (recipient.VoucherType == global::AccessPoint.API.Models.APIRelationshipVia.Unknown)
                return new global::AccessPoint.API.V1.Models.APIAddUserToChatGroup {
                    Relationship = global::AccessPoint.API.Models.APIRelationshipVia.Unknown,
                    RelationshipViaStr = recipient.Name,
                    JoinType = (byte)(recipient.IsAdmin ? 1 : 0)
                };
            return new global::AccessPoint.API.V1.Models.APIAddUserToChatGroup {
                UserID = recipient.Id,
                JoinType = (byte)(recipient.IsAdmin ? 1 : 0),
                Relationship = recipient.VoucherType,
                RelationshipViaStr = string.Empty,
                RelationshipVia = recipient.Voucher
            };
        }
    }
}
