/*
 * Binds the picture_scratch_pad layout: an image preview, a text view named MessageButton, and
 * cancel, retake and confirm buttons. Each getter calls LayoutBinding.FindView with a fixed id,
 * the expected type and its own backing field by reference. The cancel, retake and confirm ids
 * match the same three properties in video_player.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.picture_scratch_pad</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class picture_scratch_pad : LayoutBinding
    {
        private Android.Support.V7.Widget.AppCompatImageView __ImagePreview;

        /// <summary>
        /// MessageButton is typed AppCompatTextView here, while user_info binds the same id
        /// 2131362372 as a MaterialButton; each type belongs to its own binding.
        /// </summary>
        private Android.Support.V7.Widget.AppCompatTextView __MessageButton;

        private Android.Support.Design.Button.MaterialButton __CancelButton;

        private Android.Support.Design.Button.MaterialButton __RetakeButton;

        private Android.Support.Design.Button.MaterialButton __ConfirmButton;

        /// <summary>
        /// Forwards the activity and the optional handler, null by default, to LayoutBinding.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public picture_scratch_pad(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public picture_scratch_pad(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.AppCompatImageView ImagePreview
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362371, ref this.__ImagePreview);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView MessageButton
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362372, ref this.__MessageButton);
            }
        }

        public Android.Support.Design.Button.MaterialButton CancelButton
        {
            get
            {
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362373, ref this.__CancelButton);
            }
        }

        public Android.Support.Design.Button.MaterialButton RetakeButton
        {
            get
            {
                // Retake and confirm sit on ids 2131362374 and 2131362375, right after cancel's
                // 2131362373.
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362374, ref this.__RetakeButton);
            }
        }

        public Android.Support.Design.Button.MaterialButton ConfirmButton
        {
            get
            {
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362375, ref this.__ConfirmButton);
            }
        }
    }
}
