/*
 * Holds the views of one file message row: a bubble image, a file-name text and a progress bar
 * that serves as its upload indicator. Both constructors look up the same three views and register
 * this holder as the click and long-click listener on the bubble. A long press on the bubble is
 * raised through InvokeLongClickEvent from the base holder. Long presses on other views fall back
 * to the base behaviour.
 */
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
    public class FileBundleHolder : AbstractMessageHolder
    {
        public AppCompatImageView MessageBubble { get; }
        public AppCompatTextView FileName { get; }
        public MaterialProgressBar UploadIndicator { get; }
        /// <summary>
        /// The bubble is looked up by the shared message_content id and the progress bar by
        /// message_status, so the row layout must define both, or the listener calls below fail on
        /// a null view.
        /// </summary>
        public FileBundleHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            MessageBubble = view.FindViewById<AppCompatImageView>(Resource.Id.message_content);
            FileName = view.FindViewById<AppCompatTextView>(Resource.Id.FileName);
            UploadIndicator = view.FindViewById<MaterialProgressBar>(Resource.Id.message_status);
            MessageBubble.SetOnClickListener(this);
            MessageBubble.SetOnLongClickListener(this);
        }
        /// <summary>
        /// This overload differs only in passing the sticky-header flag to the base; the lookups
        /// and listener setup are the same.
        /// </summary>
        public FileBundleHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            MessageBubble = view.FindViewById<AppCompatImageView>(Resource.Id.message_content);
            FileName = view.FindViewById<AppCompatTextView>(Resource.Id.FileName);
            UploadIndicator = view.FindViewById<MaterialProgressBar>(Resource.Id.message_status);
            MessageBubble.SetOnClickListener(this);
            MessageBubble.SetOnLongClickListener(this);
        }
        /// <summary>
        /// Returning true consumes the long press on the bubble, so Android does not also deliver a
        /// normal click for the same gesture.
        /// </summary>
        public override bool OnLongClick(View view)
        {
            if (view == MessageBubble)
            {
                InvokeLongClickEvent(view);
                return true;
            }
            return base.OnLongClick(view);
        }
    }
}
