/*
 * Shows text chat messages. RichMessage keeps the raw content and marks the message as a Mention
 * when its composited type is plain text with mentions. Both the received and sent rows bind into
 * PlainMessageHolder. For mentions they parse Body as MessagePlainTextWithAt and replace the
 * message text with a span built by SpanHelpers for this session. The sent row also switches the
 * sending and resend views according to Status.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using BumpTech.GlideLib;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.SupportUI;
using FendaVik.FlexibleAdapter;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    abstract class RichMessage : AbstractMessageItem
    {
        public string Body { get; }

        public RichMessageType Type { get; }

        protected RichMessage(ChatClient.VM.SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            Body = message.Content;
            // Any other composited type leaves Type at its default value.
            if (message.CompositedContent == (byte)CompositedMessageType.MessagePlainTextWithAt)
                Type = RichMessageType.Mention;
        }
    }

    sealed class RichMessageReceived : RichMessage
    {
        public RichMessageReceived(ChatClient.VM.SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.message_received;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position,
            IList<Java.Lang.Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);
            if (!(viewHolder is PlainMessageHolder holder))
                return;
            // Plain and Recall, and any unlisted type, leave the message text as it is in this
            // bind.
            switch (Type)
            {
                case RichMessageType.Plain:
                case RichMessageType.Recall:
                    break;
                case RichMessageType.Mention:
                    // Body is parsed again on every bind rather than stored.
                    var message = JsonConvert.DeserializeObject<MessagePlainTextWithAt>(Body);
                    holder.Message.TextFormatted =
                        SpanHelpers.GetSpannable(message, SessionId, out _);
                    break;
            }
        }

        public override Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new PlainMessageHolder(view, adapter);
        }
    }
    sealed class RichMessageSent : RichMessage
    {
        public RichMessageSent(ChatClient.VM.SQLiteChatMessage message) : base(message, false)
        {
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.message_sent;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position,
            IList<Java.Lang.Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);
            if (!(viewHolder is PlainMessageHolder holder))
                return;
            switch (Type)
            {
                case RichMessageType.Plain:
                case RichMessageType.Recall:
                    break;
                case RichMessageType.Mention:
                    var message = JsonConvert.DeserializeObject<MessagePlainTextWithAt>(Body);
                    holder.Message.TextFormatted =
                        SpanHelpers.GetSpannable(message, SessionId, out _);
                    break;
            }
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

        public override Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new PlainMessageHolder(view, adapter);
        }
    }
}
