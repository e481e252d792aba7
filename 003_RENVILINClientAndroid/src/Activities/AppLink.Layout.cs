/*
 * Gives the link handling activity its progress bar, app icon and notes text through a
 * link_handler binding that each SetContentView overload rebuilds before the base call, from the
 * given view or from the activity; each property is null until a content view has been set.
 */
using Android.Support.V7.Widget;
using Android.Views;
using ZhangHai.MaterialProgressBar;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class AppLink
    {
        Binding.link_handler layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.link_handler(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.link_handler(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.link_handler(this, null);
            base.SetContentView(layoutResID);
        }

        public MaterialProgressBar ProgressBar => layoutBinding?.ProgressBar;

        public AppCompatImageView AppIcon => layoutBinding?.AppIcon;

        public AppCompatTextView AppLinkNotes => layoutBinding?.AppLinkNotes;
    }
}
