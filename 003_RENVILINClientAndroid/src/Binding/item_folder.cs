/*
 * Gives typed access to one folder row: an icon, a badge text, a title, a time and a preview line.
 * Each property asks the base FindView for its resource id and passes its own private field by
 * reference. The binding can be built on an Activity or on a View root, and the optional handler
 * for missing views is passed straight to the base.
 */
namespace Binding {
	// Generated from item_folder.xml
	internal sealed class item_folder: Xamarin.Android.Design.LayoutBinding {
		public Android.Support.V7.Widget.AppCompatImageView home_icon {
			get {
				return this.FindView (global::Resource.Id.home_icon, ref __home_icon);
			}
		}
		private Android.Support.V7.Widget.AppCompatImageView __home_icon;
		public Android.Support.V7.Widget.AppCompatTextView home_badge {
			get {
				return this.FindView (global::Resource.Id.home_badge, ref __home_badge);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __home_badge;
		public Android.Support.V7.Widget.AppCompatTextView home_title {
			get {
				return this.FindView (global::Resource.Id.home_title, ref __home_title);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __home_title;
		public Android.Support.V7.Widget.AppCompatTextView home_time {
			get {
				return this.FindView (global::Resource.Id.home_time, ref __home_time);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __home_time;
		/// <summary>
		/// The preview is an emoji-capable text view rather than the AppCompat text view the other
		/// fields use, so message previews containing emoji render through that library.
		/// </summary>
		public Com.Vanniktech.Emoji.EmojiTextView home_preview {
			get {
				return this.FindView (global::Resource.Id.home_preview, ref __home_preview);
			}
		}
		private Com.Vanniktech.Emoji.EmojiTextView __home_preview;

		/// <summary>
		/// Conditional preservation keeps this constructor whenever the linker keeps the type.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public item_folder (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public item_folder (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
