/*
 * Gives typed access to a plain table layout: a FrameLayout root and a RecyclerView. Both are
 * found by Resource.Id through FindView, with their backing fields passed by reference.
 */
namespace Binding {
	// Generated from generic_table.xml
	internal sealed class generic_table: Xamarin.Android.Design.LayoutBinding {
		public Android.Widget.FrameLayout table_root {
			get {
				return this.FindView (global::Resource.Id.table_root, ref __table_root);
			}
		}
		private Android.Widget.FrameLayout __table_root;
		/// <summary>
		/// Gets no adapter or layout manager here, so calling code must supply both before any rows
		/// show.
		/// </summary>
		public Android.Support.V7.Widget.RecyclerView table_recycler {
			get {
				return this.FindView (global::Resource.Id.table_recycler, ref __table_recycler);
			}
		}
		private Android.Support.V7.Widget.RecyclerView __table_recycler;

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public generic_table (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public generic_table (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
