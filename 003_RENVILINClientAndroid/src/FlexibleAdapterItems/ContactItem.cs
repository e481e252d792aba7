/*
 * A list row that shows a tinted icon beside a line of text, plus the view holder that keeps that
 * row's generated bindings. The adapter takes the layout from LayoutRes and wraps the inflated
 * view in a ContactItemViewHolder through CreateViewHolder. BindViewHolder then fills the icon and
 * title from values fixed at construction.
 */
using System.Collections.Generic;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using FendaVik.FlexibleAdapter.ViewHolders;
using Android.Views;
using Binding;
using Bellanex.Client.AndroidClient.Utilities;
using Android.Widget;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    internal class ContactItem : AbstractFlexibleItem
    {
        public override int LayoutRes => Resource.Layout.item_contact;
        public int IconResource { get; }
        public int TintResource { get; }
        public string Text { get; }
        public int CallbackCode { get; }
        public ContactItem(int iconResource, int tintResource, string text, int callback)
        {
            IconResource = iconResource;
            TintResource = tintResource;
            Text = text;
            CallbackCode = callback;
        }
        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            // Binding is skipped when the holder is of another type or its R field is not an
            // item_contact, so the row keeps its inflated defaults.
            if (viewHolder is ContactItemViewHolder holder && holder.R is item_contact R)
            {
                R.ExtraItemIcon.SetImageDrawable(UIHelpers.TintVectorDrawable(R.ExtraItemIcon.Context, IconResource, TintResource));
                R.ExtraItemTitle.Text = Text;
            }
        }
        public override Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter)
            => new ContactItemViewHolder(view, adapter);
        /// <summary>
        /// Only CallbackCode decides identity: two items with the same code but different icon or
        /// text count as the same item to the adapter.
        /// </summary>
        public override bool Equals(Java.Lang.Object obj)
            => obj is ContactItem item && CallbackCode == item.CallbackCode;
        public override string ToString()
            => Text;
    }

    internal class ContactItemViewHolder : FlexibleViewHolder
    {
        /// <summary>
        /// Built from the row view in both constructors, so it is set before any bind reads it.
        /// </summary>
        public item_contact R;
        public ContactItemViewHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            R = new item_contact(view);
        }
        public ContactItemViewHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            R = new item_contact(view);
        }
    }
}
