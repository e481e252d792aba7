/*
 * Gives typed handles to the camera layout: a CameraView preview from the OtaliaStudios library, a
 * tooltip, camera and microphone indicator images, and two floating buttons for shooting and
 * switching mode. Each of the six getters calls LayoutBinding.FindView with a fixed id and the
 * expected type, passing the matching private field by reference. The constructors here look
 * nothing up themselves; lookups start from property reads.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.camera</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class camera : LayoutBinding
    {
        /// <summary>
        /// Typed as the third-party CameraView class, so that library has to be referenced for this
        /// binding to compile.
        /// </summary>
        private OtaliaStudios.CameraView.CameraView __CameraPreview;

        private Android.Support.V7.Widget.AppCompatTextView __Tooltip;

        private Android.Support.V7.Widget.AppCompatImageView __CameraIndicator;

        private Android.Support.V7.Widget.AppCompatImageView __MicIndicator;

        private Android.Support.Design.Widget.FloatingActionButton __Shoot;

        private Android.Support.Design.Widget.FloatingActionButton __SwitchMode;

        /// <summary>
        /// Forwards the activity and the optional not-found handler, null by default, to
        /// LayoutBinding. The Preserve attribute keeps the constructor when the type survives
        /// linking.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public camera(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public camera(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public OtaliaStudios.CameraView.CameraView CameraPreview
        {
            get
            {
                return this.FindView<OtaliaStudios.CameraView.CameraView>(2131362202, ref this.__CameraPreview);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView Tooltip
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362203, ref this.__Tooltip);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView CameraIndicator
        {
            get
            {
                // CameraIndicator and MicIndicator share a type and sit on consecutive ids,
                // 2131362204 and 2131362205. Swapping the ids would still compile but bind each
                // property to the other image.
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362204, ref this.__CameraIndicator);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView MicIndicator
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362205, ref this.__MicIndicator);
            }
        }

        public Android.Support.Design.Widget.FloatingActionButton Shoot
        {
            get
            {
                // Shoot and SwitchMode are both FloatingActionButtons, told apart only by ids
                // 2131362206 and 2131362207.
                return this.FindView<Android.Support.Design.Widget.FloatingActionButton>(2131362206, ref this.__Shoot);
            }
        }

        public Android.Support.Design.Widget.FloatingActionButton SwitchMode
        {
            get
            {
                return this.FindView<Android.Support.Design.Widget.FloatingActionButton>(2131362207, ref this.__SwitchMode);
            }
        }
    }
}
