/*
 * An Android screen that lets the user create a new school, or pick an existing one through the
 * Schools chooser, and optionally add a class to it. When it is started with a school id extra, it
 * locks into class-only mode. Clicks and text edits update the schoolId field and call
 * InvalidateOptionsMenu, so OnCreateOptionsMenu decides again whether the Done item is shown. Done
 * disables the inputs through CreateHelper and runs the client calls on a background task. It then
 * returns to the UI thread to open the new class chat or the school overview, or to show an error
 * and re-enable the inputs.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Bellanex.Client.AndroidClient.Utilities;
using static Bellanex.Client.AndroidClient.Main;
using Android.OS;
using Sentry;
using Bellanex.ChatClient;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Name = "com.bellanex.android.CreateSchoolActivity", Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class CreateOrganization : AppCompatActivity
	{
		/// <summary>
		/// Request code passed to StartActivityForResult and matched again in OnActivityResult.
		/// </summary>
		private const int SelectSchoolCallback = 0;

		public const string ExtraSchoolId = "ID";
		/// <summary>
		/// A schoolId of -1 means no existing school is selected. Any other value is the school
		/// that was passed in, chosen, or just created. groupId is set only after a class is
		/// created.
		/// </summary>
		long schoolId, groupId;

		private Binding.create_institution layoutBinding;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.create_institution);
			SupportActionBar.EnableNavigableActionBar(Resource.String.create_institution);

			SentrySdk.AddBreadcrumb("Create School/Class activity created.");

			// The assignment stores the extra in schoolId. A value other than -1 switches to
			// class-only mode, where every school control is disabled and the class choice is
			// forced on.
			if ((schoolId = Intent.GetLongExtra(ExtraSchoolId, -1)) != -1)
			{
				SupportActionBar.Title = GetString(Resource.String.create_class);
				CreateInstitutionNewSchoolChoice.Checked = false;
				CreateInstitutionNewSchoolChoice.Enabled = false;
				CreateInstitutionMySchoolChoice.Checked = true;
				CreateInstitutionMySchoolChoice.Enabled = false;
				// If the client returns no school, the unknown-name string fills the field, so it
				// is never left empty.
				CreateInstitutionSchoolName.EditText.Text = Main.Client.GetSchool(schoolId)?.DisplayName ?? GetString(Resource.String.unknown_school_name);
				CreateInstitutionSchoolName.Enabled = false;
				CreateInstitutionNewClassChoice.Checked = true;
				CreateInstitutionNewClassChoice.Enabled = false;
				CreateInstitutionClassName.Visibility = ViewStates.Visible;
				CreateInstitutionClassName.RequestFocus();
			}

			// This only acts when a school is currently selected. It clears that selection,
			// empties the name and reopens the field for typing.
			CreateInstitutionNewSchoolChoice.Click += (object e, EventArgs i) =>
			{
				if (schoolId == -1)
				{
					return;
				}

				CreateInstitutionSchoolName.EditText.Text = string.Empty;
				CreateInstitutionSchoolName.Enabled = true;
				CreateInstitutionMySchoolChoice.Checked = false;
				schoolId = -1;
				InvalidateOptionsMenu();
			};

			// The chooser opens only while no school is selected. Its answer arrives in
			// OnActivityResult under SelectSchoolCallback.
			CreateInstitutionMySchoolChoice.Click += (object e, EventArgs i) =>
			{
				if (schoolId != -1)
				{
					return;
				}

				var intent = new Intent(this, typeof(Schools)).PutExtra("AsChooser", true);
				StartActivityForResult(intent, SelectSchoolCallback);
				InvalidateOptionsMenu();
			};

			CreateInstitutionNewClassChoice.Click += (object e, EventArgs i) =>
			{
				CreateInstitutionClassName.EditText.Text = string.Empty;
				// The class name field follows the checkbox. When it is unchecked, the field is
				// also made invisible, so a blank name no longer hides Done.
				CreateInstitutionClassName.Enabled = CreateInstitutionNewClassChoice.Checked;
				CreateInstitutionClassName.Visibility = CreateInstitutionClassName.Enabled ? ViewStates.Visible : ViewStates.Invisible;
				InvalidateOptionsMenu();
			};

			CreateInstitutionSchoolName.EditText.TextChanged += OnTextChanged;
			CreateInstitutionClassName.EditText.TextChanged += OnTextChanged;
		}

		protected override void OnDestroy()
		{
			SentrySdk.AddBreadcrumb("Create School/Class activity destroyed.");
			base.OnDestroy();
		}

		private void OnTextChanged(object sender, TextChangedEventArgs args)
		{
			// The menu is rebuilt only for a pure insertion or a pure deletion. Typing one
			// character (before 0, after 1) or deleting one (before 1, after 0) triggers it.
			// Replacing one character with two (before 1, after 2) does not.
			if ((args.BeforeCount == 0 && args.AfterCount != 0) ||
				(args.BeforeCount != 0 && args.AfterCount == 0))
			{
				InvalidateOptionsMenu();
			}
		}

		/// <summary>
		/// Returning true with nothing inflated shows an empty menu, so Done is hidden. This
		/// happens when a new school has a blank name, or when a class is required and its name is
		/// blank.
		/// </summary>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			if (CreateInstitutionNewSchoolChoice.Checked && string.IsNullOrWhiteSpace(CreateInstitutionSchoolName.EditText.Text))
			{
				return true;
			}

			if (CreateInstitutionMySchoolChoice.Checked || CreateInstitutionNewClassChoice.Checked)
			{
				if (string.IsNullOrWhiteSpace(CreateInstitutionClassName.EditText.Text))
				{
					return true;
				}
			}

			MenuInflater.Inflate(Resource.Menu.toolbar_done, menu);
			// The shared done menu also holds a cancel item, which this screen hides.
			menu.FindItem(Resource.Id.ToolbarCancel).SetVisible(false);
			return true;
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			switch (requestCode)
			{
				case SelectSchoolCallback:
					// On cancel, or on a result without an id, the My school radio is unchecked so
					// it does not look selected while schoolId stays -1.
					if (resultCode == Result.Ok && (schoolId = data.GetLongExtra("SelectedID", -1)) != -1)
					{
						CreateInstitutionSchoolName.Enabled = false;
						CreateInstitutionSchoolName.EditText.Text = Main.Client.GetSchool(schoolId)?.DisplayName ?? GetString(Resource.String.unknown_school_name);
						CreateInstitutionNewSchoolChoice.Checked = false;
						CreateInstitutionMySchoolChoice.Checked = true;
					}
					else
					{
						CreateInstitutionMySchoolChoice.Checked = false;
					}
					InvalidateOptionsMenu();
					break;
			}
		}
		
		/// <summary>
		/// With inProgress true, the inputs are locked during creation. School controls stay
		/// untouched in class-only mode. The school name field is re-enabled only when no existing
		/// school is selected.
		/// </summary>
		void CreateHelper(bool inProgress)
		{
			if (Intent.GetLongExtra(ExtraSchoolId, -1) == -1)
			{
				CreateInstitutionNewSchoolChoice.Enabled = !inProgress;
				CreateInstitutionMySchoolChoice.Enabled = !inProgress;
				CreateInstitutionSchoolName.Enabled = !inProgress && schoolId == -1;
			}

			CreateInstitutionNewClassChoice.Enabled = !inProgress;
			CreateInstitutionClassName.Enabled = !inProgress;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch(item.ItemId)
			{
				case global::Android.Resource.Id.Home:
					OnBackPressed();
					return true;
				case Resource.Id.Done:
					CreateHelper(true);

					// The client calls run off the UI thread, and every view change goes through
					// RunOnUiThread. The view state is still read directly from this task.
					System.Threading.Tasks.Task.Run(() =>
					{
						try
						{
							if (CreateInstitutionNewSchoolChoice.Checked)
							{
								// The id of the new school goes into schoolId, so the class
								// creation below uses it. The radios then switch so that a retry
								// will not create the school again.
								schoolId = Main.Client.CreateSchool(CreateInstitutionSchoolName.EditText.Text.Trim()).SchooldID;
								RunOnUiThread(() =>
								{
									CreateInstitutionNewSchoolChoice.Checked = false;
									CreateInstitutionMySchoolChoice.Checked = true;
								});
							}

							// Without a class, the flow ends on the overview of the school that
							// was just created or chosen.
							if (CreateInstitutionNewClassChoice.Checked)
							{
								var groupInfo = Main.Client.CreateClass(schoolId, CreateInstitutionClassName.EditText.Text.Trim());
								groupId = groupInfo.GID;

								RunOnUiThread(() =>
								{
									StartActivity(new Intent(this, typeof(Chat)).PutExtra(Chat.ExtraSessionId, groupId).PutExtra("Type", (int)Bellanex.Interfaces.UidType.ChatGroup));
									Finish();
								});
							}
							else
							{
								RunOnUiThread(() =>
								{
									StartActivity(new Intent(this, typeof(SchoolOverview)).PutExtra(ExtraSchoolId, schoolId));
									Finish();
								});
							}
						}
						catch (ChatClientException exception)
						{
							RunOnUiThread(() =>
							{
								Snackbar.Make(CreateInstitutionMySchoolChoice, exception.Message, Snackbar.LengthLong).Show();
								CreateHelper(false);
							});
						}
						catch (Exception exception)
						{
							SentrySdk.CaptureException(exception);

							RunOnUiThread(() =>
							{
								Snackbar.Make(CreateInstitutionMySchoolChoice, Resource.String.school_create_failed, Snackbar.LengthLong).Show();
								CreateHelper(false);
							});
						}
					});

					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		public override void SetContentView(View view)
		{
			// Each overload rebuilds the binding before the base call. The resource-id overloads
			// bind to the activity itself, not to a view.
			layoutBinding = new Binding.create_institution(view, null);
			base.SetContentView(view);
		}

		private void SetContentView(View view, Xamarin.Android.Design.OnLayoutItemNotFoundHandler onLayoutItemNotFound)
		{
			layoutBinding = new Binding.create_institution(view, onLayoutItemNotFound);
			base.SetContentView(view);
		}

		public override void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			layoutBinding = new Binding.create_institution(view, null);
			base.SetContentView(view, @params);
		}

		private void SetContentView(View view, ViewGroup.LayoutParams @params, Xamarin.Android.Design.OnLayoutItemNotFoundHandler onLayoutItemNotFound)
		{
			layoutBinding = new Binding.create_institution(view, onLayoutItemNotFound);
			base.SetContentView(view, @params);
		}

		public override void SetContentView(int layoutResID)
		{
			layoutBinding = new Binding.create_institution(this, null);
			base.SetContentView(layoutResID);
		}

		private void SetContentView(int layoutResID, Xamarin.Android.Design.OnLayoutItemNotFoundHandler onLayoutItemNotFound)
		{
			layoutBinding = new Binding.create_institution(this, onLayoutItemNotFound);
			base.SetContentView(layoutResID);
		}

		/// <summary>
		/// These properties return null until a SetContentView overload has created the binding, so
		/// they must not be used before SetContentView in OnCreate.
		/// </summary>
		public AppCompatRadioButton CreateInstitutionNewSchoolChoice => layoutBinding?.CreateInstitutionNewSchoolChoice;

		public AppCompatRadioButton CreateInstitutionMySchoolChoice => layoutBinding?.CreateInstitutionMySchoolChoice;

		public TextInputLayout CreateInstitutionSchoolName => layoutBinding?.CreateInstitutionSchoolName;

		public AppCompatCheckBox CreateInstitutionNewClassChoice => layoutBinding?.CreateInstitutionNewClassChoice;

		public TextInputLayout CreateInstitutionClassName => layoutBinding?.CreateInstitutionClassName;

		public ContentLoadingProgressBar CreateInstitutionProgress => layoutBinding?.CreateInstitutionProgress;
	}
}
