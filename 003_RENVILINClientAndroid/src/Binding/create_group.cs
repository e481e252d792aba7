/*
 * Gives typed access to the group creation layout: a name input, a note text, and two
 * RecyclerViews for options and invitations. Each is found by Resource.Id through FindView, with
 * its backing field passed by reference.
 */
namespace Binding {
	// Generated from create_group.xml
	internal sealed class create_group: Xamarin.Android.Design.LayoutBinding {
		public Android.Support.Design.Widget.TextInputLayout CreateGroupNameEditor {
			get {
				return this.FindView (global::Resource.Id.CreateGroupNameEditor, ref __CreateGroupNameEditor);
			}
		}
		private Android.Support.Design.Widget.TextInputLayout __CreateGroupNameEditor;
		/// <summary>
		/// This class gives neither list an adapter or layout manager. Calling code must set both
		/// on each RecyclerView before it can show items.
		/// </summary>
		public Android.Support.V7.Widget.RecyclerView CreateGroupOptionsList {
			get {
				return this.FindView (global::Resource.Id.CreateGroupOptionsList, ref __CreateGroupOptionsList);
			}
		}
		private Android.Support.V7.Widget.RecyclerView __CreateGroupOptionsList;
		public Android.Support.V7.Widget.AppCompatTextView CreateGroupNote {
			get {
				return this.FindView (global::Resource.Id.CreateGroupNote, ref __CreateGroupNote);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __CreateGroupNote;
		public Android.Support.V7.Widget.RecyclerView CreateGroupInvitationsList {
			get {
				return this.FindView (global::Resource.Id.CreateGroupInvitationsList, ref __CreateGroupInvitationsList);
			}
		}
		private Android.Support.V7.Widget.RecyclerView __CreateGroupInvitationsList;

		/// <summary>
		/// Either constructor forwards the root and the optional not-found handler to the base
		/// class.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public create_group (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public create_group (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
