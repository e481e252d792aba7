/*
 * Gives typed access to a received announcement row: the sender nickname, a profile image, and the
 * announcement's title and body text views. Each is looked up by Resource.Id through FindView,
 * with its backing field passed by reference.
 */
namespace Binding {
	// Generated from announcement_received.xml
	internal sealed class announcement_received: Xamarin.Android.Design.LayoutBinding {
		/// <summary>
		/// All four message_ ids here also appear in announcement_sent, so code that handles both
		/// row kinds can read these views by the same names from either binding.
		/// </summary>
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

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public announcement_received (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// The View overload suits a row root, such as an inflated list item, rather than an
		/// Activity.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public announcement_received (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
