/*
 * Shared holder for the item_generic layout, used by the conversation, group chat, header,
 * imported user and member rows. It looks up the root, icon, name and checkbox once, so each bind
 * can reuse them.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using Android.Support.Constraints;
    using Android.Support.V7.Widget;
    using Android.Views;
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.ViewHolders;

    public class GenericItemHolder : FlexibleViewHolder
    {
        public ConstraintLayout LayoutRoot { get; }

        public AppCompatImageView Icon { get; }

        public AppCompatTextView Name { get; }

        public AppCompatCheckBox Checkbox { get; }

        public GenericItemHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            LayoutRoot = view.FindViewById<ConstraintLayout>(Resource.Id.item);
            Icon = view.FindViewById<AppCompatImageView>(Resource.Id.item_icon);
            Name = view.FindViewById<AppCompatTextView>(Resource.Id.item_name);
            Checkbox = view.FindViewById<AppCompatCheckBox>(Resource.Id.item_check);
            // Checkbox clicks go to the holder's click handling. The lookup above has to find the
            // checkbox, because this call has no null check.
            Checkbox.SetOnClickListener(this);
        }

        /// <summary>
        /// Header rows use this overload with stickyHeader set to true; the rest of the setup is
        /// the same.
        /// </summary>
        public GenericItemHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            LayoutRoot = view.FindViewById<ConstraintLayout>(Resource.Id.item);
            Icon = view.FindViewById<AppCompatImageView>(Resource.Id.item_icon);
            Name = view.FindViewById<AppCompatTextView>(Resource.Id.item_name);
            Checkbox = view.FindViewById<AppCompatCheckBox>(Resource.Id.item_check);
            Checkbox.SetOnClickListener(this);
        }
    }
}
