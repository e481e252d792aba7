/*
 * Holds the text view of one text chat row. Both constructors find the emoji-capable text view and
 * give it LinkMovementMethod, so links inside the text can be tapped. They also make the holder
 * its click and long-click listener, and differ only in passing a sticky-header flag to the base
 * holder. A long press on the text raises InvokeLongClickEvent and consumes the event; long
 * presses on other views go to the base handler.
 */
using Android.Views;
using FendaVik.FlexibleAdapter;
using Com.Vanniktech.Emoji;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public class PlainMessageHolder : AbstractMessageHolder
    {
        public EmojiTextView Message { get; }

        public PlainMessageHolder(View view, FlexibleAdapter adapter) : base(view, adapter)
        {
            Message = view.FindViewById<EmojiTextView>(Resource.Id.message_content);
            Message.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            Message.SetOnClickListener(this);
            Message.SetOnLongClickListener(this);
        }

        public PlainMessageHolder(View view, FlexibleAdapter adapter, bool stickyHeader) : base(view, adapter,
            stickyHeader)
        {
            Message = view.FindViewById<EmojiTextView>(Resource.Id.message_content);
            Message.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            Message.SetOnClickListener(this);
            Message.SetOnLongClickListener(this);
        }

        public override bool OnLongClick(View view)
        {
            // Returning true stops a plain click from also firing after the long press.
            if (view == Message)
            {
                InvokeLongClickEvent(view);
                return true;
            }

            return base.OnLongClick(view);
        }
    }
}
