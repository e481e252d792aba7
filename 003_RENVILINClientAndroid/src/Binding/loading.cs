/*
 * Exposes the loading layout's lone ContentLoadingProgressBar as LoadingProgress, found through
 * LayoutBinding.FindView by a fixed id, with its field passed by reference.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.loading</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class loading : LayoutBinding
    {
        private Android.Support.V4.Widget.ContentLoadingProgressBar __LoadingProgress;

        /// <summary>
        /// Both constructor overloads just hand their root and optional handler to the base class.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public loading(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public loading(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V4.Widget.ContentLoadingProgressBar LoadingProgress
        {
            get
            {
                // Each read repeats the FindView call with id 2131362344.
                return this.FindView<Android.Support.V4.Widget.ContentLoadingProgressBar>(2131362344, ref this.__LoadingProgress);
            }
        }
    }
}
