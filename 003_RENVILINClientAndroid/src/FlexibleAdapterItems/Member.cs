/*
 * Row for a group member, built from a local GroupMember or from an API user info plus a group id,
 * and shown in the generic item layout. BindViewHolder fills the icon and name from the profile,
 * appends the admin text for admins and takes the checkbox state from the adapter's selection.
 * Equals compares id, group, name and admin flag, while GetHashCode uses only Id.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using global::AccessPoint.API.Models;
    using Client.AndroidClient.Utilities;
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.Items;
    using Bellanex.ChatClient.VM;
    using Bellanex.Interfaces;
    using System;
    using System.Collections.Generic;

    public sealed class Member : AbstractFlexibleItem
    {
        public long Id { get; }

        public long GroupId { get; }

        public string Name { get; }

        public bool IsAdmin { get; }

        /// <summary>
        /// Text the caller supplies, appended to an admin's name.
        /// </summary>
        private readonly string _adminIndicator;

        public Member(GroupMember user, string adminText)
        {
            Id = user.Uid;
            GroupId = user.Gid;
            Name = user.Nickname;
            IsAdmin = user.IsAdmin;
            _adminIndicator = adminText;
            Selectable = false;
        }

        public Member(APIUserInfo user, long groupId, string adminText)
        {
            Id = user.Uid;
            GroupId = groupId;
            Name = user.NickNameInGroupChat;
            // The API marks admins with 1; any other value means not admin.
            IsAdmin = user.IsAdmin == 1;
            _adminIndicator = adminText;
            Selectable = false;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            if (viewHolder is GenericItemHolder holder)
            {
                UIHelpers.SetProfileInfo(Id, UidType.User, holder.Icon, holder.Name);
                // This has to run after SetProfileInfo, which is given the name view. The
                // indicator is appended to whatever text that call leaves there.
                holder.Name.Text += (IsAdmin ? _adminIndicator : string.Empty);
                holder.Checkbox.Visibility = Selectable ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                // The checked state comes from the adapter's selection at this position, not from
                // the item. Both constructors set Selectable to false, so the checkbox stays Gone
                // unless that flag is changed.
                holder.Checkbox.Checked = adapter.IsSelected(position);
            }
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            if (obj is Member e)
            {
                return Id == e.Id && GroupId == e.GroupId && Name == e.Name && IsAdmin == e.IsAdmin;
            }
            else return false;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
