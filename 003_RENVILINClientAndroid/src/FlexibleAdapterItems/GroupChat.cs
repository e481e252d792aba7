/*
 * Row for a group chat, built from either an API group info or a local ChatGroupInfo and shown in
 * the generic item layout with a group icon, the name and an optional checkbox. Equals needs both
 * Id and Owner to match, while GetHashCode uses only Id.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using global::AccessPoint.API.Models;
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.Items;
    using Bellanex.ChatClient.VM;
    using Bellanex.Client.AndroidClient.Utilities;
    using Bellanex.Interfaces;
    using System;
    using System.Collections.Generic;

    public sealed class GroupChat : AbstractFlexibleItem
    {
        public long Id { get; }

        public long Owner { get; }

        /// <summary>
        /// The school and class ids are nullable and copied as given from either source.
        /// </summary>
        public long? SchoolId { get; }

        public long? ClassId { get; }

        public string Name { get; }

        public ChatGroupType Type { get; }

        public GroupChat(APIGroupChatInfo group, bool selectable)
        {
            Id = group.GID;
            Owner = group.Owner_User_ID;
            SchoolId = group.School_ID;
            ClassId = group.School_Class_ID;
            Name = group.Name;
            Type = group.ChatGroupType;
            Selectable = selectable;
        }

        /// <summary>
        /// This source has no owner field, so Owner stays 0. Such an item equals an API-built one
        /// only when that one's owner is also 0.
        /// </summary>
        public GroupChat(ChatGroupInfo group, bool selectable)
        {
            Id = group.GID;
            SchoolId = group.School_ID;
            ClassId = group.School_Class_ID;
            Name = group.Name;
            Type = group.ChatGroupType;
            Selectable = selectable;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            if (viewHolder is GenericItemHolder holder)
            {
                // The icon is looked up with the group id as a chat group uid.
                UIHelpers.SetProfileInfo(Id, UidType.ChatGroup, holder.Icon);
                holder.Name.Text = Name;
                holder.Checkbox.Visibility = Selectable ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            return obj is GroupChat e && Id == e.Id && Owner == e.Owner;
        }

        /// <summary>
        /// Hashing on Id alone keeps equal items, which share Id and Owner, on equal hashes.
        /// </summary>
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
