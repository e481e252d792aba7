/*
 * Binds the user_info layout: a RecyclerView of session options, message, clear-history and
 * delete-contact buttons, and a profile card. Each getter calls LayoutBinding.FindView with a
 * fixed id, the expected type and its backing field by reference.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.user_info</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class user_info : LayoutBinding
    {
        /// <summary>
        /// SessionOptionsList is a RecyclerView, so its rows come from an adapter set on the
        /// returned view, not from this binding.
        /// </summary>
        private Android.Support.V7.Widget.RecyclerView __SessionOptionsList;

        private Android.Support.Design.Button.MaterialButton __MessageButton;

        private Android.Support.Design.Button.MaterialButton __ClearHistoryButton;

        private Android.Support.Design.Button.MaterialButton __DeleteContactButton;

        private Android.Support.V7.Widget.CardView __ProfileCard;

        /// <summary>
        /// Forwards the activity and the optional not-found handler to the base class; the body is
        /// empty.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public user_info(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public user_info(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.RecyclerView SessionOptionsList
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.RecyclerView>(2131362430, ref this.__SessionOptionsList);
            }
        }

        public Android.Support.Design.Button.MaterialButton MessageButton
        {
            get
            {
                // Id 2131362372 is shared with picture_scratch_pad, which types it as
                // AppCompatTextView; here it is a MaterialButton.
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362372, ref this.__MessageButton);
            }
        }

        public Android.Support.Design.Button.MaterialButton ClearHistoryButton
        {
            get
            {
                // ClearHistoryButton and DeleteContactButton are both MaterialButtons, told apart
                // only by ids 2131362292 and 2131362431.
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362292, ref this.__ClearHistoryButton);
            }
        }

        public Android.Support.Design.Button.MaterialButton DeleteContactButton
        {
            get
            {
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362431, ref this.__DeleteContactButton);
            }
        }

        public Android.Support.V7.Widget.CardView ProfileCard
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.CardView>(2131362429, ref this.__ProfileCard);
            }
        }
    }
}
