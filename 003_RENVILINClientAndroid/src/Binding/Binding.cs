/*
 * Gives typed access to the views of several Android layouts, with one sealed class per layout,
 * each built on the LayoutBinding base class. A binding is constructed over either an Activity or
 * a View, and both constructors pass that client and an optional not-found handler straight to the
 * base class. Each property reads a view by calling the base FindView with a Resource.Id constant
 * and its own private field passed by reference, so the field can hold the result between reads.
 * The classes keep no other state and need no call order beyond construction. Several classes
 * reuse the same id with different view types, so a binding must match the layout it is pointed
 * at.
 */
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Binding {
	/// <summary>
	/// Binding for a home list row with an icon, a badge, title and time texts, and a text preview.
	/// Nothing is looked up at construction; each view is fetched through FindView when its
	/// property is read, so properties should only be read once the layout has been inflated into
	/// the client.
	/// </summary>
	internal sealed class item_home : Xamarin.Android.Design.LayoutBinding {
		
		/// <summary>
		/// Conditional preservation tells the Xamarin linker to keep this constructor whenever the
		/// class itself is kept, so unused-member linking cannot strip it while the type remains.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public item_home (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		/// <summary>
		/// Overload for a View client, such as a row inflated for a list. The handler defaults to
		/// null and is forwarded unchanged, as in the Activity overload.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public item_home (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		/// <summary>
		/// Starts as null and is passed by reference into FindView, which lets the base class store
		/// the found view here so later reads of home_icon can reuse it.
		/// </summary>
		global::Android.Support.V7.Widget.AppCompatImageView __home_icon;
		
		public global::Android.Support.V7.Widget.AppCompatImageView home_icon {
			get {
				// The type argument fixes what the property returns, so it must agree with the
				// class of the view declared under Resource.Id.home_icon in the layout this
				// binding wraps.
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.home_icon, ref __home_icon);
			}
		}
		
		/// <summary>
		/// home_badge, home_title and home_time follow the same field-plus-getter shape, differing
		/// only in the id and the field. When copying one to add a view, change both together;
		/// otherwise two properties would share one cache field.
		/// </summary>
		global::Android.Support.V7.Widget.AppCompatTextView __home_badge;
		
		public global::Android.Support.V7.Widget.AppCompatTextView home_badge {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.home_badge, ref __home_badge);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __home_title;
		
		public global::Android.Support.V7.Widget.AppCompatTextView home_title {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.home_title, ref __home_title);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __home_time;
		
		public global::Android.Support.V7.Widget.AppCompatTextView home_time {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.home_time, ref __home_time);
			}
		}
		
		/// <summary>
		/// Typed as the emoji library's EmojiTextView rather than AppCompatTextView, so callers get
		/// that class's members when setting the preview text.
		/// </summary>
		global::Com.Vanniktech.Emoji.EmojiTextView __home_preview;
		
		public global::Com.Vanniktech.Emoji.EmojiTextView home_preview {
			get {
				return FindView<global::Com.Vanniktech.Emoji.EmojiTextView>(Resource.Id.home_preview, ref __home_preview);
			}
		}
	}
	internal sealed class account_login : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public account_login (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public account_login (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __Banner;
		
		public global::Android.Support.V7.Widget.AppCompatImageView Banner {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.Banner, ref __Banner);
			}
		}
		
		/// <summary>
		/// Returns the TextInputLayout wrapper, not the text field. The entered username is read
		/// through the wrapper's EditText, while hint or error text is set on the wrapper itself.
		/// </summary>
		global::Android.Support.Design.Widget.TextInputLayout __LoginUsername;
		
		public global::Android.Support.Design.Widget.TextInputLayout LoginUsername {
			get {
				return FindView<global::Android.Support.Design.Widget.TextInputLayout>(Resource.Id.LoginUsername, ref __LoginUsername);
			}
		}
		
		/// <summary>
		/// Same wrapper shape as LoginUsername, so the password is also read from the wrapper's
		/// EditText rather than from this property directly.
		/// </summary>
		global::Android.Support.Design.Widget.TextInputLayout __LoginPassword;
		
		public global::Android.Support.Design.Widget.TextInputLayout LoginPassword {
			get {
				return FindView<global::Android.Support.Design.Widget.TextInputLayout>(Resource.Id.LoginPassword, ref __LoginPassword);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __LoginButton;
		
		public global::Android.Support.Design.Button.MaterialButton LoginButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.LoginButton, ref __LoginButton);
			}
		}
		
		/// <summary>
		/// ContentLoadingProgressBar applies built-in delays in its Show and Hide calls, so a
		/// request that finishes quickly may never make it visible. Setting Visibility directly
		/// bypasses those delays.
		/// </summary>
		global::Android.Support.V4.Widget.ContentLoadingProgressBar __LoginProgress;
		
		public global::Android.Support.V4.Widget.ContentLoadingProgressBar LoginProgress {
			get {
				return FindView<global::Android.Support.V4.Widget.ContentLoadingProgressBar>(Resource.Id.LoginProgress, ref __LoginProgress);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __RegisterButton;
		
		public global::Android.Support.Design.Button.MaterialButton RegisterButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.RegisterButton, ref __RegisterButton);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __ResetButton;
		
		public global::Android.Support.Design.Button.MaterialButton ResetButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.ResetButton, ref __ResetButton);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __Copyright;
		
		public global::Android.Support.V7.Widget.AppCompatTextView Copyright {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.Copyright, ref __Copyright);
			}
		}
	}
	/// <summary>
	/// Binding for a received text message row with nickname, profile image and content. Here
	/// message_content is an EmojiTextView, while picture_received and picture_sent read the same
	/// Resource.Id.message_content as an AppCompatImageView, so a row must be bound with the class
	/// that matches the layout it was inflated from.
	/// </summary>
	internal sealed class message_received : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public message_received (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public message_received (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __message_nickname;
		
		public global::Android.Support.V7.Widget.AppCompatTextView message_nickname {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.message_nickname, ref __message_nickname);
			}
		}
		
		/// <summary>
		/// message_profile is only located here; nothing in this class loads a picture into it, so
		/// the sender's image is set by callers.
		/// </summary>
		global::Android.Support.V7.Widget.AppCompatImageView __message_profile;
		
		public global::Android.Support.V7.Widget.AppCompatImageView message_profile {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_profile, ref __message_profile);
			}
		}
		
		global::Com.Vanniktech.Emoji.EmojiTextView __message_content;
		
		public global::Com.Vanniktech.Emoji.EmojiTextView message_content {
			get {
				return FindView<global::Com.Vanniktech.Emoji.EmojiTextView>(Resource.Id.message_content, ref __message_content);
			}
		}
	}
	/// <summary>
	/// Binding for a sent text message row: the same three views as the received row, plus a status
	/// indicator and a resend image that the received layout lacks.
	/// </summary>
	internal sealed class message_sent : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public message_sent (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public message_sent (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __message_nickname;
		
		public global::Android.Support.V7.Widget.AppCompatTextView message_nickname {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.message_nickname, ref __message_nickname);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __message_profile;
		
		public global::Android.Support.V7.Widget.AppCompatImageView message_profile {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_profile, ref __message_profile);
			}
		}
		
		global::Com.Vanniktech.Emoji.EmojiTextView __message_content;
		
		public global::Com.Vanniktech.Emoji.EmojiTextView message_content {
			get {
				return FindView<global::Com.Vanniktech.Emoji.EmojiTextView>(Resource.Id.message_content, ref __message_content);
			}
		}
		
		/// <summary>
		/// A plain Android ProgressBar here, whereas picture_sent types Resource.Id.message_status
		/// as MaterialProgressBar, so code shared between the two row kinds cannot rely on one
		/// concrete type from these properties.
		/// </summary>
		global::Android.Widget.ProgressBar __message_status;
		
		public global::Android.Widget.ProgressBar message_status {
			get {
				return FindView<global::Android.Widget.ProgressBar>(Resource.Id.message_status, ref __message_status);
			}
		}
		
		/// <summary>
		/// message_resend is an image view rather than a button, so taps reach it through its Click
		/// event like any other view.
		/// </summary>
		global::Android.Support.V7.Widget.AppCompatImageView __message_resend;
		
		public global::Android.Support.V7.Widget.AppCompatImageView message_resend {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_resend, ref __message_resend);
			}
		}
	}
	/// <summary>
	/// Binding for a system message row, which has only a content view and no nickname, profile or
	/// status. Code handling every message kind must not expect those properties on this class.
	/// </summary>
	internal sealed class message_system : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public message_system (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public message_system (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Com.Vanniktech.Emoji.EmojiTextView __message_content;
		
		public global::Com.Vanniktech.Emoji.EmojiTextView message_content {
			get {
				return FindView<global::Com.Vanniktech.Emoji.EmojiTextView>(Resource.Id.message_content, ref __message_content);
			}
		}
	}
	/// <summary>
	/// Binding for the account page: a contact card with picture, nickname, mobile and a barcode
	/// image, followed by an options list.
	/// </summary>
	internal sealed class me : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public me (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public me (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		/// <summary>
		/// Returned as a CardView rather than a generic View, so card-specific members such as
		/// elevation are available without a cast.
		/// </summary>
		global::Android.Support.V7.Widget.CardView __ContactCard;
		
		public global::Android.Support.V7.Widget.CardView ContactCard {
			get {
				return FindView<global::Android.Support.V7.Widget.CardView>(Resource.Id.ContactCard, ref __ContactCard);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __ProfilePicture;
		
		public global::Android.Support.V7.Widget.AppCompatImageView ProfilePicture {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ProfilePicture, ref __ProfilePicture);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __ProfileNickname;
		
		public global::Android.Support.V7.Widget.AppCompatTextView ProfileNickname {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.ProfileNickname, ref __ProfileNickname);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __ProfileMobile;
		
		public global::Android.Support.V7.Widget.AppCompatTextView ProfileMobile {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.ProfileMobile, ref __ProfileMobile);
			}
		}
		
		/// <summary>
		/// ProfileBarcode is an ordinary image view. This class renders nothing into it, so
		/// whatever picture it shows is set by callers.
		/// </summary>
		global::Android.Support.V7.Widget.AppCompatImageView __ProfileBarcode;
		
		public global::Android.Support.V7.Widget.AppCompatImageView ProfileBarcode {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ProfileBarcode, ref __ProfileBarcode);
			}
		}
		
		/// <summary>
		/// A RecyclerView shows no items until a caller sets a layout manager and an adapter on it;
		/// this property only locates the view.
		/// </summary>
		global::Android.Support.V7.Widget.RecyclerView __OptionsList;
		
		public global::Android.Support.V7.Widget.RecyclerView OptionsList {
			get {
				return FindView<global::Android.Support.V7.Widget.RecyclerView>(Resource.Id.OptionsList, ref __OptionsList);
			}
		}
	}
	/// <summary>
	/// Binding for a received picture or video row. message is a ConstraintLayout, message_content
	/// and video_play are image views, and message_guideline is a Guideline.
	/// </summary>
	internal sealed class picture_received : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public picture_received (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public picture_received (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.Constraints.ConstraintLayout __message;
		
		public global::Android.Support.Constraints.ConstraintLayout message {
			get {
				return FindView<global::Android.Support.Constraints.ConstraintLayout>(Resource.Id.message, ref __message);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __message_nickname;
		
		public global::Android.Support.V7.Widget.AppCompatTextView message_nickname {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.message_nickname, ref __message_nickname);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __message_profile;
		
		public global::Android.Support.V7.Widget.AppCompatImageView message_profile {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_profile, ref __message_profile);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __message_content;
		
		/// <summary>
		/// Unlike the text rows, message_content here is an image view, so the text-setting calls
		/// used on EmojiTextView rows do not apply to it.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView message_content {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_content, ref __message_content);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __video_play;
		
		/// <summary>
		/// video_play is an image view with its own cache field; showing or hiding it per item is
		/// up to the code that binds the row.
		/// </summary>
		public global::Android.Support.V7.Widget.AppCompatImageView video_play {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.video_play, ref __video_play);
			}
		}
		
		/// <summary>
		/// A Guideline is a ConstraintLayout helper that is not drawn. Views constrained to it move
		/// when its position in its layout params changes, so adjusting it reshapes the row without
		/// touching the other views.
		/// </summary>
		global::Android.Support.Constraints.Guideline __message_guideline;
		
		public global::Android.Support.Constraints.Guideline message_guideline {
			get {
				return FindView<global::Android.Support.Constraints.Guideline>(Resource.Id.message_guideline, ref __message_guideline);
			}
		}
	}
	/// <summary>
	/// Binding for a sent picture or video row: every view of picture_received plus message_status
	/// and message_resend, mirroring how message_sent extends message_received.
	/// </summary>
	internal sealed class picture_sent : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public picture_sent (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public picture_sent (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.Constraints.ConstraintLayout __message;
		
		public global::Android.Support.Constraints.ConstraintLayout message {
			get {
				return FindView<global::Android.Support.Constraints.ConstraintLayout>(Resource.Id.message, ref __message);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __message_nickname;
		
		public global::Android.Support.V7.Widget.AppCompatTextView message_nickname {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.message_nickname, ref __message_nickname);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __message_profile;
		
		public global::Android.Support.V7.Widget.AppCompatImageView message_profile {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_profile, ref __message_profile);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __message_content;
		
		public global::Android.Support.V7.Widget.AppCompatImageView message_content {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_content, ref __message_content);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __video_play;
		
		public global::Android.Support.V7.Widget.AppCompatImageView video_play {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.video_play, ref __video_play);
			}
		}
		
		global::ZhangHai.MaterialProgressBar.MaterialProgressBar __message_status;
		
		public global::ZhangHai.MaterialProgressBar.MaterialProgressBar message_status {
			get {
				return FindView<global::ZhangHai.MaterialProgressBar.MaterialProgressBar>(Resource.Id.message_status, ref __message_status);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __message_resend;
		
		public global::Android.Support.V7.Widget.AppCompatImageView message_resend {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.message_resend, ref __message_resend);
			}
		}
		
		global::Android.Support.Constraints.Guideline __message_guideline;
		
		public global::Android.Support.Constraints.Guideline message_guideline {
			get {
				return FindView<global::Android.Support.Constraints.Guideline>(Resource.Id.message_guideline, ref __message_guideline);
			}
		}
	}
	/// <summary>
	/// Binding for the registration screen, with input wrappers for username, captcha, RegisterTFA,
	/// password and nickname, a captcha image, RegisterSMSButton, a progress indicator, and buttons
	/// sharing names and types with account_login.
	/// </summary>
	internal sealed class account_register : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public account_register (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public account_register (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __Banner;
		
		public global::Android.Support.V7.Widget.AppCompatImageView Banner {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.Banner, ref __Banner);
			}
		}
		
		global::Android.Support.Design.Widget.TextInputLayout __RegisterUsername;
		
		/// <summary>
		/// As on the login screen, this and the other input properties return wrappers, and each
		/// value comes from the wrapper's EditText.
		/// </summary>
		public global::Android.Support.Design.Widget.TextInputLayout RegisterUsername {
			get {
				return FindView<global::Android.Support.Design.Widget.TextInputLayout>(Resource.Id.RegisterUsername, ref __RegisterUsername);
			}
		}
		
		global::Android.Support.Design.Widget.TextInputLayout __RegisterCaptcha;
		
		public global::Android.Support.Design.Widget.TextInputLayout RegisterCaptcha {
			get {
				return FindView<global::Android.Support.Design.Widget.TextInputLayout>(Resource.Id.RegisterCaptcha, ref __RegisterCaptcha);
			}
		}
		
		/// <summary>
		/// RegisterCaptchaImage and RegisterCaptcha are separate views with separate cache fields,
		/// so replacing the image leaves the typed captcha text untouched.
		/// </summary>
		global::Android.Support.V7.Widget.AppCompatImageView __RegisterCaptchaImage;
		
		public global::Android.Support.V7.Widget.AppCompatImageView RegisterCaptchaImage {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.RegisterCaptchaImage, ref __RegisterCaptchaImage);
			}
		}
		
		global::Android.Support.Design.Widget.TextInputLayout __RegisterTFA;
		
		public global::Android.Support.Design.Widget.TextInputLayout RegisterTFA {
			get {
				return FindView<global::Android.Support.Design.Widget.TextInputLayout>(Resource.Id.RegisterTFA, ref __RegisterTFA);
			}
		}
		
		/// <summary>
		/// A MaterialButton, so enabling, disabling or relabelling it is done on the instance this
		/// property returns.
		/// </summary>
		global::Android.Support.Design.Button.MaterialButton __RegisterSMSButton;
		
		public global::Android.Support.Design.Button.MaterialButton RegisterSMSButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.RegisterSMSButton, ref __RegisterSMSButton);
			}
		}
		
		global::Android.Support.Design.Widget.TextInputLayout __RegisterPassword;
		
		public global::Android.Support.Design.Widget.TextInputLayout RegisterPassword {
			get {
				return FindView<global::Android.Support.Design.Widget.TextInputLayout>(Resource.Id.RegisterPassword, ref __RegisterPassword);
			}
		}
		
		global::Android.Support.Design.Widget.TextInputLayout __RegisterNickname;
		
		public global::Android.Support.Design.Widget.TextInputLayout RegisterNickname {
			get {
				return FindView<global::Android.Support.Design.Widget.TextInputLayout>(Resource.Id.RegisterNickname, ref __RegisterNickname);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __RegisterButton;
		
		public global::Android.Support.Design.Button.MaterialButton RegisterButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.RegisterButton, ref __RegisterButton);
			}
		}
		
		/// <summary>
		/// Same ContentLoadingProgressBar type as LoginProgress, so the same show and hide delays
		/// apply here.
		/// </summary>
		global::Android.Support.V4.Widget.ContentLoadingProgressBar __RegisterProgress;
		
		public global::Android.Support.V4.Widget.ContentLoadingProgressBar RegisterProgress {
			get {
				return FindView<global::Android.Support.V4.Widget.ContentLoadingProgressBar>(Resource.Id.RegisterProgress, ref __RegisterProgress);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __LoginButton;
		
		public global::Android.Support.Design.Button.MaterialButton LoginButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.LoginButton, ref __LoginButton);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __ResetButton;
		
		public global::Android.Support.Design.Button.MaterialButton ResetButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.ResetButton, ref __ResetButton);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __Copyright;
		
		public global::Android.Support.V7.Widget.AppCompatTextView Copyright {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.Copyright, ref __Copyright);
			}
		}
	}
	/// <summary>
	/// Binding for a refreshable list screen: a SwipeRefreshLayout, a RecyclerView table, an
	/// empty-state container with its text, and a fast scroller.
	/// </summary>
	internal sealed class generic_reloadable_table : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public generic_reloadable_table (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public generic_reloadable_table (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		/// <summary>
		/// SwipeRefreshLayout raises its Refresh event on a pull gesture and keeps showing its
		/// spinner until Refreshing is set back to false, so every reload path, including failed
		/// ones, has to clear it.
		/// </summary>
		global::Android.Support.V4.Widget.SwipeRefreshLayout __ReloadableRefresher;
		
		public global::Android.Support.V4.Widget.SwipeRefreshLayout ReloadableRefresher {
			get {
				return FindView<global::Android.Support.V4.Widget.SwipeRefreshLayout>(Resource.Id.ReloadableRefresher, ref __ReloadableRefresher);
			}
		}
		
		global::Android.Support.V7.Widget.RecyclerView __ReloadableTable;
		
		public global::Android.Support.V7.Widget.RecyclerView ReloadableTable {
			get {
				return FindView<global::Android.Support.V7.Widget.RecyclerView>(Resource.Id.ReloadableTable, ref __ReloadableTable);
			}
		}
		
		/// <summary>
		/// Switching between empty_list and ReloadableTable is left to callers; the binding tracks
		/// no list contents.
		/// </summary>
		global::Android.Widget.RelativeLayout __empty_list;
		
		public global::Android.Widget.RelativeLayout empty_list {
			get {
				return FindView<global::Android.Widget.RelativeLayout>(Resource.Id.empty_list, ref __empty_list);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __EmptyText;
		
		public global::Android.Support.V7.Widget.AppCompatTextView EmptyText {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.EmptyText, ref __EmptyText);
			}
		}
		
		/// <summary>
		/// Typed as the FastScroller from the flexible adapter library. This property only locates
		/// it, and linking it to ReloadableTable is not done here.
		/// </summary>
		global::FendaVik.FlexibleAdapter.FastScroller.FastScroller __fast_scroller;
		
		public global::FendaVik.FlexibleAdapter.FastScroller.FastScroller fast_scroller {
			get {
				return FindView<global::FendaVik.FlexibleAdapter.FastScroller.FastScroller>(Resource.Id.fast_scroller, ref __fast_scroller);
			}
		}
	}
	/// <summary>
	/// Binding for the reply bar: image views for announcement, voice, attachment, emoji and send,
	/// a ScrollView, and an EmojiEditText editor.
	/// </summary>
	internal sealed class reply_bar : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public reply_bar (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public reply_bar (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __ReplyPostAnnouncement;
		
		public global::Android.Support.V7.Widget.AppCompatImageView ReplyPostAnnouncement {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ReplyPostAnnouncement, ref __ReplyPostAnnouncement);
			}
		}
		
		global::Android.Widget.ScrollView __ReplyScroller;
		
		public global::Android.Widget.ScrollView ReplyScroller {
			get {
				return FindView<global::Android.Widget.ScrollView>(Resource.Id.ReplyScroller, ref __ReplyScroller);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __ReplyVoice;
		
		public global::Android.Support.V7.Widget.AppCompatImageView ReplyVoice {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ReplyVoice, ref __ReplyVoice);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __ReplyAttachment;
		
		public global::Android.Support.V7.Widget.AppCompatImageView ReplyAttachment {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ReplyAttachment, ref __ReplyAttachment);
			}
		}
		
		/// <summary>
		/// ReplyEditor is the only editable view in this bar. Its type comes from the same emoji
		/// library as the message content views.
		/// </summary>
		global::Com.Vanniktech.Emoji.EmojiEditText __ReplyEditor;
		
		public global::Com.Vanniktech.Emoji.EmojiEditText ReplyEditor {
			get {
				return FindView<global::Com.Vanniktech.Emoji.EmojiEditText>(Resource.Id.ReplyEditor, ref __ReplyEditor);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __ReplyEmoji;
		
		public global::Android.Support.V7.Widget.AppCompatImageView ReplyEmoji {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ReplyEmoji, ref __ReplyEmoji);
			}
		}
		
		/// <summary>
		/// Like the other actions in this bar, ReplySend is an image view, not a button, so taps
		/// arrive through its Click event.
		/// </summary>
		global::Android.Support.V7.Widget.AppCompatImageView __ReplySend;
		
		public global::Android.Support.V7.Widget.AppCompatImageView ReplySend {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ReplySend, ref __ReplySend);
			}
		}
	}
	/// <summary>
	/// Binding for a directory search screen: a keyword input wrapper, a result header text and a
	/// result list.
	/// </summary>
	internal sealed class search_directory : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public search_directory (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public search_directory (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		/// <summary>
		/// As with the login inputs, the keyword is read from the wrapper's EditText, not from this
		/// TextInputLayout.
		/// </summary>
		global::Android.Support.Design.Widget.TextInputLayout __SearchKeyword;
		
		public global::Android.Support.Design.Widget.TextInputLayout SearchKeyword {
			get {
				return FindView<global::Android.Support.Design.Widget.TextInputLayout>(Resource.Id.SearchKeyword, ref __SearchKeyword);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __SearchResultHeader;
		
		public global::Android.Support.V7.Widget.AppCompatTextView SearchResultHeader {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.SearchResultHeader, ref __SearchResultHeader);
			}
		}
		
		/// <summary>
		/// Like OptionsList in me, SearchResults needs an adapter and a layout manager from callers
		/// before it shows anything.
		/// </summary>
		global::Android.Support.V7.Widget.RecyclerView __SearchResults;
		
		public global::Android.Support.V7.Widget.RecyclerView SearchResults {
			get {
				return FindView<global::Android.Support.V7.Widget.RecyclerView>(Resource.Id.SearchResults, ref __SearchResults);
			}
		}
	}
	/// <summary>
	/// Binding for a user profile header with an icon, nickname and username. ProfileNickname uses
	/// the same id and type as in me, but each class keeps its own cache field per instance.
	/// </summary>
	internal sealed class user_profile : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public user_profile (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public user_profile (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __ProfileIcon;
		
		public global::Android.Support.V7.Widget.AppCompatImageView ProfileIcon {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.ProfileIcon, ref __ProfileIcon);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __ProfileNickname;
		
		public global::Android.Support.V7.Widget.AppCompatTextView ProfileNickname {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.ProfileNickname, ref __ProfileNickname);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __ProfileUsername;
		
		public global::Android.Support.V7.Widget.AppCompatTextView ProfileUsername {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.ProfileUsername, ref __ProfileUsername);
			}
		}
	}
	/// <summary>
	/// Binding for group settings: an icon card and image, the group name, buttons to change icon
	/// and name, an admin note, GroupDNDSetTime, and three ConstraintLayout option rows.
	/// </summary>
	internal sealed class group_management : Xamarin.Android.Design.LayoutBinding {
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public group_management (global::Android.App.Activity client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public group_management (global::Android.Views.View client, Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
		
		global::Android.Support.V7.Widget.CardView __GroupIconCard;
		
		public global::Android.Support.V7.Widget.CardView GroupIconCard {
			get {
				return FindView<global::Android.Support.V7.Widget.CardView>(Resource.Id.GroupIconCard, ref __GroupIconCard);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatImageView __GroupIconImage;
		
		public global::Android.Support.V7.Widget.AppCompatImageView GroupIconImage {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatImageView>(Resource.Id.GroupIconImage, ref __GroupIconImage);
			}
		}
		
		global::Android.Support.V7.Widget.AppCompatTextView __GroupName;
		
		public global::Android.Support.V7.Widget.AppCompatTextView GroupName {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.GroupName, ref __GroupName);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __ChangeGroupIconButton;
		
		public global::Android.Support.Design.Button.MaterialButton ChangeGroupIconButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.ChangeGroupIconButton, ref __ChangeGroupIconButton);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __ChangeGroupNameButton;
		
		public global::Android.Support.Design.Button.MaterialButton ChangeGroupNameButton {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.ChangeGroupNameButton, ref __ChangeGroupNameButton);
			}
		}
		
		/// <summary>
		/// A plain text view; its text and visibility are set by callers, not by this binding.
		/// </summary>
		global::Android.Support.V7.Widget.AppCompatTextView __GroupAdminNote;
		
		public global::Android.Support.V7.Widget.AppCompatTextView GroupAdminNote {
			get {
				return FindView<global::Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.GroupAdminNote, ref __GroupAdminNote);
			}
		}
		
		global::Android.Support.Design.Button.MaterialButton __GroupDNDSetTime;
		
		public global::Android.Support.Design.Button.MaterialButton GroupDNDSetTime {
			get {
				return FindView<global::Android.Support.Design.Button.MaterialButton>(Resource.Id.GroupDNDSetTime, ref __GroupDNDSetTime);
			}
		}
		
		/// <summary>
		/// GroupDNDOption, GroupMuteOption and GroupPolicyOption are returned as ConstraintLayout
		/// containers rather than as switches or checkboxes, so callers must find any control
		/// inside them from the returned layout.
		/// </summary>
		global::Android.Support.Constraints.ConstraintLayout __GroupDNDOption;
		
		public global::Android.Support.Constraints.ConstraintLayout GroupDNDOption {
			get {
				return FindView<global::Android.Support.Constraints.ConstraintLayout>(Resource.Id.GroupDNDOption, ref __GroupDNDOption);
			}
		}
		
		global::Android.Support.Constraints.ConstraintLayout __GroupMuteOption;
		
		public global::Android.Support.Constraints.ConstraintLayout GroupMuteOption {
			get {
				return FindView<global::Android.Support.Constraints.ConstraintLayout>(Resource.Id.GroupMuteOption, ref __GroupMuteOption);
			}
		}
		
		global::Android.Support.Constraints.ConstraintLayout __GroupPolicyOption;
		
		public global::Android.Support.Constraints.ConstraintLayout GroupPolicyOption {
			get {
				return FindView<global::Android.Support.Constraints.ConstraintLayout>(Resource.Id.GroupPolicyOption, ref __GroupPolicyOption);
			}
		}
	}
}
