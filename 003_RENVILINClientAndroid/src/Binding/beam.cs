/*
 * Binds the beam layout, which shows a tip text, a barcode image, a loading bar and a close
 * button. Every property resolves its view through LayoutBinding.FindView with a hard-coded id,
 * the expected type and its own backing field by reference. Beyond those four fields the binding
 * holds no state and does no work of its own.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.beam</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class beam : LayoutBinding
    {
        private Android.Support.V7.Widget.AppCompatTextView __Tip;

        private Android.Support.V7.Widget.AppCompatImageView __Barcode;

        private Android.Support.V4.Widget.ContentLoadingProgressBar __ProgressBar;

        private Android.Support.Design.Button.MaterialButton __CloseButton;

        /// <summary>
        /// The activity overload. Both overloads just call the base constructor, which receives the
        /// handler as null when none is given.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public beam(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public beam(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.AppCompatTextView Tip
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362099, ref this.__Tip);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView Barcode
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362100, ref this.__Barcode);
            }
        }

        public Android.Support.V4.Widget.ContentLoadingProgressBar ProgressBar
        {
            get
            {
                // Id 2131362101 also appears in link_handler's ProgressBar, typed there as
                // MaterialProgressBar. Here it is a ContentLoadingProgressBar, so the two
                // properties are not interchangeable even though they share an id.
                return this.FindView<Android.Support.V4.Widget.ContentLoadingProgressBar>(2131362101, ref this.__ProgressBar);
            }
        }

        public Android.Support.Design.Button.MaterialButton CloseButton
        {
            get
            {
                // CloseButton's id 2131362102 directly follows the progress bar's id; the getters
                // of this class use four consecutive ids from 2131362099 up.
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362102, ref this.__CloseButton);
            }
        }
    }
}
