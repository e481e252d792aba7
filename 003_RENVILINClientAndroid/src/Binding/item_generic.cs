/*
 * Gives typed access to the generic list row that Recipient and School name as their LayoutRes: a
 * container, an icon, a name text and a checkbox. Each property resolves its view by id through
 * the base FindView, passing its private field by reference. It accepts an Activity or View root
 * and forwards the optional not-found handler to the base.
 */
namespace Binding {
	// Generated from item_generic.xml
	internal sealed class item_generic: Xamarin.Android.Design.LayoutBinding {
		public Android.Support.Constraints.ConstraintLayout item {
			get {
				return this.FindView (global::Resource.Id.item, ref __item);
			}
		}
		private Android.Support.Constraints.ConstraintLayout __item;
		public Android.Support.V7.Widget.AppCompatImageView item_icon {
			get {
				return this.FindView (global::Resource.Id.item_icon, ref __item_icon);
			}
		}
		private Android.Support.V7.Widget.AppCompatImageView __item_icon;
		public Android.Support.V7.Widget.AppCompatTextView item_name {
			get {
				return this.FindView (global::Resource.Id.item_name, ref __item_name);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __item_name;
		/// <summary>
		/// Recipient and School hide this checkbox when their item is not selectable.
		/// </summary>
		public Android.Support.V7.Widget.AppCompatCheckBox item_check {
			get {
				return this.FindView (global::Resource.Id.item_check, ref __item_check);
			}
		}
		private Android.Support.V7.Widget.AppCompatCheckBox __item_check;

		/// <summary>
		/// Conditional preservation keeps this constructor whenever the type survives linking.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public item_generic (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public item_generic (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
