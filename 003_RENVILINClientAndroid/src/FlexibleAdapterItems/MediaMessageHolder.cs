/*
 * Holds the views of one picture chat row so the adapter items can fill them. Both constructors
 * look up the same four child views by resource id and make the holder the click and long-click
 * listener of the image bubble. They differ only in whether a sticky-header flag is passed to the
 * base holder. A long press on the bubble is raised through InvokeLongClickEvent and reported as
 * handled, and long presses on any other view go to the base handling.
 */
using Android.Support.Constraints;
using Android.Support.V7.Widget;
using Android.Views;
using FendaVik.FlexibleAdapter;
using ZhangHai.MaterialProgressBar;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public class MediaMessageHolder : AbstractMessageHolder
    {
        public ConstraintLayout LayoutRoot { get; }
        public AppCompatImageView MessageBubble { get; }
        public MaterialProgressBar Indicator { get; }
        public AppCompatImageView PlayButton { get; }

        public MediaMessageHolder(View view, FlexibleAdapter adapter) : base(view, adapter)
        {
            LayoutRoot = view.FindViewById<ConstraintLayout>(Resource.Id.message);
            MessageBubble = view.FindViewById<AppCompatImageView>(Resource.Id.message_content);
            Indicator = view.FindViewById<MaterialProgressBar>(Resource.Id.message_status);
            PlayButton = view.FindViewById<AppCompatImageView>(Resource.Id.video_play);

            // The holder itself is the listener, so taps and long presses on the bubble arrive at
            // this holder's overrides.
            MessageBubble.SetOnClickListener(this);
            MessageBubble.SetOnLongClickListener(this);
        }

        public MediaMessageHolder(View view, FlexibleAdapter adapter, bool stickyHeader) : base(view, adapter, stickyHeader)
        {
            LayoutRoot = view.FindViewById<ConstraintLayout>(Resource.Id.message);
            MessageBubble = view.FindViewById<AppCompatImageView>(Resource.Id.message_content);
            Indicator = view.FindViewById<MaterialProgressBar>(Resource.Id.message_status);
            PlayButton = view.FindViewById<AppCompatImageView>(Resource.Id.video_play);

            MessageBubble.SetOnClickListener(this);
            MessageBubble.SetOnLongClickListener(this);
        }

        public override bool OnLongClick(View view)
        {
            // Returning true consumes the long press, so Android does not also fire a plain click
            // for the same touch.
            if (view == MessageBubble)
            {
                InvokeLongClickEvent(view);
                return true;
            }

            return base.OnLongClick(view);
        }
    }
}
