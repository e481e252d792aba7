/*
 * Pager adapter backed by an ordered fragment list: a page's position is its index in the list,
 * and Count follows the list size.
 */
using Android.Support.V4.App;
using System.Collections.Generic;

namespace Bellanex.Client.AndroidClient.Implementations {
    /// <summary>
    /// Fragment adapter for the bottom navigation view
    /// </summary>
    class BottomNavigationAdapter : FragmentPagerAdapter {
        private readonly List<Fragment> fragments;
        public BottomNavigationAdapter(FragmentManager manager) : base(manager) {
            fragments = new List<Fragment>();
        }

        public BottomNavigationAdapter(FragmentManager manager, params Fragment[] initialFragments) : this(manager) {
            fragments.AddRange(initialFragments);
        }

        public override int Count => fragments.Count;

        public override Fragment GetItem(int position) {
            return fragments[position];
        }

        /// <summary>
        /// The pager only notices an added fragment after NotifyDataSetChanged is called on the
        /// adapter.
        /// </summary>
        public void AddFragment(Fragment fragment) {
            fragments.Add(fragment);
        }
    }
}
