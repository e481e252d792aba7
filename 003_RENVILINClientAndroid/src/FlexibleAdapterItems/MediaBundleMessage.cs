/*
 * Shows photo and video messages. The item parses the content as a media bundle and keeps the
 * first entry's type, a path and its width-to-height ratio. Paths starting with "/" are kept as
 * they are, while others get the user media storage prefix. The received row loads a thumbnail
 * through Glide, with a blurred version shown while it loads. The sent row loads the local file
 * directly, or the remote thumbnail, and shows the send status. MediaBundleSent keeps its last
 * holder so upload progress can be drawn onto it.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using BumpTech.GlideLib;
using BumpTech.GlideLib.Load;
using BumpTech.GlideLib.Load.Resources.Bitmap;
using BumpTech.GlideLib.Requests;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using Newtonsoft.Json;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public abstract class MediaBundleMessage : AbstractMessageItem
    {
        public MediaType Type { get; }
        public string Path { get; }

        /// <summary>
        /// Computed in double and then narrowed. For example, 1920 by 1080 gives about 1.778; a
        /// height of 0 gives infinity or NaN rather than an exception.
        /// </summary>
        public float WHRatio { get; }

        public MediaBundleMessage(ChatClient.VM.SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            var file = JsonConvert.DeserializeObject<ChatClient.VM.MessageMediaBundle>(message.Content);
            // Null content leaves Type at its default and Path null.
            if (file is null)
                return;
            Type = file.Media[0].Type;
            // For example, "/storage/a.jpg" stays unchanged, while "a.jpg" becomes the media
            // storage prefix followed by "a.jpg".
            Path = file.Media[0].Url.StartsWith("/", StringComparison.Ordinal)
                ? file.Media[0].Url
                : ChatClient.Helpers.UserMediaFileStorage + file.Media[0].Url;
            WHRatio = (float) (file.Media[0].Width / (double) file.Media[0].Height);
        }

        public override Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new MediaMessageHolder(view, adapter);
        }
    }

    public sealed class MediaBundleReceived : MediaBundleMessage
    {
        public MediaBundleReceived(ChatClient.VM.SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.picture_received;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position,
            IList<Java.Lang.Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);
            if (!(viewHolder is MediaMessageHolder holder))
                return;
            // The play overlay appears only for video entries.
            holder.PlayButton.Visibility = Type == MediaType.Video ? ViewStates.Visible : ViewStates.Gone;
            // The tinted camera icon is used both while loading and when the load source is null,
            // through Fallback.
            var placeholder = UIHelpers.TintVectorDrawable(holder.MessageBubble.Context,
                Resource.Drawable.ic_media_photo_camera_24dp, Resource.Color.colorReceivedMediaBubble);
            // The main request loads Path with "?type=thumb". A second request for "?type=blur"
            // serves as the thumbnail until the main image arrives. Both are centre-cropped and
            // given corners rounded by a 10-pixel radius.
            Glide.With(holder.MessageBubble.Context)
                .Load(Path + "?type=thumb")
                .Thumbnail(Glide.With(holder.MessageBubble.Context).Load(Path + "?type=blur").Apply(
                    new RequestOptions().Transform(new MultiTransformation(new CenterCrop(),
                        new RoundedCorners(10)))))
                .Apply(new RequestOptions().Transform(new MultiTransformation(new CenterCrop(),
                    new RoundedCorners(10))).Placeholder(placeholder).Fallback(placeholder))
                .Into(holder.MessageBubble);
        }
    }

    public sealed class MediaBundleSent : MediaBundleMessage
    {
        /// <summary>
        /// Holds the holder from the last bind, which UpdateProgress draws onto.
        /// </summary>
        private MediaMessageHolder view;

        public MediaBundleSent(ChatClient.VM.SQLiteChatMessage message) : base(message, false)
        {
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.picture_sent;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position,
            IList<Java.Lang.Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);
            if (!(viewHolder is MediaMessageHolder holder))
                return;
            view = holder;
            // Tagging lets UpdateProgress tell whether the holder has since been rebound to
            // another item. The sent layout must contain the indicator.
            holder.Indicator.Tag = this;
            holder.PlayButton.Visibility = Type == MediaType.Video ? ViewStates.Visible : ViewStates.Gone;
            // Local paths are loaded as they are, while remote paths get "?type=thumb". For
            // example, "/storage/a.jpg" stays unchanged, and a remote URL becomes that URL
            // followed by "?type=thumb".
            var url = Path.StartsWith("/", StringComparison.Ordinal) ? Path : Path + "?type=thumb";
            var placeholder = UIHelpers.TintVectorDrawable(holder.MessageBubble.Context,
                Resource.Drawable.ic_media_photo_camera_24dp, Resource.Color.colorReceivedMediaBubble);
            Glide.With(holder.MessageBubble.Context).Load(url).Apply(new RequestOptions().Transform(new MultiTransformation(new CenterCrop(), new RoundedCorners(10))).Placeholder(placeholder)
                .Fallback(placeholder)).Into(holder.MessageBubble);
            // Sending shows progress and hides resend. Failed hides progress but keeps its space,
            // and shows resend. Any other status hides both.
            switch (Status)
            {
                case Interfaces.MessageStatus.Sending:
                    holder.Status.Visibility = ViewStates.Visible;
                    holder.ResendButton.Visibility = ViewStates.Gone;
                    break;
                case Interfaces.MessageStatus.Failed:
                    holder.Status.Visibility = ViewStates.Invisible;
                    holder.ResendButton.Visibility = ViewStates.Visible;
                    break;
                default:
                    holder.Status.Visibility = ViewStates.Invisible;
                    holder.ResendButton.Visibility = ViewStates.Gone;
                    break;
            }
        }

        public void UpdateProgress(int percentage, AppCompatActivity activity)
        {
            // The holder is captured before posting, so the action checks and updates that holder
            // even if the field changes meanwhile.
            var holder = view;
            if (holder is null) return;
            activity.RunOnUiThread(() =>
            {
                if (!ReferenceEquals(holder.Indicator.Tag, this)) return;
                holder.Indicator.Indeterminate = false;
                holder.Indicator.Progress = percentage;
                // At 99 or 100 the indicator switches to an indeterminate animation.
                if (percentage >= 99)
                    holder.Indicator.Indeterminate = true;
            });
        }
    }
}
