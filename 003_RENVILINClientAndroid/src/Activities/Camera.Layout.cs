/*
 * Exposes the camera screen's preview, tooltip, microphone indicator and shoot and mode buttons
 * through a camera binding. Each SetContentView overload replaces the binding before delegating to
 * the base method, binding to the supplied view or, for a resource id, to the activity; the
 * properties read through it and are null before that.
 */
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using OtaliaStudios.CameraView;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class Camera
    {
        Binding.camera layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.camera(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.camera(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.camera(this, null);
            base.SetContentView(layoutResID);
        }

        public CameraView CameraPreview => layoutBinding?.CameraPreview;

        public AppCompatTextView Tooltip => layoutBinding?.Tooltip;

        public AppCompatImageView MicIndicator => layoutBinding?.MicIndicator;

        public FloatingActionButton Shoot => layoutBinding?.Shoot;

        public FloatingActionButton SwitchMode => layoutBinding?.SwitchMode;
    }
}
