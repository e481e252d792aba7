/*
 * List item for a system notice inside a chat, drawn with the message_system layout and bound
 * through a PlainMessageHolder. The constructor parses the stored message Content as a
 * SystemNotificationMessage in JSON and keeps only its Prompt as Body. It also stores the client
 * track id as ClientId and the receive time as ServerId. Equality compares all three values.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.ChatClient.VM;
using Bellanex.Interfaces;
using Java.Lang;
using Newtonsoft.Json;
using Object = Java.Lang.Object;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class PlainSystemMessage : AbstractFlexibleItem
    {
        public long ClientId { get; }
        public long ServerId { get; }
        public string Body { get; }

        public PlainSystemMessage(SQLiteChatMessage message)
        {
            ClientId = message.ClientTrackID;
            ServerId = message.InstanceReceiveTime;
            // Parsing happens once, at construction. Content that is not valid JSON makes
            // JsonConvert throw here, before the item exists.
            Body = JsonConvert.DeserializeObject<SystemNotificationMessage>(message.Content).Prompt;
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.message_system;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            // There is no base bind to run here; other holder types are left untouched.
            if (viewHolder is PlainMessageHolder holder)
            {
                holder.Message.Text = Body;
            }
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new PlainMessageHolder(view, adapter);
        }

        public override bool Equals(Object obj)
        {
            return obj is PlainSystemMessage other && this.Body == other.Body && this.ClientId == other.ClientId && this.ServerId == other.ServerId;
        }

        public override int GetHashCode()
        {
            // Hashes Body alone, using ordinal comparison. Items that are equal under Equals share
            // Body, so they also share a hash.
            return Body.GetHashCode(StringComparison.Ordinal);
        }
    }
}
