/*
 * Supplies the chat activity's root layout, blocked-messaging note, message area and reply bar
 * through a chat binding that each SetContentView overload rebuilds before the base call. The chat
 * activity roots its emoji popup at ChatLayout, anchors snackbars on ChatMessages and swaps the
 * reply bar and note in OnResume.
 */
using Android.Support.Constraints;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Bellanex.Client.AndroidClient.Activities
{
	public partial class Chat
	{
		Binding.chat layoutBinding;

		public override void SetContentView(View view)
		{
			layoutBinding = new Binding.chat(view, null);
			base.SetContentView(view);
		}

		public override void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			layoutBinding = new Binding.chat(view, null);
			base.SetContentView(view, @params);
		}

		public override void SetContentView(int layoutResID)
		{
			layoutBinding = new Binding.chat(this, null);
			base.SetContentView(layoutResID);
		}

		public ConstraintLayout ChatLayout => layoutBinding?.ChatLayout;

		public AppCompatTextView ChatBlockedNote => layoutBinding?.ChatBlockedNote;

		public RelativeLayout ChatMessages => layoutBinding?.ChatMessages;

		public ConstraintLayout ChatReplyBar => layoutBinding?.ChatReplyBar;
	}
}
