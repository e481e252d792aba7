/*
 * Routes every SetContentView overload of this activity through a fresh about_this_app binding,
 * built from the given view or, for a resource id, from the activity itself, before the base call;
 * AboutApp reads through it and is null until then.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class About
    {
        Binding.about_this_app layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.about_this_app(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.about_this_app(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.about_this_app(this, null);
            base.SetContentView(layoutResID);
        }

        public AppCompatTextView AboutApp => layoutBinding?.AboutApp;
    }
}
