/*
 * Text chat item for the user's own outgoing message, drawn with the message_sent layout. Binding
 * writes Body into the holder and then maps the item's Status onto the holder's status and resend
 * views. The status view shows while Sending, the resend button shows when Failed, and neither
 * shows otherwise.
 */
using System.Collections.Generic;
using Android.Views;
using FendaVik.FlexibleAdapter;
using Bellanex.ChatClient.VM;
using Bellanex.Interfaces;
using Java.Lang;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class PlainMessageSent : PlainMessage
    {
        /// <summary>
        /// Always passes false as showSender to the base item.
        /// </summary>
        public PlainMessageSent(SQLiteChatMessage message, bool enableMarkdown = false) : base(message, false, enableMarkdown)
        {
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.message_sent;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);

            if (!(viewHolder is PlainMessageHolder holder))
            {
                return;
            }

            holder.Message.Text = Body;
            // Every branch sets both views, because the holder may be reused for a message in a
            // different state. Invisible keeps the status view's space, so the text does not move
            // when sending ends.
            switch (Status)
            {
                case MessageStatus.Sending:
                    holder.Status.Visibility = ViewStates.Visible;
                    holder.ResendButton.Visibility = ViewStates.Gone;
                    break;
                case MessageStatus.Failed:
                    holder.Status.Visibility = ViewStates.Invisible;
                    holder.ResendButton.Visibility = ViewStates.Visible;
                    break;
                default:
                    holder.Status.Visibility = ViewStates.Invisible;
                    holder.ResendButton.Visibility = ViewStates.Gone;
                    break;
            }
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new PlainMessageHolder(view, adapter);
        }
    }
}
