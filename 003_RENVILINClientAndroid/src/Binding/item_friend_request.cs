/*
 * Gives typed access to one friend-request row: a profile image, an accept button, and title and
 * message texts. Each property resolves its view through the base FindView by resource id, passing
 * its private field by reference. The row can be wrapped from an Activity or a View root, and the
 * optional handler for missing ids goes to the base unchanged.
 */
namespace Binding {
	// Generated from item_friend_request.xml
	internal sealed class item_friend_request: Xamarin.Android.Design.LayoutBinding {
		public Android.Support.V7.Widget.AppCompatImageView ProfileIcon {
			get {
				return this.FindView (global::Resource.Id.ProfileIcon, ref __ProfileIcon);
			}
		}
		private Android.Support.V7.Widget.AppCompatImageView __ProfileIcon;
		/// <summary>
		/// The accept button is a Material button, unlike the plain AppCompat image and text views
		/// around it.
		/// </summary>
		public Android.Support.Design.Button.MaterialButton AcceptButton {
			get {
				return this.FindView (global::Resource.Id.AcceptButton, ref __AcceptButton);
			}
		}
		private Android.Support.Design.Button.MaterialButton __AcceptButton;
		public Android.Support.V7.Widget.AppCompatTextView RequestTitle {
			get {
				return this.FindView (global::Resource.Id.RequestTitle, ref __RequestTitle);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __RequestTitle;
		public Android.Support.V7.Widget.AppCompatTextView RequestMessage {
			get {
				return this.FindView (global::Resource.Id.RequestMessage, ref __RequestMessage);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __RequestMessage;

		/// <summary>
		/// Conditional preservation keeps this constructor as long as the type is kept.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public item_friend_request (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public item_friend_request (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
