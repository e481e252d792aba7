/*
 * Gives typed access to the views of the announcement editor layout. Each property looks up its
 * view by the matching Resource.Id through the inherited FindView. It passes its private backing
 * field by reference, so the lookup can store the view there for later reads. The lookups run
 * inside the getters, so they happen when a property is read, not when the object is built. The
 * views form title and body inputs, a confirmation checkbox, a PushCheckbox, and two matching SMS
 * and Voice sections.
 */
namespace Binding {
	// Generated from announcement_editor.xml
	internal sealed class announcement_editor: Xamarin.Android.Design.LayoutBinding {
		public Android.Support.V7.Widget.CardView AnnouncementCard {
			get {
				return this.FindView (global::Resource.Id.AnnouncementCard, ref __AnnouncementCard);
			}
		}
		private Android.Support.V7.Widget.CardView __AnnouncementCard;
		/// <summary>
		/// A TextInputLayout, not the text field itself: the typed text sits in the edit field it
		/// wraps, reached through its EditText property.
		/// </summary>
		public Android.Support.Design.Widget.TextInputLayout AnnouncementTitle {
			get {
				return this.FindView (global::Resource.Id.AnnouncementTitle, ref __AnnouncementTitle);
			}
		}
		private Android.Support.Design.Widget.TextInputLayout __AnnouncementTitle;
		public Android.Support.Design.Widget.TextInputLayout AnnouncementBody {
			get {
				return this.FindView (global::Resource.Id.AnnouncementBody, ref __AnnouncementBody);
			}
		}
		private Android.Support.Design.Widget.TextInputLayout __AnnouncementBody;
		public Android.Support.V7.Widget.AppCompatCheckBox ConfirmationCheckbox {
			get {
				return this.FindView (global::Resource.Id.ConfirmationCheckbox, ref __ConfirmationCheckbox);
			}
		}
		private Android.Support.V7.Widget.AppCompatCheckBox __ConfirmationCheckbox;
		public Android.Support.V7.Widget.AppCompatTextView AlertsHeader {
			get {
				return this.FindView (global::Resource.Id.AlertsHeader, ref __AlertsHeader);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __AlertsHeader;
		/// <summary>
		/// PushCheckbox stands alone, with no radio pair, settings button or review note, unlike
		/// the SMS and Voice sections that follow.
		/// </summary>
		public Android.Support.V7.Widget.AppCompatCheckBox PushCheckbox {
			get {
				return this.FindView (global::Resource.Id.PushCheckbox, ref __PushCheckbox);
			}
		}
		private Android.Support.V7.Widget.AppCompatCheckBox __PushCheckbox;
		public Android.Support.V7.Widget.AppCompatCheckBox SMSCheckbox {
			get {
				return this.FindView (global::Resource.Id.SMSCheckbox, ref __SMSCheckbox);
			}
		}
		private Android.Support.V7.Widget.AppCompatCheckBox __SMSCheckbox;
		/// <summary>
		/// This class exposes no group around SMSDelayButton and SMSDateButton, so any exclusive
		/// choice between them comes from the layout or from calling code.
		/// </summary>
		public Android.Support.V7.Widget.AppCompatRadioButton SMSDelayButton {
			get {
				return this.FindView (global::Resource.Id.SMSDelayButton, ref __SMSDelayButton);
			}
		}
		private Android.Support.V7.Widget.AppCompatRadioButton __SMSDelayButton;
		public Android.Support.V7.Widget.AppCompatRadioButton SMSDateButton {
			get {
				return this.FindView (global::Resource.Id.SMSDateButton, ref __SMSDateButton);
			}
		}
		private Android.Support.V7.Widget.AppCompatRadioButton __SMSDateButton;
		public Android.Support.Design.Button.MaterialButton SMSSettingsButton {
			get {
				return this.FindView (global::Resource.Id.SMSSettingsButton, ref __SMSSettingsButton);
			}
		}
		private Android.Support.Design.Button.MaterialButton __SMSSettingsButton;
		public Android.Support.V7.Widget.AppCompatTextView SMSReviewNote {
			get {
				return this.FindView (global::Resource.Id.SMSReviewNote, ref __SMSReviewNote);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __SMSReviewNote;
		/// <summary>
		/// The Voice views mirror the SMS set one for one: a checkbox, delay and date radio
		/// buttons, a settings button and a review note.
		/// </summary>
		public Android.Support.V7.Widget.AppCompatCheckBox VoiceCheckbox {
			get {
				return this.FindView (global::Resource.Id.VoiceCheckbox, ref __VoiceCheckbox);
			}
		}
		private Android.Support.V7.Widget.AppCompatCheckBox __VoiceCheckbox;
		public Android.Support.V7.Widget.AppCompatRadioButton VoiceDelayButton {
			get {
				return this.FindView (global::Resource.Id.VoiceDelayButton, ref __VoiceDelayButton);
			}
		}
		private Android.Support.V7.Widget.AppCompatRadioButton __VoiceDelayButton;
		public Android.Support.V7.Widget.AppCompatRadioButton VoiceDateButton {
			get {
				return this.FindView (global::Resource.Id.VoiceDateButton, ref __VoiceDateButton);
			}
		}
		private Android.Support.V7.Widget.AppCompatRadioButton __VoiceDateButton;
		public Android.Support.Design.Button.MaterialButton VoiceSettingsButton {
			get {
				return this.FindView (global::Resource.Id.VoiceSettingsButton, ref __VoiceSettingsButton);
			}
		}
		private Android.Support.Design.Button.MaterialButton __VoiceSettingsButton;
		public Android.Support.V7.Widget.AppCompatTextView VoiceReviewNote {
			get {
				return this.FindView (global::Resource.Id.VoiceReviewNote, ref __VoiceReviewNote);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __VoiceReviewNote;

		/// <summary>
		/// Conditional preserve keeps this constructor through linking only when the class itself
		/// is kept. itemNotFoundHandler defaults to null and goes unchanged to the base class,
		/// which decides what a failed lookup does.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public announcement_editor (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Overload for a View root, such as an inflated layout that is not an activity's content
		/// view.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public announcement_editor (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
