/*
 * Exposes the single edit box of the alert_edit layout as Editor, found by id through
 * LayoutBinding.FindView and kept in a private field passed by reference.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.alert_edit</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class alert_edit : LayoutBinding
    {
        private Android.Support.V7.Widget.AppCompatEditText __Editor;

        /// <summary>
        /// Both constructors only forward the activity or view root, and the optional not-found
        /// handler that defaults to null, to LayoutBinding.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public alert_edit(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public alert_edit(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.AppCompatEditText Editor
        {
            get
            {
                // Each read repeats the FindView call with id 2131362070 and the same field.
                return this.FindView<Android.Support.V7.Widget.AppCompatEditText>(2131362070, ref this.__Editor);
            }
        }
    }
}
