/*
 * Gives typed access to the expanded announcement layout: a card with title and body text views
 * and three action buttons, ViewResponses, HideButton and ReplyButton. Each is fetched by its
 * Resource.Id through FindView and held in a private backing field passed by reference.
 */
namespace Binding {
	// Generated from announcement_expanded.xml
	internal sealed class announcement_expanded: Xamarin.Android.Design.LayoutBinding {
		public Android.Support.V7.Widget.CardView AnnouncementCard {
			get {
				return this.FindView (global::Resource.Id.AnnouncementCard, ref __AnnouncementCard);
			}
		}
		private Android.Support.V7.Widget.CardView __AnnouncementCard;
		/// <summary>
		/// Uses the same id names as announcement_editor but is typed as text views rather than
		/// input layouts. A binding must therefore match the layout it was inflated with.
		/// </summary>
		public Android.Support.V7.Widget.AppCompatTextView AnnouncementTitle {
			get {
				return this.FindView (global::Resource.Id.AnnouncementTitle, ref __AnnouncementTitle);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __AnnouncementTitle;
		public Android.Support.V7.Widget.AppCompatTextView AnnouncementBody {
			get {
				return this.FindView (global::Resource.Id.AnnouncementBody, ref __AnnouncementBody);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __AnnouncementBody;
		public Android.Support.Design.Button.MaterialButton ViewResponses {
			get {
				return this.FindView (global::Resource.Id.ViewResponses, ref __ViewResponses);
			}
		}
		private Android.Support.Design.Button.MaterialButton __ViewResponses;
		public Android.Support.Design.Button.MaterialButton HideButton {
			get {
				return this.FindView (global::Resource.Id.HideButton, ref __HideButton);
			}
		}
		private Android.Support.Design.Button.MaterialButton __HideButton;
		public Android.Support.Design.Button.MaterialButton ReplyButton {
			get {
				return this.FindView (global::Resource.Id.ReplyButton, ref __ReplyButton);
			}
		}
		private Android.Support.Design.Button.MaterialButton __ReplyButton;

		/// <summary>
		/// Both constructors forward the root and the optional not-found handler unchanged to the
		/// base class.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public announcement_expanded (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public announcement_expanded (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
