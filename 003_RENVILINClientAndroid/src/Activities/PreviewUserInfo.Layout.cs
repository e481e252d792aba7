/*
 * Gives PreviewUserInfo a user_info_preview binding whenever its content is set, and reads the
 * profile views, the friend request message and the options list through it; each accessor is null
 * until a SetContentView overload has run.
 */
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
	public partial class PreviewUserInfo
	{
		/// <summary>
		/// Every SetContentView call replaces this, so the accessors follow the latest content.
		/// </summary>
		Binding.user_info_preview layoutBinding;

		public override void SetContentView(View view)
		{
			layoutBinding = new Binding.user_info_preview(view, null);
			base.SetContentView(view);
		}

		public override void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			layoutBinding = new Binding.user_info_preview(view, null);
			base.SetContentView(view, @params);
		}

		public override void SetContentView(int layoutResID)
		{
			layoutBinding = new Binding.user_info_preview(this, null);
			base.SetContentView(layoutResID);
		}

		public AppCompatImageView ProfilePicture => layoutBinding?.ProfilePicture;

		public AppCompatTextView ProfileNickname => layoutBinding?.ProfileNickname;

		public AppCompatTextView ProfileMobile => layoutBinding?.ProfileMobile;

		public AppCompatTextView FriendRequestMessage => layoutBinding?.FriendRequestMessage;

		public RecyclerView OptionsList => layoutBinding?.OptionsList;
	}
}
