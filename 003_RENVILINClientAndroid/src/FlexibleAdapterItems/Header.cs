/*
 * Sticky section header drawn in the generic item layout from resource ids for its icon, its name
 * string and its tint color. BindViewHolder resolves the string and the tinted icon through the
 * view's context and hides the checkbox. CreateViewHolder builds a GenericItemHolder in sticky
 * header mode.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using Client.AndroidClient.Utilities;
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.Items;
    using System.Collections.Generic;

    public sealed class Header : AbstractHeaderItem
    {
        public int IconResource { get; }

        public int NameResource { get; }

        public int ColorResource { get; }

        public Header(int iconResource, int nameResource, int colorResource)
        {
            IconResource = iconResource;
            NameResource = nameResource;
            ColorResource = colorResource;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            if (viewHolder is GenericItemHolder holder)
            {
                holder.Icon.SetImageDrawable(UIHelpers.TintVectorDrawable(holder.Icon.Context, IconResource, ColorResource));
                // The name is stored as a string resource id and resolved on each bind.
                holder.Name.Text = holder.Name.Context.GetString(NameResource);
                holder.Checkbox.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter, true);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            // Color is left out of both Equals and GetHashCode, so headers that differ only in
            // tint count as the same item.
            return obj is Header e && IconResource == e.IconResource && NameResource == e.NameResource;
        }

        public override int GetHashCode()
        {
            // Sum of the two resource ids that Equals compares, so equal headers always hash
            // alike.
            return IconResource.GetHashCode() + NameResource.GetHashCode();
        }
    }
}
