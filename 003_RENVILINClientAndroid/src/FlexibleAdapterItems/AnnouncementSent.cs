/*
 * Shows an announcement the local user sent, letting the base class bind the row first and then
 * setting the sending indicator and the resend button to match the message status. It creates an
 * AnnouncementMessageHolder for each row and changes only these two views on it.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using FendaVik.FlexibleAdapter;
    using Java.Lang;
    using System;
    using System.Collections.Generic;

    public sealed class AnnouncementSent : AnnouncementMessage
    {
        public AnnouncementSent(ChatClient.VM.SQLiteChatMessage message)
            : base(message, false)
        {
            // Sent announcements can't be dragged or swiped in the list.
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.announcement_sent;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position,
            IList<Java.Lang.Object> payloads)
        {
            // The base bind runs first, so the visibility set below is what the row ends up with.
            // A holder of any other type gets only the base binding.
            base.BindViewHolder(adapter, viewHolder, position, payloads);
            if (!(viewHolder is AnnouncementMessageHolder holder)) return;

            // Sending shows the status view and hides resend. Failed makes the status Invisible,
            // so it keeps its space, and shows resend. Any other status hides both, with the
            // button set to Gone.
            switch (Status)
            {
                case Interfaces.MessageStatus.Sending:
                    holder.Status.Visibility = Android.Views.ViewStates.Visible;
                    holder.ResendButton.Visibility = Android.Views.ViewStates.Gone;
                    break;
                case Interfaces.MessageStatus.Failed:
                    holder.Status.Visibility = Android.Views.ViewStates.Invisible;
                    holder.ResendButton.Visibility = Android.Views.ViewStates.Visible;
                    break;
                default:
                    holder.Status.Visibility = Android.Views.ViewStates.Invisible;
                    holder.ResendButton.Visibility = Android.Views.ViewStates.Gone;
                    break;
            }
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new AnnouncementMessageHolder(view, adapter);
        }
    }
}
