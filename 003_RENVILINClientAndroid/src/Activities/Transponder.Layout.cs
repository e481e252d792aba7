/*
 * Gives Transponder a binding of the beam layout on every SetContentView call and reads four views
 * through it: a tip text, a barcode image, a loading progress bar and a close button.
 */
using Android.Support.Design.Button;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class Transponder
    {
        Binding.beam layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.beam(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.beam(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.beam(this, null);
            base.SetContentView(layoutResID);
        }

        public AppCompatTextView Tip => layoutBinding?.Tip;

        public AppCompatImageView Barcode => layoutBinding?.Barcode;

        /// <summary>
        /// The type here is ContentLoadingProgressBar, unlike the plain and material ProgressBar
        /// members of other bindings that share the ProgressBar name.
        /// </summary>
        public ContentLoadingProgressBar ProgressBar => layoutBinding?.ProgressBar;

        public MaterialButton CloseButton => layoutBinding?.CloseButton;
    }
}
