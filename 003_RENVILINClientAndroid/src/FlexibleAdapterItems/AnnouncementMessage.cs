using System;
using System.Collections.Generic;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using BumpTech.GlideLib;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Interfaces;
using FendaVik.FlexibleAdapter;
using Newtonsoft.Json;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public class AnnouncementMessageHolder : AbstractMessageHolder
    {
        public AppCompatTextView MessageTitle { get; }
        public AppCompatTextView MessageBody { get; }

        /// <summary>
        /// Unlike the base views, the title and body are used without null checks, so the layout
        /// must contain both.
        /// </summary>
        public AnnouncementMessageHolder(View view, FlexibleAdapter adapter) : base(view, adapter)
        {
            MessageTitle = view.FindViewById<AppCompatTextView>(Resource.Id.message_announcement_title);
            MessageBody = view.FindViewById<AppCompatTextView>(Resource.Id.message_announcement_body);
            MessageTitle.SetOnClickListener(this);
            MessageTitle.SetOnLongClickListener(this);
            MessageBody.SetOnClickListener(this);
            MessageBody.SetOnLongClickListener(this);
        }

        public AnnouncementMessageHolder(View view, FlexibleAdapter adapter, bool stickyHeader) : base(view, adapter,
            stickyHeader)
        {
            MessageTitle = view.FindViewById<AppCompatTextView>(Resource.Id.message_announcement_title);
            MessageBody = view.FindViewById<AppCompatTextView>(Resource.Id.message_announcement_body);
            MessageTitle.SetOnClickListener(this);
            MessageTitle.SetOnLongClickListener(this);
            MessageBody.SetOnClickListener(this);
            MessageBody.SetOnLongClickListener(this);
        }

        /// <summary>
        /// A long press on the title or body is consumed and raised as MessageLongClick; other
        /// views fall back to the base handling for the avatar.
        /// </summary>
        public override bool OnLongClick(View view)
        {
            if (view == MessageTitle || view == MessageBody)
            {
                InvokeLongClickEvent(view);
                return true;
            }

            return base.OnLongClick(view);
        }
    }

    public abstract class AnnouncementMessage : AbstractMessageItem
    {
        public ZhihuiInfo Announcement { get; }

        protected AnnouncementMessage(SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            // Content must be JSON for MessageZhihui. The id it carries selects the full
            // announcement from the client.
            var messageBody = JsonConvert.DeserializeObject<MessageZhihui>(message.Content);
            var announcement = Main.Client.GetAnnouncementById(messageBody.ZhihuiId);
            // When the client has no record, the title, content, id and chat id embedded in the
            // message are used instead.
            if (announcement is null)
            {
                announcement = new ZhihuiInfo
                {
                    Title = messageBody.Title,
                    Content = messageBody.Content,
                    ZhihuiID = messageBody.ZhihuiId,
                    ChatId = messageBody.GroupChatID,
                    Expand = 1
                };
            }

            Announcement = announcement;
        }

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            // The base bind runs first to set the avatar, nickname and long-press events.
            base.BindViewHolder(adapter, viewHolder, position, payloads);
            if (!(viewHolder is AnnouncementMessageHolder holder))
                return;
            holder.MessageTitle.Text = Announcement.Title;
            // The body is replaced by a prompt only when the announcement requires confirmation
            // and the user's own response is not Acknowledged. For example, a
            // confirmation-required announcement with no response yet shows the prompt, while one
            // already acknowledged shows its Content.
            holder.MessageBody.Text = Announcement.RequiresConfirmation
                                          && Main.Client.GetSelfResponse(Announcement.ZhihuiID) !=
                                          ResponseType.Acknowledged
                ? holder.MessageBody.Context.GetString(Resource.String.message_info_zhihui_response_required)
                : Announcement.Content;
            // These checks run after assignment, so they also catch a null or empty Title or
            // Content.
            if (string.IsNullOrEmpty(holder.MessageTitle.Text))
            {
                holder.MessageTitle.Text =
                    holder.MessageTitle.Context.GetString(Resource.String.message_info_zhihui_no_title);
            }

            if (string.IsNullOrEmpty(holder.MessageBody.Text))
            {
                holder.MessageBody.Text =
                    holder.MessageBody.Context.GetString(Resource.String.message_info_zhihui_no_body);
            }
        }
    }

    public sealed class AnnouncementReceived : AnnouncementMessage
    {
        public AnnouncementReceived(SQLiteChatMessage message, bool showSender) : base(message, showSender)
        {
            // Received announcements can be neither dragged nor swiped in the list.
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.announcement_received;

        public override Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new AnnouncementMessageHolder(view, adapter);
        }
    }
}
