/*
 * Text chat item for an incoming message, drawn with the message_received layout. Binding runs the
 * base bind first and then, for a PlainMessageHolder, puts Body into the text view.
 */
using System.Collections.Generic;
using Android.Views;
using FendaVik.FlexibleAdapter;
using Bellanex.ChatClient.VM;
using Java.Lang;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class PlainMessageReceived : PlainMessage
    {
        /// <summary>
        /// Markdown defaults to off. The flag is kept on the base PlainMessage as IsRich.
        /// </summary>
        public PlainMessageReceived(SQLiteChatMessage message, bool showSender, bool enableMarkdown = false) : base(message, showSender, enableMarkdown)
        {
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.message_received;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            base.BindViewHolder(adapter, viewHolder, position, payloads);

            // With any other holder type, only the base bind applies.
            if (!(viewHolder is PlainMessageHolder holder))
            {
                return;
            }

            holder.Message.Text = Body;
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new PlainMessageHolder(view, adapter);
        }
    }
}
