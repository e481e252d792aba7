/*
 * Gives typed access to the institution creation layout. It has the
 * CreateInstitutionNewSchoolChoice and CreateInstitutionMySchoolChoice radio buttons, a school
 * name input, a new class checkbox with a class name input, and a progress bar. Each property
 * finds its view by Resource.Id through FindView and keeps it in a private backing field passed by
 * reference.
 */
namespace Binding {
	// Generated from create_institution.xml
	internal sealed class create_institution: Xamarin.Android.Design.LayoutBinding {
		/// <summary>
		/// No group around the two school choices is exposed here, and nothing links a choice to
		/// the name inputs. Enabling or checking them is left to the layout or to calling code.
		/// </summary>
		public Android.Support.V7.Widget.AppCompatRadioButton CreateInstitutionNewSchoolChoice {
			get {
				return this.FindView (global::Resource.Id.CreateInstitutionNewSchoolChoice, ref __CreateInstitutionNewSchoolChoice);
			}
		}
		private Android.Support.V7.Widget.AppCompatRadioButton __CreateInstitutionNewSchoolChoice;
		public Android.Support.V7.Widget.AppCompatRadioButton CreateInstitutionMySchoolChoice {
			get {
				return this.FindView (global::Resource.Id.CreateInstitutionMySchoolChoice, ref __CreateInstitutionMySchoolChoice);
			}
		}
		private Android.Support.V7.Widget.AppCompatRadioButton __CreateInstitutionMySchoolChoice;
		public Android.Support.Design.Widget.TextInputLayout CreateInstitutionSchoolName {
			get {
				return this.FindView (global::Resource.Id.CreateInstitutionSchoolName, ref __CreateInstitutionSchoolName);
			}
		}
		private Android.Support.Design.Widget.TextInputLayout __CreateInstitutionSchoolName;
		/// <summary>
		/// A checkbox rather than a radio button, so it is switched on its own, apart from the
		/// school choice above.
		/// </summary>
		public Android.Support.V7.Widget.AppCompatCheckBox CreateInstitutionNewClassChoice {
			get {
				return this.FindView (global::Resource.Id.CreateInstitutionNewClassChoice, ref __CreateInstitutionNewClassChoice);
			}
		}
		private Android.Support.V7.Widget.AppCompatCheckBox __CreateInstitutionNewClassChoice;
		public Android.Support.Design.Widget.TextInputLayout CreateInstitutionClassName {
			get {
				return this.FindView (global::Resource.Id.CreateInstitutionClassName, ref __CreateInstitutionClassName);
			}
		}
		private Android.Support.Design.Widget.TextInputLayout __CreateInstitutionClassName;
		/// <summary>
		/// A support-library ContentLoadingProgressBar, which is built to skip showing for short
		/// waits and to stay visible for a minimum time once shown.
		/// </summary>
		public Android.Support.V4.Widget.ContentLoadingProgressBar CreateInstitutionProgress {
			get {
				return this.FindView (global::Resource.Id.CreateInstitutionProgress, ref __CreateInstitutionProgress);
			}
		}
		private Android.Support.V4.Widget.ContentLoadingProgressBar __CreateInstitutionProgress;

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public create_institution (global::Android.App.Activity client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}

		[global::Android.Runtime.PreserveAttribute (Conditional=true)]
		public create_institution (global::Android.Views.View client, global::Xamarin.Android.Design.OnLayoutItemNotFoundHandler itemNotFoundHandler = null)
			: base (client, itemNotFoundHandler)
		{
		}
	}
}
