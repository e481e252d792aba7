/*
 * Binds the link_handler layout's progress bar, app icon and notes text. Each getter calls
 * LayoutBinding.FindView with a fixed id, the expected type and the matching private field by
 * reference.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.link_handler</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class link_handler : LayoutBinding
    {
        /// <summary>
        /// This progress bar is a MaterialProgressBar, although its id 2131362101 is the one beam
        /// binds as a ContentLoadingProgressBar; each binding declares the type for its own layout.
        /// </summary>
        private ZhangHai.MaterialProgressBar.MaterialProgressBar __ProgressBar;

        private Android.Support.V7.Widget.AppCompatImageView __AppIcon;

        private Android.Support.V7.Widget.AppCompatTextView __AppLinkNotes;

        /// <summary>
        /// Forwards the activity root and the optional not-found handler to LayoutBinding without
        /// further work.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public link_handler(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public link_handler(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public ZhangHai.MaterialProgressBar.MaterialProgressBar ProgressBar
        {
            get
            {
                return this.FindView<ZhangHai.MaterialProgressBar.MaterialProgressBar>(2131362101, ref this.__ProgressBar);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView AppIcon
        {
            get
            {
                // AppIcon uses id 2131362042, which no other binding in these files reads.
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362042, ref this.__AppIcon);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView AppLinkNotes
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362343, ref this.__AppLinkNotes);
            }
        }
    }
}
