/*
 * Base for text chat items: it keeps the message Content as Body and records whether Markdown was
 * requested as IsRich (off by default), passing the sender flag on to the base item.
 */
using Bellanex.ChatClient.VM;
using FendaVik.FlexibleAdapter.Items;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public abstract class PlainMessage : AbstractMessageItem
    {
        public string Body { get; }
        public bool IsRich { get; }

        protected PlainMessage(SQLiteChatMessage message, bool showSender, bool enableMarkdown = false) : base(message,
            showSender)
        {
            Body = message.Content;
            IsRich = enableMarkdown;
        }
    }
}
