/*
 * Binds SchoolOverview's content to a school_dashboard binding and exposes its pager and bottom
 * navigation. The binding is made before base.SetContentView, which works because views are looked
 * up only when a property is read.
 */
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class SchoolOverview
    {
        Binding.school_dashboard layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.school_dashboard(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.school_dashboard(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.school_dashboard(this, null);
            base.SetContentView(layoutResID);
        }

        /// <summary>
        /// Null-conditional: reading before any SetContentView gives null instead of throwing.
        /// </summary>
        public ViewPager SchoolOverviewPager => layoutBinding?.SchoolOverviewPager;

        public BottomNavigationView SchoolOverviewNavigation => layoutBinding?.SchoolOverviewNavigation;
    }
}
