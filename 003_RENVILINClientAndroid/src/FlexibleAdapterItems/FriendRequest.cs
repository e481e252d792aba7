/*
 * Row for an incoming friend request, built from an AddFriendsRequest and shown in the friend
 * request layout through FriendRequestHolder. The constructor copies the request and converts its
 * file-time stamp. BindViewHolder fills the sender's profile, the introduction text and an accept
 * button whose state follows the request status. Equals and GetHashCode both use the request's
 * receive time as its identity.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.Items;
    using Bellanex.ChatClient.VM;
    using Bellanex.Client.AndroidClient.Utilities;
    using System;
    using System.Collections.Generic;

    public sealed class FriendRequest : AbstractFlexibleItem
    {
        public long Id { get; }

        public long SenderId { get; }

        public string Message { get; }

        public AddFriendsRequestStatus Status { get; }

        public DateTime Timestamp { get; }

        public FriendRequest(AddFriendsRequest request)
        {
            // Id comes from InstanceReceiveTime, so two requests with the same value count as the
            // same row.
            Id = request.InstanceReceiveTime;
            SenderId = request.Uid;
            Message = request.Introduce;
            Status = (AddFriendsRequestStatus)request.Status;
            // RequestTime is read as a Windows file time, in 100 ns ticks since 1601 UTC.
            Timestamp = DateTime.FromFileTimeUtc(request.RequestTime);
            // Requests can be neither swiped nor selected.
            Swipeable = false;
            Selectable = false;
        }

        public override int LayoutRes => Resource.Layout.item_friend_request;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            if (viewHolder is FriendRequestHolder holder)
            {
                // The sender's icon and title are always looked up as a user uid.
                UIHelpers.SetProfileInfo(SenderId, Interfaces.UidType.User, holder.R.ProfileIcon, holder.R.RequestTitle);
                holder.R.RequestMessage.Text = Message;

                var context = holder.R.AcceptButton.Context;

                // Accept and Expired disable the button and give it a finished-state label. Only
                // Ongoing enables it with the accept label. Any other status has no case here, so
                // the button keeps whatever the last bind of this recycled view set.
                switch (Status)
                {
                    case AddFriendsRequestStatus.Accept:
                        holder.R.AcceptButton.Enabled = false;
                        holder.R.AcceptButton.Text = context.GetString(Resource.String.cm_addf_replied);
                        break;

                    case AddFriendsRequestStatus.Expired:
                        holder.R.AcceptButton.Enabled = false;
                        holder.R.AcceptButton.Text = context.GetString(Resource.String.cm_addf_rejected);
                        break;

                    case AddFriendsRequestStatus.Ongoing:
                        holder.R.AcceptButton.Enabled = true;
                        holder.R.AcceptButton.Text = context.GetString(Resource.String.cm_addf_accept);
                        break;
                }
            }
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new FriendRequestHolder(view, adapter);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            return obj is FriendRequest e && Id == e.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
