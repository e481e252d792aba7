/*
 * Gives typed access to the views of an inflated group-info layout: two lists and two buttons.
 * Each property asks the base FindView for its resource id and passes its own private field by
 * reference. The binding can be built on either an Activity or a View root, and the optional
 * not-found handler is handed to the base unchanged.
 */
namespace Binding {
	// Generated from group_info.xml
	internal sealed class group_info: Xamarin.Android.Design.LayoutBinding {
		/// <summary>
		/// The same id and field pattern repeats for the other three views below.
		/// </summary>
		public Android.Support.V7.Widget.RecyclerView GroupMembersList {
			get {
				return this.FindView (global::Resource.Id.GroupMembersList, ref __GroupMembersList);
			}
		}
		private Android.Support.V7.Widget.RecyclerView __GroupMembersList;
		public Android.Support.V7.Widget.RecyclerView GroupExtrasList {
			get {
				return this.FindView (global::Resource.Id.GroupExtrasList, ref __GroupExtrasList);
			}
		}
		private Android.Support.V7.Widget.RecyclerView __GroupExtrasList;
		public Android.Support.Design.Button.MaterialButton ClearHistoryButton {
			get {
				return this.FindView (global::Resource.Id.ClearHistoryButton, ref __ClearHistoryButton);
			}
		}
		private Android.Support.Design.Button.MaterialButton __ClearHistoryButton;
		public Android.Support.Design.Button.MaterialButton LeaveGroupButton {
			get {
				return this.FindView (global::Resource.Id.LeaveGroupButton, ref __LeaveGroupButton);
			}
		}
		private Android.Support.Design.Button.MaterialButton __LeaveGroupButton;

		/// <summary>
		/// Conditional preservation keeps this constructor through linking whenever the type itself
		/// is kept.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public group_info (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// This overload takes a View root, as used for a fragment's inflated view or a list row.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public group_info (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
