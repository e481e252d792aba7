/*
 * A view holder that wraps each row view in an item_extra binding when the adapter creates it, so
 * the item that binds it can reach the row's widgets through R.
 */
using FendaVik.FlexibleAdapter.ViewHolders;
using Binding;
using Android.Views;
using FendaVik.FlexibleAdapter;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    internal class ExtraItemViewHolder : FlexibleViewHolder
    {
        public item_extra R;
        public ExtraItemViewHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            R = new item_extra(view);
        }
        public ExtraItemViewHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            R = new item_extra(view);
        }
    }
}
