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
            var bV = new item_folder(view);
            Icon = bV.home_icon;
            Badge = bV.home_badge;
            Title = bV.home_title;
            Preview = bV.home_preview;
            Time = bV.home_time;
        }

        public HomeFolderHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            var bV = new item_folder(view);
            Icon = bV.home_icon;
            Badge = bV.home_badge;
            Title = bV.home_title;
            Preview = bV.home_preview;
            Time = bV.home_time;
        }
    }
}
