/*
 * Defines the shared base for chat message rows shown in a FlexibleAdapter list. The holder looks
 * up the avatar, nickname, progress and resend views and turns an avatar long press into its own
 * event. The item copies ids, time and status from a stored chat message. On each bind it rewires
 * the holder's events so they are raised again carrying the item itself. Holders are reused across
 * items, so every bind first clears the holder's handlers; without that, one long press would
 * notify every item the holder had ever shown.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Text;
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using FendaVik.FlexibleAdapter.ViewHolders;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    /// <summary>
    /// Both constructors do the same lookups. Icon and ResendButton are used with null checks, so a
    /// layout may leave them out.
    /// </summary>
    public abstract class AbstractMessageHolder : FlexibleViewHolder
    {
        public AppCompatImageView Icon { get; }
        public AppCompatTextView Nickname { get; }
        public Android.Widget.ProgressBar Status { get; }
        public AppCompatImageView ResendButton { get; }

        public event EventHandler AvatarLongClick;
        public event EventHandler MessageLongClick;

        protected AbstractMessageHolder(Android.Views.View view, FlexibleAdapter adapter) : base(view, adapter)
        {
            Icon = view.FindViewById<AppCompatImageView>(Resource.Id.message_profile);
            Nickname = view.FindViewById<AppCompatTextView>(Resource.Id.message_nickname);
            Status = view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.message_status);
            ResendButton = view.FindViewById<AppCompatImageView>(Resource.Id.message_resend);
            // Removes any listeners on the root view, so taps on the row background are not routed
            // to this holder. Only the icon, the resend button and views a subclass registers
            // report clicks.
            view.SetOnClickListener(null);
            view.SetOnLongClickListener(null);
            Icon?.SetOnClickListener(this);
            Icon?.SetOnLongClickListener(this);
            ResendButton?.SetOnClickListener(this);
        }

        protected AbstractMessageHolder(Android.Views.View view, FlexibleAdapter adapter, bool stickyHeader) :
            base(view, adapter, stickyHeader)
        {
            Icon = view.FindViewById<AppCompatImageView>(Resource.Id.message_profile);
            Nickname = view.FindViewById<AppCompatTextView>(Resource.Id.message_nickname);
            Status = view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.message_status);
            ResendButton = view.FindViewById<AppCompatImageView>(Resource.Id.message_resend);
            view.SetOnClickListener(null);
            view.SetOnLongClickListener(null);
            Icon?.SetOnClickListener(this);
            Icon?.SetOnLongClickListener(this);
            ResendButton?.SetOnClickListener(this);
        }

        /// <summary>
        /// An avatar long press raises AvatarLongClick and returns true to consume the event. Long
        /// presses on message content are raised by subclasses through InvokeLongClickEvent.
        /// </summary>
        public override bool OnLongClick(Android.Views.View view)
        {
            if (view == Icon)
            {
                AvatarLongClick?.Invoke(view, EventArgs.Empty);
                return true;
            }
            return base.OnLongClick(view);
        }

        /// <summary>
        /// Lets subclass holders, such as the announcement holder, raise MessageLongClick for their
        /// own content views.
        /// </summary>
        public void InvokeLongClickEvent(Android.Views.View view)
        {
            MessageLongClick?.Invoke(view, EventArgs.Empty);
        }

        /// <summary>
        /// Setting the events to null is allowed inside the declaring class. BindViewHolder calls
        /// this before subscribing, so a recycled holder drops the previous item's handlers.
        /// </summary>
        public void UnsubscribeAllLongClickHandlers()
        {
            AvatarLongClick = null;
            MessageLongClick = null;
        }
    }

    /// <summary>
    /// Carries the item that was long-pressed, since the holder only knows the view.
    /// </summary>
    public class MessageLongClickEventArgs : EventArgs
    {
        public AbstractMessageItem Message { get; }
        public MessageLongClickEventArgs(AbstractMessageItem message)
        {
            Message = message;
        }
    }

    public abstract class AbstractMessageItem : AbstractFlexibleItem
    {
        public long ClientId { get; }
        public long ServerId { get; }
        public long SenderId { get; }
        public long SessionId { get; }
        public Interfaces.UidType SessionType { get; }
        public DateTime Time { get; }

        /// <summary>
        /// Status is the only settable property. Because Equals compares it, an item whose Status
        /// changes stops equalling a copy built with the old status.
        /// </summary>
        public Interfaces.MessageStatus Status { get; set; }

        public bool ShowSender { get; }

        public event EventHandler<MessageLongClickEventArgs> AvatarLongClick;
        public event EventHandler<MessageLongClickEventArgs> MessageLongClick;

        protected AbstractMessageItem(ChatClient.VM.SQLiteChatMessage message, bool showSender)
        {
            ClientId = message.ClientTrackID;
            ServerId = message.InstanceReceiveTime;
            SenderId = message.SenderID;
            SessionId = message.SessionID;
            SessionType = (Interfaces.UidType) message.SessionType;
            // TimeStamp is read as a Windows file time, counted in 100-nanosecond ticks from the
            // file-time epoch in UTC. It is shown in the device's local time.
            Time = DateTime.FromFileTimeUtc(message.TimeStamp).ToLocalTime();
            Status = (Interfaces.MessageStatus) message.Status;
            ShowSender = showSender;
        }

        /// <summary>
        /// Compares ClientId, ServerId, Status, Time and ShowSender, but not SenderId or SessionId.
        /// The hash uses ClientId only, which stays consistent because equal items always share a
        /// ClientId.
        /// </summary>
        public override bool Equals(Java.Lang.Object obj)
        {
            return obj is AbstractMessageItem item && ClientId == item.ClientId && ServerId == item.ServerId &&
                   Status == item.Status && Time == item.Time && ShowSender == item.ShowSender;
        }

        public override int GetHashCode()
        {
            return ClientId.GetHashCode();
        }

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position,
            IList<Java.Lang.Object> payloads)
        {
            // Any other holder type gets no binding at all.
            if (!(viewHolder is AbstractMessageHolder holder))
                return;
            // Clearing must come before subscribing. Otherwise the handlers of earlier items stay
            // attached alongside this one.
            holder.UnsubscribeAllLongClickHandlers();
            holder.AvatarLongClick += OnAvatarLongClick;
            holder.MessageLongClick += OnMessageLongClick;
            // In group chats SessionId is passed along with the sender so the profile is resolved
            // for that group; otherwise the sender is looked up as a plain user. When the sender
            // is hidden, the avatar is still set but no nickname view is passed, and the nickname
            // is removed from layout.
            if (ShowSender)
            {
                if (SessionType == Interfaces.UidType.ChatGroup)
                {
                    UIHelpers.SetProfileInfo(SenderId, SessionId, holder.Icon, holder.Nickname);
                }
                else
                {
                    UIHelpers.SetProfileInfo(SenderId, Interfaces.UidType.User, holder.Icon, holder.Nickname);
                }
                holder.Nickname.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                UIHelpers.SetProfileInfo(SenderId, Interfaces.UidType.User, holder.Icon, null);
                holder.Nickname.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Re-raises the holder's event with this item attached, so listeners on the item learn
        /// which message was pressed.
        /// </summary>
        void OnAvatarLongClick(object sender, EventArgs e)
        {
            AvatarLongClick?.Invoke(sender, new MessageLongClickEventArgs(this));
        }
        void OnMessageLongClick(object sender, EventArgs e)
        {
            MessageLongClick?.Invoke(sender, new MessageLongClickEventArgs(this));
        }
    }
}
