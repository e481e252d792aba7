/*
 * Gives TextEditor a preview_editor binding whenever its content is set and exposes the single
 * EditBlock text box through it.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class TextEditor
    {
        /// <summary>
        /// Null until the first SetContentView overload runs; each later call replaces it with a
        /// binding on the new content.
        /// </summary>
        Binding.preview_editor layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.preview_editor(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.preview_editor(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.preview_editor(this, null);
            base.SetContentView(layoutResID);
        }

        public AppCompatEditText EditBlock => layoutBinding?.EditBlock;
    }
}
