/*
 * Chat list item for a picture the user sent, drawn with the picture_sent layout. Binding loads
 * the image the same way as for received pictures: Glide with a thumbnail first, center crop,
 * 10-pixel rounded corners and a grey missing-image placeholder. It then reflects the delivery
 * state. The holder's Status and ResendButton views are toggled from the item's Status: a status
 * view while sending, a resend button after a failure, and neither otherwise.
 */
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using BumpTech.GlideLib;
using BumpTech.GlideLib.Load;
using BumpTech.GlideLib.Load.Resources.Bitmap;
using BumpTech.GlideLib.Requests;
using FendaVik.FlexibleAdapter;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Interfaces;
using Java.Lang;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class MediaMessageSent : MediaMessage
    {
        private MediaMessageHolder views;

        /// <summary>
        /// Sent pictures always pass false as showSender to the base item.
        /// </summary>
        public MediaMessageSent(SQLiteChatMessage message) : base(message, false)
        {
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.picture_sent;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);

            if (!(viewHolder is MediaMessageHolder holder))
            {
                return;
            }

            views = holder;
            // Hidden on every bind, so this item never shows a play overlay.
            holder.PlayButton.Visibility = ViewStates.Gone;
            var placeholder =
                UIHelpers.TintVectorDrawable(views.MessageBubble.Context, Resource.Drawable.ic_missing_image,
                    Resource.Color.material_grey_600);
            Glide.With(holder.MessageBubble.Context).Load(Path)
                .Thumbnail(Glide.With(holder.MessageBubble.Context).Load(Thumbnail)
                    .Apply(new RequestOptions().Transform(new MultiTransformation(new CenterCrop(),
                        new RoundedCorners(10))))).Apply(new RequestOptions().Transform(new MultiTransformation(
                    new CenterCrop(), new RoundedCorners(10))).Placeholder(placeholder).Fallback(placeholder))
                .Into(holder.MessageBubble);
            // Every case sets both views, because a recycled holder keeps whatever the previous
            // item set. Invisible keeps the status view's space in the layout, so the bubble does
            // not shift when sending ends, while Gone takes the resend button out entirely.
            switch (Status)
            {
                case MessageStatus.Sending:
                    holder.Status.Visibility = ViewStates.Visible;
                    holder.ResendButton.Visibility = ViewStates.Gone;
                    break;
                // A failed send shows only the resend button.
                case MessageStatus.Failed:
                    holder.Status.Visibility = ViewStates.Invisible;
                    holder.ResendButton.Visibility = ViewStates.Visible;
                    break;
                // Any other status shows neither view.
                default:
                    holder.Status.Visibility = ViewStates.Invisible;
                    holder.ResendButton.Visibility = ViewStates.Gone;
                    break;
            }
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new MediaMessageHolder(view, adapter);
        }
    }
}
