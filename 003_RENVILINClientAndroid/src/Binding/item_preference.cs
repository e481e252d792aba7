/*
 * Binds the item_preference layout, a row with an icon, a title, a description and a SwitchCompat
 * toggle. Every property resolves its view through LayoutBinding.FindView, using a constant id,
 * the expected type and its backing field by reference. The binding keeps only those four fields
 * and adds no behaviour, so toggling or reading the switch is done on the returned widget.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.item_preference</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class item_preference : LayoutBinding
    {
        private Android.Support.V7.Widget.AppCompatImageView __SwitchIcon;

        private Android.Support.V7.Widget.AppCompatTextView __SwitchTitle;

        private Android.Support.V7.Widget.AppCompatTextView __SwitchDescription;

        private Android.Support.V7.Widget.SwitchCompat __SwitchWidget;

        /// <summary>
        /// Both overloads only pass the root and the optional handler, null by default, on to
        /// LayoutBinding.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public item_preference(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public item_preference(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.AppCompatImageView SwitchIcon
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362333, ref this.__SwitchIcon);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView SwitchTitle
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362334, ref this.__SwitchTitle);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView SwitchDescription
        {
            get
            {
                // Title and description are both AppCompatTextView; only ids 2131362334 and
                // 2131362335 tell them apart.
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362335, ref this.__SwitchDescription);
            }
        }

        public Android.Support.V7.Widget.SwitchCompat SwitchWidget
        {
            get
            {
                // SwitchWidget is typed SwitchCompat, so its checked state and listeners come from
                // that support-library class.
                return this.FindView<Android.Support.V7.Widget.SwitchCompat>(2131362336, ref this.__SwitchWidget);
            }
        }
    }
}
