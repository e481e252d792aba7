/*
 * Binds a preference row by wrapping its view in the generated item_preference binding, exposed as
 * R. The holder registers as the switch widget's click listener, so taps on the switch reach this
 * holder's click handling; both constructors do the same.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.ViewHolders;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    class PreferenceSwitchViewHolder : FlexibleViewHolder
    {
        public Binding.item_preference R;

        public PreferenceSwitchViewHolder(View view, FlexibleAdapter adapter) : base(view, adapter)
        {
            R = new Binding.item_preference(view);
            R.SwitchWidget.SetOnClickListener(this);
        }

        public PreferenceSwitchViewHolder(View view, FlexibleAdapter adapter, bool stickyHeader) : base(view, adapter,
            stickyHeader)
        {
            R = new Binding.item_preference(view);
            R.SwitchWidget.SetOnClickListener(this);
        }
    }
}
