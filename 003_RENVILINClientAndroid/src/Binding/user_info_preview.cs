/*
 * Binds the user_info_preview layout: a contact card with a profile picture, nickname, mobile text
 * and a friend-request message, plus a RecyclerView of options. Each getter calls
 * LayoutBinding.FindView with a fixed id, the expected view type and the matching private field by
 * reference. The two constructors only forward their arguments.
 */
using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.user_info_preview</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class user_info_preview : LayoutBinding
    {
        private Android.Support.V7.Widget.CardView __ContactCard;

        private Android.Support.V7.Widget.AppCompatImageView __ProfilePicture;

        private Android.Support.V7.Widget.AppCompatTextView __ProfileNickname;

        private Android.Support.V7.Widget.AppCompatTextView __ProfileMobile;

        private Android.Support.V7.Widget.AppCompatTextView __FriendRequestMessage;

        /// <summary>
        /// OptionsList uses id 2131362350, while user_info's session list uses 2131362430, so the
        /// two option lists are distinct views.
        /// </summary>
        private Android.Support.V7.Widget.RecyclerView __OptionsList;

        /// <summary>
        /// Passes the activity root and the optional handler, null by default, unchanged to
        /// LayoutBinding.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public user_info_preview(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public user_info_preview(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.CardView ContactCard
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.CardView>(2131362345, ref this.__ContactCard);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView ProfilePicture
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362346, ref this.__ProfilePicture);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView ProfileNickname
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362347, ref this.__ProfileNickname);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView ProfileMobile
        {
            get
            {
                // ProfilePicture, ProfileNickname and ProfileMobile use the consecutive ids
                // 2131362346 to 2131362348, right after ContactCard's 2131362345.
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362348, ref this.__ProfileMobile);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView FriendRequestMessage
        {
            get
            {
                // FriendRequestMessage uses id 2131362432, outside the consecutive run used by the
                // card's other views.
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362432, ref this.__FriendRequestMessage);
            }
        }

        public Android.Support.V7.Widget.RecyclerView OptionsList
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.RecyclerView>(2131362350, ref this.__OptionsList);
            }
        }
    }
}
