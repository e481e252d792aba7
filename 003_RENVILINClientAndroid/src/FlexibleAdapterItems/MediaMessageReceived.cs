/*
 * Chat list item for a picture received from someone else, drawn with the picture_received layout.
 * Binding first lets the base item fill the shared parts. If the holder is a MediaMessageHolder,
 * it then hides the play button and asks Glide to load Path into the bubble, showing the Thumbnail
 * load until the full image arrives. Both loads are center-cropped and rounded by 10 pixels, so
 * the preview and the final image have the same shape. A grey tinted missing-image drawable shows
 * while loading and when the source is null.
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
using Java.Lang;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class MediaMessageReceived : MediaMessage
    {
        /// <summary>
        /// Remembers the holder this item was last bound to.
        /// </summary>
        private MediaMessageHolder views;

        public MediaMessageReceived(SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            // The row can be neither dragged nor swiped in the adapter.
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.picture_received;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);

            // With any other holder type, the row stays as the base bind left it.
            if (!(viewHolder is MediaMessageHolder holder))
            {
                return;
            }

            views = holder;

            holder.PlayButton.Visibility = ViewStates.Gone;
            var placeholder =
                UIHelpers.TintVectorDrawable(views.MessageBubble.Context, Resource.Drawable.ic_missing_image,
                    Resource.Color.material_grey_600);
            // Glide runs the thumbnail request alongside the full one and shows it until Path
            // finishes. MultiTransformation applies CenterCrop before RoundedCorners(10), so the
            // corners are cut from the already cropped image.
            Glide.With(holder.MessageBubble.Context).Load(Path)
                .Thumbnail(Glide.With(holder.MessageBubble.Context).Load(Thumbnail)
                    .Apply(new RequestOptions().Transform(new MultiTransformation(new CenterCrop(),
                        new RoundedCorners(10))))).Apply(new RequestOptions().Transform(new MultiTransformation(
                    new CenterCrop(), new RoundedCorners(10))).Placeholder(placeholder).Fallback(placeholder))
                .Into(holder.MessageBubble);
        }

        /// <summary>
        /// Uses the two-argument holder constructor, so no sticky-header flag is given.
        /// </summary>
        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new MediaMessageHolder(view, adapter);
        }
    }
}
