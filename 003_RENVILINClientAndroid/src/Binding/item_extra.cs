/*
 * Binds the item_extra layout's icon and title so callers can reach both views by name. Each
 * getter calls LayoutBinding.FindView with a fixed id, the expected view type and its own private
 * field by reference.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.item_extra</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class item_extra : LayoutBinding
    {
        private Android.Support.V7.Widget.AppCompatImageView __ExtraItemIcon;

        private Android.Support.V7.Widget.AppCompatTextView __ExtraItemTitle;

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public item_extra(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        /// <summary>
        /// Takes a view root, which allows one binding per inflated item view. The handler, when
        /// given, goes unchanged to the base class.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public item_extra(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.AppCompatImageView ExtraItemIcon
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362314, ref this.__ExtraItemIcon);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView ExtraItemTitle
        {
            get
            {
                // Reading the title again repeats the FindView call with the same field; nothing
                // in this class clears the field.
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362315, ref this.__ExtraItemTitle);
            }
        }
    }
}
