/*
 * Gives typed access to the views of a chat screen layout, each property resolving one resource id
 * against the Activity or View given to a constructor. Every getter passes its id and its private
 * backing field, by reference, to the base FindView, so the base can both read and write that
 * field. These fields are the only state the class holds, and the constructors look nothing up.
 */
namespace Binding {
	// Generated from chat.xml
	internal sealed class chat: Xamarin.Android.Design.LayoutBinding {
		public Android.Support.Constraints.ConstraintLayout ChatLayout {
			get {
				return this.FindView (global::Resource.Id.ChatLayout, ref __ChatLayout);
			}
		}
		/// <summary>
		/// Starts null and is reached only through the ref in the ChatLayout getter; each other
		/// field below is tied to its own getter in the same way.
		/// </summary>
		private Android.Support.Constraints.ConstraintLayout __ChatLayout;
		public Android.Support.Constraints.Guideline AnnouncementGuideline {
			get {
				return this.FindView (global::Resource.Id.AnnouncementGuideline, ref __AnnouncementGuideline);
			}
		}
		private Android.Support.Constraints.Guideline __AnnouncementGuideline;
		public Android.Views.View ChatDivider {
			get {
				return this.FindView (global::Resource.Id.ChatDivider, ref __ChatDivider);
			}
		}
		private Android.Views.View __ChatDivider;
		public Android.Support.V7.Widget.AppCompatTextView ChatBlockedNote {
			get {
				return this.FindView (global::Resource.Id.ChatBlockedNote, ref __ChatBlockedNote);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __ChatBlockedNote;
		public Android.Widget.RelativeLayout ChatMessages {
			get {
				return this.FindView (global::Resource.Id.ChatMessages, ref __ChatMessages);
			}
		}
		private Android.Widget.RelativeLayout __ChatMessages;
		public Android.Widget.FrameLayout ChatAnnouncement {
			get {
				return this.FindView (global::Resource.Id.ChatAnnouncement, ref __ChatAnnouncement);
			}
		}
		private Android.Widget.FrameLayout __ChatAnnouncement;
		public Android.Support.Constraints.ConstraintLayout ChatReplyBar {
			get {
				return this.FindView (global::Resource.Id.ChatReplyBar, ref __ChatReplyBar);
			}
		}
		private Android.Support.Constraints.ConstraintLayout __ChatReplyBar;

		/// <summary>
		/// The optional itemNotFoundHandler defaults to null and goes unchanged to the base
		/// constructor. Conditional=true keeps this constructor whenever the linker keeps the type.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public chat (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Same as the Activity overload, but binds against a View, so the same ids can be resolved
		/// inside an inflated view.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public chat (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
