/*
 * Row for an extra action entry with a tinted vector icon and a text, where CallbackCode is the
 * only identity. BindViewHolder writes through the R binding of an ExtraItemViewHolder. Equals
 * compares only CallbackCode, so two entries with the same code are one item to the adapter even
 * if their icon or text differ.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using Client.AndroidClient.Utilities;
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.Items;
    using System.Collections.Generic;

    class ExtraItem : AbstractFlexibleItem
    {
        public override int LayoutRes => Resource.Layout.item_extra;

        public int IconResource { get; }

        public int TintResource { get; }

        public string Text { get; }

        public int CallbackCode { get; }

        public ExtraItem(int iconResource, int tintResource, string text, int callback)
        {
            IconResource = iconResource;
            TintResource = tintResource;
            Text = text;
            CallbackCode = callback;
        }

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            // A holder of another type, or one without a binding, leaves the row untouched.
            var holder = viewHolder as ExtraItemViewHolder;
            var view = holder?.R;
            if(view == null) return;
            // The icon is tinted with TintResource on every bind, because the tint needs the
            // view's context, which only exists here.
            view.ExtraItemIcon.SetImageDrawable(UIHelpers.TintVectorDrawable(view.ExtraItemIcon.Context, IconResource, TintResource));
            view.ExtraItemTitle.Text = Text;
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new ExtraItemViewHolder(view, adapter);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            return obj is ExtraItem e && CallbackCode == e.CallbackCode;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
