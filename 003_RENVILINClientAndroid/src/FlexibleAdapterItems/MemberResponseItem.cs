/*
 * Builds a list row for a person: avatar, display name, a status line and a timestamp. Three
 * constructors fill the fields from a school user record, a group member, or explicit values.
 * Binding loads the profile through UIHelpers and hides the status line when both its text and the
 * timestamp are empty. Items compare equal by UserId alone.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using AccessPoint.API.V1.Models;
using Bellanex.ChatClient.VM;
using Bellanex.Interfaces;
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using FendaVik.FlexibleAdapter.ViewHolders;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    /// <summary>
    /// Views come from the generated item_response binding, with Status mapped to its ReadStatus
    /// view. Only the profile icon reports clicks to this holder.
    /// </summary>
    class MemberResponseHolder : FlexibleViewHolder
    {
        public AppCompatImageView ProfileIcon { get; }
        public AppCompatTextView DisplayName { get; }
        public AppCompatTextView Status { get; }
        public AppCompatTextView Timestamp { get; }

        public MemberResponseHolder(View view, FlexibleAdapter adapter) : base(view, adapter)
        {
            var binding = new Binding.item_response(view);
            ProfileIcon = binding.ProfileIcon;
            DisplayName = binding.DisplayName;
            Status = binding.ReadStatus;
            Timestamp = binding.Timestamp;
            ProfileIcon?.SetOnClickListener(this);
        }

        public MemberResponseHolder(View view, FlexibleAdapter adapter, bool stickyHeader) : base(view, adapter,
            stickyHeader)
        {
            var binding = new Binding.item_response(view);
            ProfileIcon = binding.ProfileIcon;
            DisplayName = binding.DisplayName;
            Status = binding.ReadStatus;
            Timestamp = binding.Timestamp;
            ProfileIcon?.SetOnClickListener(this);
        }
    }

    public class MemberResponseItem : AbstractFlexibleItem
    {
        public long UserId { get; }
        public long SessionId { get; }
        public string StatusMessage { get; }
        public string Timestamp { get; }

        public MemberResponseItem(APIUserInfoInSchool teacher, string adminTag, string mobilePlaceholder)
        {
            UserId = teacher.Uid;
            // An 11-character number is grouped 3-4-4. Inserting at 7 before 3 keeps the second
            // index valid; for example, "12345678901" becomes "1234567 8901" and then "123 4567
            // 8901". Other lengths or a missing number show the placeholder.
            if (teacher.MobileNum?.Length == 11)
            {
                StatusMessage = teacher.MobileNum.Insert(7, " ").Insert(3, " ");
            }
            else
            {
                StatusMessage = mobilePlaceholder;
            }

            // The Timestamp field carries the admin tag here. The bitwise test matches even when
            // other role flags are set too. SessionId stays 0 for this constructor.
            Timestamp = (teacher.UserRoleInSchool & UserRoleInSchool.SchoolAdmin) == UserRoleInSchool.SchoolAdmin
                ? adminTag
                : string.Empty;
        }

        /// <summary>
        /// The admin tag goes into the status line, and Timestamp is left null.
        /// </summary>
        public MemberResponseItem(GroupMember member, string adminTag)
        {
            UserId = member.Uid;
            SessionId = member.Gid;
            StatusMessage = member.IsAdmin ? adminTag : null;
        }

        public MemberResponseItem(long userId, long sessionId, string status, string timestamp)
        {
            UserId = userId;
            SessionId = sessionId;
            StatusMessage = status;
            Timestamp = timestamp;
        }

        public override int LayoutRes => Resource.Layout.item_response;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position,
            IList<Java.Lang.Object> payloads)
        {
            if (!(viewHolder is MemberResponseHolder holder))
                return;
            UIHelpers.SetProfileInfo(UserId, SessionId, holder.ProfileIcon, holder.DisplayName);
            holder.Status.Text = StatusMessage;
            holder.Timestamp.Text = Timestamp;
            // Tests the views' text after assignment. Only the status view is hidden; the
            // timestamp view keeps its visibility.
            if (string.IsNullOrEmpty(holder.Status.Text) && string.IsNullOrEmpty(holder.Timestamp.Text))
            {
                holder.Status.Visibility = ViewStates.Gone;
            }
            else
            {
                holder.Status.Visibility = ViewStates.Visible;
            }
        }

        public override Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new MemberResponseHolder(view, adapter);
        }

        /// <summary>
        /// Rows for the same user compare equal even when their session or text differ.
        /// </summary>
        public override bool Equals(Java.Lang.Object o)
        {
            return o is MemberResponseItem item && item.UserId == UserId;
        }
    }
}
