/*
 * Shows file attachment messages. The item parses the content as a file bundle and keeps the first
 * file's name, extension and URL together with the file count. Binding shows the name, remembers
 * the holder's upload progress bar, and switches the sending and resend views according to Status.
 * FileBundleSent pushes upload progress to the remembered bar on the UI thread. It first checks
 * the bar's tag, so a bar recycled to another item is left alone.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FendaVik.FlexibleAdapter;
using Newtonsoft.Json;
using ZhangHai.MaterialProgressBar;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public abstract class FileBundleMessage : AbstractMessageItem
    {
        /// <summary>
        /// Holds the bar from the most recent bind. Its Tag is set to this item so that later
        /// progress updates can check the bar still belongs to it.
        /// </summary>
        protected MaterialProgressBar Indicator { get; private set; }
        public string Name { get; }
        public string Url { get; }
        public string Extension { get; }
        public int Count { get; }

        public FileBundleMessage(ChatClient.VM.SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            var file = JsonConvert.DeserializeObject<ChatClient.VM.MessageFileBundle>(message.Content);
            // Unparseable-as-null content leaves Count at 0 and Name, Extension and Url null.
            if (file is null)
                return;
            // Only the first file is shown; Count records how many the bundle holds.
            Count = file.Files.Count;
            Name = file.Files[0]?.Name;
            Extension = file.Files[0]?.Ext;
            Url = ChatClient.Helpers.UserFileStorage + file.Files[0]?.Url;
        }

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position,
            IList<Java.Lang.Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);
            if (!(viewHolder is FileBundleHolder holder))
                return;
            Indicator = holder.UploadIndicator;
            if (Indicator != null)
                Indicator.Tag = this;
            holder.FileName.Text = this.Name;
            // Layouts without a status view skip the status handling entirely.
            if (holder.Status is null)
                return;
            // Sending shows the progress view and hides resend. Failed hides progress but keeps
            // its space, and shows resend. Any other status hides both.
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

        public override Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new FileBundleHolder(view, adapter);
        }
    }

    public class FileBundleReceived : FileBundleMessage
    {
        public FileBundleReceived(ChatClient.VM.SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
        }

        public override int LayoutRes => Resource.Layout.files_received;
    }

    public class FileBundleSent : FileBundleMessage
    {
        public FileBundleSent(ChatClient.VM.SQLiteChatMessage message) : base(message, false)
        {
        }

        public override int LayoutRes => Resource.Layout.files_sent;

        /// <summary>
        /// May be called from a background thread, and does nothing before the item has been bound.
        /// </summary>
        public void UpdateProgress(int percentage, AppCompatActivity activity)
        {
            if (Indicator is null) return;
            activity.RunOnUiThread(() =>
            {
                // The check runs inside the posted action because the bar may be rebound to
                // another item between posting and running.
                if (!ReferenceEquals(Indicator.Tag, this)) return;
                Indicator.Indeterminate = false;
                Indicator.Progress = percentage;
                // At 99 or 100 the bar switches to an indeterminate animation instead of a
                // near-full fill.
                if (percentage >= 99)
                    Indicator.Indeterminate = true;
            });
        }
    }
}
