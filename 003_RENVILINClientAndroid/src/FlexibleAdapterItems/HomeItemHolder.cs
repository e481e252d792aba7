/*
 * Holder for the item_home layout that keeps the generated binding in R, so HomeItem can reach its
 * icon, title, badge, time and preview views. The two constructors differ only in the sticky
 * header flag.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using Android.Views;
    using FendaVik.FlexibleAdapter;
    using Binding;

    public class HomeItemHolder : FendaVik.FlexibleAdapter.ViewHolders.FlexibleViewHolder
    {
        internal item_home R;

        public HomeItemHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            R = new item_home(view);
        }

        public HomeItemHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            R = new item_home(view);
        }
    }
}
