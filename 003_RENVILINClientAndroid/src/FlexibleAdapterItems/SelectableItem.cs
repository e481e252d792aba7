/*
 * Generic row with a tinted icon, a name and an optional checkbox, drawn with item_generic through
 * a GenericItemHolder. Selectable decides whether the checkbox is shown at all. IsSelected can
 * change after construction and sets the checkbox state on each bind.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.Client.AndroidClient.Utilities;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class SelectableItem : AbstractFlexibleItem
    {
        public int IconResource { get; }
        public int ColorResource { get; }
        public string Name { get; }
        public bool IsSelected { get; set; }

        public SelectableItem(int icon, int color, string name, bool selectable)
        {
            IconResource = icon;
            ColorResource = color;
            Name = name;
            Selectable = selectable;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            if (!(viewHolder is GenericItemHolder holder)) return;
            holder.Icon.SetImageDrawable(UIHelpers.TintVectorDrawable(holder.Icon.Context, IconResource,
                ColorResource));
            holder.Name.Text = Name;
            holder.Checkbox.Visibility = Selectable ? ViewStates.Visible : ViewStates.Gone;
            // Set on every bind so a recycled checkbox does not keep the previous item's state.
            holder.Checkbox.Checked = IsSelected;
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        public override bool Equals(Object obj)
        {
            // Equality uses only the icon and the name, so changing IsSelected does not turn the
            // item into a different row.
            return obj is SelectableItem other &&
                   this.IconResource == other.IconResource && this.Name == other.Name;
        }

        public override int GetHashCode()
        {
            // Joins the icon id and the name into one string, for example icon 42 with name "Math"
            // gives "42Math". Items equal under Equals produce the same string and therefore the
            // same hash.
            return $"{IconResource}{Name}".GetHashCode(StringComparison.Ordinal);
        }

        public override string ToString()
        {
            return "-";
        }
    }
}
