/*
 * Binds the barcode_scanner layout's help text and flashlight button to typed properties. Each
 * getter asks LayoutBinding.FindView for a fixed id and view type, passing its private field by
 * reference so the field can hold what was found.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.barcode_scanner</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class barcode_scanner : LayoutBinding
    {
        private Android.Support.V7.Widget.AppCompatTextView __ScannerHelp;

        private Android.Support.Design.Widget.FloatingActionButton __Flashlight;

        /// <summary>
        /// Forwards an activity root and an optional not-found handler to the base class. The
        /// attribute keeps this constructor from being stripped by the linker while the type itself
        /// is kept.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public barcode_scanner(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public barcode_scanner(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.AppCompatTextView ScannerHelp
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362097, ref this.__ScannerHelp);
            }
        }

        public Android.Support.Design.Widget.FloatingActionButton Flashlight
        {
            get
            {
                // Flashlight is a FloatingActionButton, so the field and the type argument both
                // name that class; they change together if the layout changes.
                return this.FindView<Android.Support.Design.Widget.FloatingActionButton>(2131362098, ref this.__Flashlight);
            }
        }
    }
}
