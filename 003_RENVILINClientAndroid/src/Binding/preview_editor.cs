/*
 * Binds the preview_editor layout, which pairs an editing area with a preview area. Each area has
 * a header text, a ScrollView and an inner block: an edit box on one side and a text view on the
 * other. Every property resolves its view through LayoutBinding.FindView with a fixed id, the
 * expected type and its backing field by reference.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.preview_editor</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class preview_editor : LayoutBinding
    {
        private Android.Support.V7.Widget.AppCompatTextView __EditorHeader;

        /// <summary>
        /// RichTextEditor is a plain Android ScrollView, not a support-library class.
        /// </summary>
        private Android.Widget.ScrollView __RichTextEditor;

        private Android.Support.V7.Widget.AppCompatEditText __EditBlock;

        private Android.Support.V7.Widget.AppCompatTextView __PreviewHeader;

        private Android.Widget.ScrollView __RichTextPreview;

        private Android.Support.V7.Widget.AppCompatTextView __PreviewBlock;

        /// <summary>
        /// Both constructors forward their root and optional handler to LayoutBinding and do
        /// nothing else.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public preview_editor(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public preview_editor(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.AppCompatTextView EditorHeader
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362381, ref this.__EditorHeader);
            }
        }

        public Android.Widget.ScrollView RichTextEditor
        {
            get
            {
                return this.FindView<Android.Widget.ScrollView>(2131362382, ref this.__RichTextEditor);
            }
        }

        public Android.Support.V7.Widget.AppCompatEditText EditBlock
        {
            get
            {
                // The ids are not in declaration order: EditBlock uses 2131362384, while
                // PreviewHeader, declared after it, uses 2131362383. The id in each getter, not
                // the property's position, decides which view is found.
                return this.FindView<Android.Support.V7.Widget.AppCompatEditText>(2131362384, ref this.__EditBlock);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView PreviewHeader
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362383, ref this.__PreviewHeader);
            }
        }

        public Android.Widget.ScrollView RichTextPreview
        {
            get
            {
                return this.FindView<Android.Widget.ScrollView>(2131362385, ref this.__RichTextPreview);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView PreviewBlock
        {
            get
            {
                // PreviewBlock is typed AppCompatTextView, so preview content is set on that view
                // by callers.
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362386, ref this.__PreviewBlock);
            }
        }
    }
}
