using System;
using AccessPoint.API.V1.Models;
using VoucherType = AccessPoint.API.Models.APIRelationshipVia;

namespace Bellanex.Client.AndroidClient.Models {
    /// <summary>
    /// Defines an invitation
    /// </summary>
    public class Invitation : IEquatable<Invitation> {
        /// <summary>
        /// Name to use for the invitation
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// ID for the user to invite
        /// </summary>
        public long UserId { get; }
        /// <summary>
        /// Group ID for Class Leader invitations
        /// </summary>
        public long Voucher { get; }
        /// <summary>
        /// Invitation type
        /// </summary>
        public VoucherType VoucherType { get; }
        /// <summary>
        /// Mobile number for the invitee
        /// </summary>
        public string MobileNumber { get; }

        /// <summary>
        /// Create invitation with mobile number
        /// </summary>
        public Invitation(string mobileNumber, string name = null) {
            Name = name ?? string.Empty;
            UserId = 0;
            Voucher = 0;
            VoucherType = VoucherType.Mobile;
            MobileNumber = mobileNumber;
        }
        /// <summary>
        /// Create invitation with user id
        /// </summary>
        public Invitation(long userId) {
            Name = string.Empty;
            UserId = userId;
            Voucher = 0;
            VoucherType = VoucherType.Contact;
            MobileNumber = string.Empty;
        }
        /// <summary>
        /// Create invitation with voucher type
        /// </summary>
        /// <param name="userId">User ID for the user to invite</param>
        /// <param name="voucherType">Invitation type</param>
        /// <param name="voucher">ID necessary to validate the account (class or group id)</param>
        public Invitation(long userId, VoucherType voucherType, long voucher) {
            Name = string.Empty;
            UserId = userId;
            Voucher = voucher;
            VoucherType = voucherType;
            MobileNumber = string.Empty;
        }

        #region Equality

        public bool Equals(Invitation other) {
            if (other == null) {
                return false;
            }
            if (VoucherType == VoucherType.Mobile) return MobileNumber == other.MobileNumber;
            return UserId == other.UserId;
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            return obj is Invitation invitation && Equals(invitation);
        }

        public override int GetHashCode() {
            unchecked {
                var hashCode = 397 ^ UserId.GetHashCode();
                hashCode = (hashCode * 397) ^ Voucher.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)VoucherType;
                hashCode = (hashCode * 397) ^ (MobileNumber?.GetHashCode(StringComparison.Ordinal) ?? 0);
                return hashCode;
            }
        }

        public static bool operator ==(Invitation left, Invitation right) {
            return Equals(left, right);
        }

        public static bool operator !=(Invitation left, Invitation right) {
            return !Equals(left, right);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create friend invitation from recipient
        /// </summary>
        /// <param name="recipient"></param>
        /// <returns></returns>
        public static Invitation FromRecipient(Recipient recipient) {
            switch (recipient.VoucherType) {
                case global::AccessPoint.API.Models.APIRelationshipVia.Unknown:
                    return new Invitation(recipient.Name);
                case global::AccessPoint.API.Models.APIRelationshipVia.Contact:
                    return new Invitation(recipient.Id);
                default:
                    return new Invitation(recipient.Id, recipient.VoucherType, recipient.Voucher);
            }
        }

        /// <summary>
        /// Create Add Instructor Request
        /// </summary>
        /// <param name="invitation"></param>
        /// <param name="schoolId"></param>
        /// <returns></returns>
        public static APIAddTeacherToSchool ToAddInstructorRequest(Invitation invitation, long schoolId) {
            return new APIAddTeacherToSchool {
                SchoolID = schoolId,
                UserID = invitation.UserId,
                Relationship = invitation.VoucherType,
                RelationshipVia = invitation.Voucher,
                RelationshipViaStr = invitation.MobileNumber,
                RemarkName = invitation.Name
            };
        }

        #endregion
    }
}
