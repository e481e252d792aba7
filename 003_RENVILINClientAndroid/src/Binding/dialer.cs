/*
 * Exposes the views of a dialer layout as typed properties: a prompt, a scroll view, a number text
 * view and twelve buttons, one per digit plus Done and Delete. Each getter passes its resource id
 * and its private field by reference to the base FindView, and that field is the only state behind
 * the property. The class holds no input logic; callers reach buttons and text through these
 * properties after constructing it from an Activity or View.
 */
namespace Binding {
	// Generated from dialer.xml
	internal sealed class dialer: Xamarin.Android.Design.LayoutBinding {
		/// <summary>
		/// Named dialer_View rather than dialer because C# forbids a member with the same name as
		/// its enclosing type; it still looks up Resource.Id.dialer and uses the field __dialer.
		/// </summary>
		public Android.Support.Constraints.ConstraintLayout dialer_View {
			get {
				return this.FindView (global::Resource.Id.dialer, ref __dialer);
			}
		}
		private Android.Support.Constraints.ConstraintLayout __dialer;
		public Android.Support.V7.Widget.AppCompatTextView Prompt {
			get {
				return this.FindView (global::Resource.Id.Prompt, ref __Prompt);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __Prompt;
		public Android.Widget.ScrollView Scroller {
			get {
				return this.FindView (global::Resource.Id.Scroller, ref __Scroller);
			}
		}
		private Android.Widget.ScrollView __Scroller;
		public Android.Support.V7.Widget.AppCompatTextView Numbers {
			get {
				return this.FindView (global::Resource.Id.Numbers, ref __Numbers);
			}
		}
		private Android.Support.V7.Widget.AppCompatTextView __Numbers;
		/// <summary>
		/// Every key has its own property, field and id, so adding a key needs all three, and
		/// Resource.Id must define the id or this class fails to compile.
		/// </summary>
		public Android.Support.Design.Button.MaterialButton One {
			get {
				return this.FindView (global::Resource.Id.One, ref __One);
			}
		}
		private Android.Support.Design.Button.MaterialButton __One;
		public Android.Support.Design.Button.MaterialButton Two {
			get {
				return this.FindView (global::Resource.Id.Two, ref __Two);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Two;
		public Android.Support.Design.Button.MaterialButton Three {
			get {
				return this.FindView (global::Resource.Id.Three, ref __Three);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Three;
		public Android.Support.Design.Button.MaterialButton Four {
			get {
				return this.FindView (global::Resource.Id.Four, ref __Four);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Four;
		public Android.Support.Design.Button.MaterialButton Five {
			get {
				return this.FindView (global::Resource.Id.Five, ref __Five);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Five;
		public Android.Support.Design.Button.MaterialButton Six {
			get {
				return this.FindView (global::Resource.Id.Six, ref __Six);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Six;
		public Android.Support.Design.Button.MaterialButton Seven {
			get {
				return this.FindView (global::Resource.Id.Seven, ref __Seven);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Seven;
		public Android.Support.Design.Button.MaterialButton Eight {
			get {
				return this.FindView (global::Resource.Id.Eight, ref __Eight);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Eight;
		public Android.Support.Design.Button.MaterialButton Nine {
			get {
				return this.FindView (global::Resource.Id.Nine, ref __Nine);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Nine;
		/// <summary>
		/// Declared between Nine and Zero; the order of properties has no effect, since each getter
		/// resolves only its own id.
		/// </summary>
		public Android.Support.Design.Button.MaterialButton Done {
			get {
				return this.FindView (global::Resource.Id.Done, ref __Done);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Done;
		public Android.Support.Design.Button.MaterialButton Zero {
			get {
				return this.FindView (global::Resource.Id.Zero, ref __Zero);
			}
		}
		private Android.Support.Design.Button.MaterialButton __Zero;
		public Android.Support.Design.Button.MaterialButton Delete {
			get {
				return this.FindView (global::Resource.Id.Delete, ref __Delete);
			}
		}
		/// <summary>
		/// Starts null and, like every field here, is reached only through the ref in its own
		/// getter.
		/// </summary>
		private Android.Support.Design.Button.MaterialButton __Delete;

		/// <summary>
		/// The optional itemNotFoundHandler defaults to null and goes unchanged to the base
		/// constructor; Conditional=true keeps this constructor whenever the linker keeps the type.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public dialer (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		/// <summary>
		/// Same as the Activity overload, but lookups run against the given View.
		/// </summary>
		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public dialer (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
