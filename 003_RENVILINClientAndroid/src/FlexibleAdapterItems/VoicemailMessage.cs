/*
 * Chat message items for voice notes, in received and sent variants, plus the holder that shows
 * the bubble, the duration and an upload indicator. Each item reads its length and file path from
 * the message's JSON content when constructed. On bind it fills the duration text, switches the
 * status and resend widgets by message status, and stores the holder's progress bar tagged with
 * itself. Because holders are recycled, the sent variant's UpdateProgress checks that tag on the
 * UI thread before writing, so an update never lands on a row now showing another message.
 */
using System;
using FendaVik.FlexibleAdapter;
using Android.Views;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Widget;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.ChatClient.VM;
using Com.Vanniktech.Emoji;
using Newtonsoft.Json;
using Android.Media;
using ZhangHai.MaterialProgressBar;
using Bellanex.ChatClient;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public class VoicemailHolder : AbstractMessageHolder
    {
        public AppCompatImageView MessageBubble { get; }
        public AppCompatTextView AudioLength { get; }
        public MaterialProgressBar UploadIndicator { get; }
        public VoicemailHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            MessageBubble = view.FindViewById<AppCompatImageView>(Resource.Id.message_content);
            AudioLength = view.FindViewById<AppCompatTextView>(Resource.Id.AudioSize);
            UploadIndicator = view.FindViewById<MaterialProgressBar>(Resource.Id.message_status);
            // The holder is the listener for the bubble, so taps and long presses on it reach this
            // holder's handlers.
            MessageBubble.SetOnClickListener(this);
            MessageBubble.SetOnLongClickListener(this);
        }
        public VoicemailHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            MessageBubble = view.FindViewById<AppCompatImageView>(Resource.Id.message_content);
            AudioLength = view.FindViewById<AppCompatTextView>(Resource.Id.AudioSize);
            UploadIndicator = view.FindViewById<MaterialProgressBar>(Resource.Id.message_status);
            MessageBubble.SetOnClickListener(this);
            MessageBubble.SetOnLongClickListener(this);
        }
        public override bool OnLongClick(View view)
        {
            // Only long presses on the bubble raise the long-click event and are consumed; any
            // other view falls back to the base handling.
            if (view == MessageBubble)
            {
                InvokeLongClickEvent(view);
                return true;
            }
            return base.OnLongClick(view);
        }
    }

    public abstract class VoicemailMessage : AbstractMessageItem
    {
        /// <summary>
        /// Reassigned on every bind to the bar of the holder last bound to this item; null before
        /// the first bind or when the layout has no such bar.
        /// </summary>
        protected MaterialProgressBar Indicator { get; private set; }
        public double Length { get; }
        public string URL { get; }
        public VoicemailMessage(SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            var content = JsonConvert.DeserializeObject<MessageVoice>(message.Content);
            // When the content deserializes to null, Length stays 0 and URL stays null.
            if (content == null)
                return;
            Length = content.Seconds;
            // The stored Url is appended as is to Helpers.UserFileStorage, so it is expected to be
            // relative to that base.
            URL = Helpers.UserFileStorage + content.Url;
        }
        public override void BindViewHolder(FendaVik.FlexibleAdapter.FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, System.Collections.Generic.IList<Java.Lang.Object> payloads)
        {
            // The shared message parts are bound first, before the voicemail-specific fields.
            base.BindViewHolder(adapter, viewHolder, position, payloads);
            if (!(viewHolder is VoicemailHolder holder))
                return;

            Indicator = holder.UploadIndicator;
            // The tag records which item currently owns this bar; UpdateProgress compares against
            // it.
            if (Indicator != null)
                Indicator.Tag = this;
            // Shows minutes and seconds only, for example 75.4 seconds becomes 01:15, while 3700
            // seconds shows 01:40 because the hour part is dropped.
            holder.AudioLength.Text = TimeSpan.FromSeconds(Length).ToString(@"mm\:ss");
            if (holder.Status == null)
                return;
            // Sending shows the status widget; Failed hides it but keeps its space and shows
            // resend; any other status hides both.
            switch (Status)
            {
                case Bellanex.Interfaces.MessageStatus.Sending:
                    holder.Status.Visibility = ViewStates.Visible;
                    holder.ResendButton.Visibility = ViewStates.Gone;
                    break;
                case Bellanex.Interfaces.MessageStatus.Failed:
                    holder.Status.Visibility = ViewStates.Invisible;
                    holder.ResendButton.Visibility = ViewStates.Visible;
                    break;
                default:
                    holder.Status.Visibility = ViewStates.Invisible;
                    holder.ResendButton.Visibility = ViewStates.Gone;
                    break;
            }
        }
        public override Java.Lang.Object CreateViewHolder(View view, FendaVik.FlexibleAdapter.FlexibleAdapter adapter)
            => new VoicemailHolder(view, adapter);
    }

    public class VoicemailReceived : VoicemailMessage
    {
        public VoicemailReceived(SQLiteChatMessage message, bool showSender) : base(message, showSender) { }
        public override int LayoutRes => Resource.Layout.voicemail_received;
    }

    public class VoicemailSent : VoicemailMessage
    {
        public VoicemailSent(SQLiteChatMessage message) : base(message, false) { }
        public override int LayoutRes => Resource.Layout.voicemail_sent;
        public void UpdateProgress(int percentage, AppCompatActivity activity)
        {
            if (Indicator == null)
                return;
            // Progress bar changes are posted to the activity's UI thread, since this may be
            // called from elsewhere.
            activity.RunOnUiThread(() =>
            {
                // By the time the action runs, the bar may have been rebound to another message,
                // and then the update is dropped.
                if (!ReferenceEquals(Indicator.Tag, this))
                    return;
                Indicator.Indeterminate = false;
                Indicator.Progress = percentage;
                // From 99 percent up the bar returns to indeterminate, so 98 shows a filled value
                // while 99 and 100 show an indeterminate bar.
                if (percentage >= 99)
                {
                    Indicator.Indeterminate = true;
                }
            });
        }
    }
}
