/*
 * Binds the files_received layout, a message row held in a ConstraintLayout called message, with a
 * sender nickname, a profile image, a content image, a file icon and a file name. Each property
 * passes a fixed id, the expected type and its own backing field by reference to
 * LayoutBinding.FindView. The six ids are exactly those used by the first six properties of
 * files_sent, which adds status and resend views on top.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.files_received</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class files_received : LayoutBinding
    {
        /// <summary>
        /// Field names keep the lowercase underscore style of the layout ids, and each property
        /// drops only the two leading underscores.
        /// </summary>
        private Android.Support.Constraints.ConstraintLayout __message;

        private Android.Support.V7.Widget.AppCompatTextView __message_nickname;

        private Android.Support.V7.Widget.AppCompatImageView __message_profile;

        private Android.Support.V7.Widget.AppCompatImageView __message_content;

        private Android.Support.V7.Widget.AppCompatImageView __FileIcon;

        private Android.Support.V7.Widget.AppCompatTextView __FileName;

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public files_received(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        /// <summary>
        /// Takes any view as root, so a binding can be built over a single inflated row rather than
        /// a whole activity.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public files_received(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.Constraints.ConstraintLayout message
        {
            get
            {
                // Reading message returns the row's container. The other views are looked up
                // separately by their own ids, not through this property.
                return this.FindView<Android.Support.Constraints.ConstraintLayout>(2131362041, ref this.__message);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView message_nickname
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362090, ref this.__message_nickname);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView message_profile
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362091, ref this.__message_profile);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView message_content
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362271, ref this.__message_content);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView FileIcon
        {
            get
            {
                // FileIcon and FileName use ids 2131362272 and 2131362273, right after
                // message_content's 2131362271.
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362272, ref this.__FileIcon);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView FileName
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362273, ref this.__FileName);
            }
        }
    }
}
