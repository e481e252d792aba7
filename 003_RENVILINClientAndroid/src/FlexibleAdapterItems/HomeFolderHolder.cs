/*
 * Holder for the item_folder layout. It builds a binding once per view and keeps the icon, badge,
 * title, preview and time views from it, so HomeFolder can set them without lookups. The two
 * constructors differ only in the sticky header flag passed to the base.
 */
using Android.Support.V7.Widget;
using Android.Views;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.ViewHolders;
using Binding;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public class HomeFolderHolder : FlexibleViewHolder
    {
        public AppCompatImageView Icon { get; }

        public AppCompatTextView Title { get; }

        public AppCompatTextView Time { get; }

        public AppCompatTextView Badge { get; }

        public AppCompatTextView Preview { get; }

        public HomeFolderHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            // The binding object stays local; only the five view references outlive the
            // constructor.
            var binding = new item_folder(view);
            Icon = binding.home_icon;
            Badge = binding.home_badge;
            Title = binding.home_title;
            Preview = binding.home_preview;
            Time = binding.home_time;
        }

        public HomeFolderHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            var binding = new item_folder(view);
            Icon = binding.home_icon;
            Badge = binding.home_badge;
            Title = binding.home_title;
            Preview = binding.home_preview;
            Time = binding.home_time;
        }
    }
}
