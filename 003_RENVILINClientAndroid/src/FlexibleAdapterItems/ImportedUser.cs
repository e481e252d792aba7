/*
 * Row for a contact imported by phone number, shown in the generic item layout with a tinted
 * contact icon and no checkbox. Equals and GetHashCode use only the mobile number as identity.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using Android.Net;
    using Client.AndroidClient.Utilities;
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.Items;
    using System.Collections.Generic;

    public sealed class ImportedUser : AbstractFlexibleItem
    {
        public string Name { get; }

        public string Mobile { get; }

        /// <summary>
        /// Mobile must not be null, because GetHashCode hashes it directly.
        /// </summary>
        public ImportedUser(string mobile, string name = null, Uri avatar = null)
        {
            Mobile = mobile;
            Name = name;
            Selectable = false;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            if (viewHolder is GenericItemHolder holder)
            {
                holder.Icon.SetImageDrawable(UIHelpers.TintVectorDrawable(holder.Icon.Context, Resource.Drawable.ContactIcon, Resource.Color.fixedAccentColor));
                // A null name shows just the number, otherwise the row reads "name (number)": name
                // "A" and mobile "123" give "A (123)". An empty name is not null, so it gives "
                // (123)".
                holder.Name.Text = (Name == null ? Mobile : Name + " (" + Mobile + ")");
                holder.Checkbox.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            return obj is ImportedUser e && Mobile == e.Mobile;
        }

        public override int GetHashCode()
        {
            return Mobile.GetHashCode(System.StringComparison.Ordinal);
        }
    }
}
