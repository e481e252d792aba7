/*
 * Represents one person or chat session that can be picked in a list, for example as a member of a
 * new group. Constructors build it from a bare mobile number, a user, a session id or a stored
 * model. BindViewHolder fills the generic row, and ToModel and ToCreateGroupRequest convert it
 * back out. Filter lets the adapter match it by name or by the name's pinyin.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AccessPoint.API.Models;
using Bellanex.ChatClient.VM;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Interfaces;
using Java.Lang;
using TinyPinyin;
using Object = Java.Lang.Object;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class Recipient : AbstractFlexibleItem, IFilterable
    {
        public string Name { get; }
        public long Id { get; }
        public UidType Type { get; }
        public long Voucher { get; }
        public APIRelationshipVia VoucherType { get; }
        public string Mobile { get; }
        public bool IsAdmin { get; }
        public bool IsSelected { get; set; }

        /// <summary>
        /// Every constructor except the model one chains here, so those items start out selectable.
        /// </summary>
        public Recipient()
        {
            Selectable = true;
        }

        /// <summary>
        /// This form is for a contact known only by number: its Id is 0 and its VoucherType is
        /// Mobile. A name of "Ann" with mobile "123" gives the Name "Ann (123)", and a null name
        /// gives just "123".
        /// </summary>
        public Recipient(string mobile, string name = null, bool admin = false) : this()
        {
            Id = 0;
            Type = UidType.User;
            Mobile = mobile;
            Voucher = 0;
            VoucherType = APIRelationshipVia.Mobile;
            IsAdmin = admin;
            Name = name != null ? name + " (" + mobile + ")" : mobile;
        }

        /// <summary>
        /// Mobile is set to an empty string here, so later code can test it with IsNullOrEmpty
        /// without a null check.
        /// </summary>
        public Recipient(UserInfo user, bool admin, long voucher = 0,
            APIRelationshipVia voucherType = APIRelationshipVia.None) : this()
        {
            Id = user.Uid;
            Name = user.Name;
            Type = UidType.User;
            Voucher = voucher;
            VoucherType = voucherType;
            IsAdmin = admin;
            Mobile = string.Empty;
        }

        public Recipient(long sessionId, UidType sessionType, string name, bool admin, long voucher = 0,
            APIRelationshipVia voucherType = APIRelationshipVia.None) : this()
        {
            Id = sessionId;
            Name = name;
            Type = sessionType;
            Voucher = voucher;
            VoucherType = voucherType;
            IsAdmin = admin;
            Mobile = string.Empty;
        }

        /// <summary>
        /// This constructor does not chain to this(), so Selectable comes only from the parameter,
        /// and Mobile is never assigned and stays null.
        /// </summary>
        public Recipient(Models.Recipient recipient, bool selectable = true)
        {
            Id = recipient.Id;
            Name = recipient.Name;
            Type = recipient.Type;
            Voucher = recipient.Voucher;
            VoucherType = recipient.VoucherType;
            IsAdmin = recipient.IsAdmin;
            Selectable = selectable;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        /// <summary>
        /// The checkbox shows only for selectable items and mirrors IsSelected. Any other holder
        /// type is ignored silently.
        /// </summary>
        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            if (viewHolder is GenericItemHolder holder)
            {
                UIHelpers.SetProfileInfo(Id, Type, holder.Icon);
                holder.Name.Text = Name;
                holder.Checkbox.Visibility = Selectable ? ViewStates.Visible : ViewStates.Gone;
                holder.Checkbox.Checked = IsSelected;
            }
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        /// <summary>
        /// Equality also compares Name and Type, so two number-only recipients, both with Id 0,
        /// still differ by Name. Equal items always share an Id, which keeps the Id-only hash code
        /// consistent.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj is Recipient other && Id == other.Id && Name == other.Name && Type == other.Type;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Mobile is not carried into the model.
        /// </summary>
        public static Models.Recipient ToModel(Recipient recipient)
        {
            return new Models.Recipient
            {
                Id = recipient.Id,
                Name = recipient.Name,
                Type = recipient.Type,
                Voucher = recipient.Voucher,
                VoucherType = recipient.VoucherType,
                IsAdmin = recipient.IsAdmin
            };
        }

        /// <summary>
        /// Mobile recipients are sent by their number in RelationshipViaStr, falling back to Name
        /// when Mobile is null or empty. All others are sent by Uid and type, with the voucher id
        /// in RelationshipVia.
        /// </summary>
        public static APICreateGroupChatItem ToCreateGroupRequest(Recipient recipient)
        {
            if (recipient.VoucherType == APIRelationshipVia.Mobile)
            {
                return new APICreateGroupChatItem
                {
                    IsAdmin = recipient.IsAdmin,
                    Relationship = APIRelationshipVia.Mobile,
                    RelationshipViaStr = string.IsNullOrEmpty(recipient.Mobile) ? recipient.Name : recipient.Mobile
                };
            }
            return new APICreateGroupChatItem
            {
                IsAdmin = recipient.IsAdmin,
                Uid = recipient.Id,
                UidType = (byte)recipient.Type,
                Relationship = recipient.VoucherType,
                RelationshipViaStr = string.Empty,
                RelationshipVia = recipient.Voucher,
            };
        }

        /// <summary>
        /// A constraint that is not a Java string matches nothing. Otherwise the text matches
        /// case-insensitively against the name, or against its pinyin joined with no separator, so
        /// a romanized query can find a Chinese name.
        /// </summary>
        public bool Filter(Object constraint)
        {
            if (!(constraint is Java.Lang.String javaString)) return false;
            var str = javaString.ToString();
            return Name.Contains(str, StringComparison.OrdinalIgnoreCase) ||
                   PinyinConverter.ToStandardPinyin(Name, "").Contains(str, StringComparison.OrdinalIgnoreCase);
        }
    }
}
