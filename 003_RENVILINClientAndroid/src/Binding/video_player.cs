/*
 * Binds the video_player layout: an ExoPlayer PlayerView plus cancel, retake and confirm buttons.
 * Each getter calls LayoutBinding.FindView with a fixed id, the expected type and its backing
 * field by reference. The three button ids equal those in picture_scratch_pad.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.video_player</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class video_player : LayoutBinding
    {
        /// <summary>
        /// Typed as ExoPlayer's PlayerView. Any player attached to it is set by callers on the
        /// returned view, not by this binding.
        /// </summary>
        private Com.Google.Android.Exoplayer2.UI.PlayerView __PlayerView;

        private Android.Support.Design.Button.MaterialButton __CancelButton;

        private Android.Support.Design.Button.MaterialButton __RetakeButton;

        private Android.Support.Design.Button.MaterialButton __ConfirmButton;

        /// <summary>
        /// Forwards the activity root and the optional handler to the base class; the Preserve
        /// attribute keeps the constructor while the type is kept.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public video_player(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public video_player(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Com.Google.Android.Exoplayer2.UI.PlayerView PlayerView
        {
            get
            {
                return this.FindView<Com.Google.Android.Exoplayer2.UI.PlayerView>(2131362389, ref this.__PlayerView);
            }
        }

        public Android.Support.Design.Button.MaterialButton CancelButton
        {
            get
            {
                // Like every getter here, this repeats FindView on each read, passing
                // __CancelButton so the found view can be written back.
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362373, ref this.__CancelButton);
            }
        }

        public Android.Support.Design.Button.MaterialButton RetakeButton
        {
            get
            {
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
