/*
 * View holder for friend request rows that keeps the item_friend_request binding in R. Clicks on
 * the icon, title, message and accept button are routed to the holder's own click handling. Each
 * widget is wired through a null check, so a layout that lacks one of them still builds.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using Android.Views;
    using FendaVik.FlexibleAdapter;
    using Binding;

    public class FriendRequestHolder : FendaVik.FlexibleAdapter.ViewHolders.FlexibleViewHolder
    {
        internal item_friend_request R;

        /// <summary>
        /// Used by the runtime to rebuild the managed peer from a Java handle. R stays unset on
        /// this path.
        /// </summary>
        public FriendRequestHolder(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public FriendRequestHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            R = new item_friend_request(view);
            R.ProfileIcon?.SetOnClickListener(this);
            R.RequestTitle?.SetOnClickListener(this);
            R.RequestMessage?.SetOnClickListener(this);
            R.AcceptButton?.SetOnClickListener(this);
        }

        /// <summary>
        /// Same setup as the two-argument constructor, with the sticky header flag passed on to the
        /// base.
        /// </summary>
        public FriendRequestHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            R = new item_friend_request(view);
            R.ProfileIcon?.SetOnClickListener(this);
            R.RequestTitle?.SetOnClickListener(this);
            R.RequestMessage?.SetOnClickListener(this);
            R.AcceptButton?.SetOnClickListener(this);
        }
    }
}
