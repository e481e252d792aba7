/*
 * Gives typed access to a sent announcement row. It has the same nickname, profile, title and body
 * views as a received row, plus the message_announcement container, a message_status progress bar
 * and a message_resend image. Each property looks up its view by Resource.Id through FindView and
 * keeps it in a private backing field passed by reference.
 */
namespace Binding {
	// Generated from announcement_sent.xml
	internal sealed class announcement_sent: Xamarin.Android.Design.LayoutBinding {
		public Android.Support.V7.Widget.AppCompatTextView message_nickname {
			get {
				return this.FindView (global::Resource.Id.message_nickname, ref __message_nickname);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __message_nickname;
		public Android.Support.V7.Widget.AppCompatImageView message_profile {
			get {
				return this.FindView (global::Resource.Id.message_profile, ref __message_profile);
			}
		}
		private Android.Support.V7.Widget.AppCompatImageView __message_profile;
		/// <summary>
		/// Unlike announcement_received, this binding exposes the LinearLayout for the announcement
		/// block, so that block can be handled as one view.
		/// </summary>
		public Android.Widget.LinearLayout message_announcement {
			get {
				return this.FindView (global::Resource.Id.message_announcement, ref __message_announcement);
			}
		}
		private Android.Widget.LinearLayout __message_announcement;
		public Android.Support.V7.Widget.AppCompatTextView message_announcement_title {
			get {
				return this.FindView (global::Resource.Id.message_announcement_title, ref __message_announcement_title);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __message_announcement_title;
		public Android.Support.V7.Widget.AppCompatTextView message_announcement_body {
			get {
				return this.FindView (global::Resource.Id.message_announcement_body, ref __message_announcement_body);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __message_announcement_body;
		/// <summary>
		/// message_status and message_resend carry no state in this class. Which of them a row
		/// shows, and when, is set by the code that uses the binding.
		/// </summary>
		public Android.Widget.ProgressBar message_status {
			get {
				return this.FindView (global::Resource.Id.message_status, ref __message_status);
			}
		}
		private Android.Widget.ProgressBar __message_status;
		public Android.Support.V7.Widget.AppCompatImageView message_resend {
			get {
				return this.FindView (global::Resource.Id.message_resend, ref __message_resend);
			}
		}
		private Android.Support.V7.Widget.AppCompatImageView __message_resend;

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public announcement_sent (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Same forwarding as the Activity overload, for a row view root.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public announcement_sent (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
