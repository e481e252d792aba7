/*
 * Shows a school's classes and teachers as two pages of a view pager, with a bottom navigation bar
 * and an options menu that changes with the page. OnCreate reads the school id from the intent,
 * titles the action bar with the school's name, builds the two fragments and connects the
 * navigation bar and the pager so that each one drives the other. The options menu is rebuilt on
 * every page change and binds its search view to the fragment for the current page. Expanding the
 * search hides the bottom bar. The add-teacher action opens a picker for a result, and the
 * returned recipients are sent to the server on a background task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Newtonsoft.Json;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.Fragments;
using Bellanex.Client.AndroidClient.Implementations;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Client.AndroidClient.Utilities;
using static Bellanex.Client.AndroidClient.Main;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name", Name = "com.bellanex.android.SchoolOverviewActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class SchoolOverview : AppCompatActivity, IMenuItemOnActionExpandListener
    {
        /// <summary>
        /// Intent extra key for the school id. It is read here and passed on to CreateOrganization
        /// and AddInstructors.
        /// </summary>
        public const string ExtraSchoolId = "ID";

        /// <summary>
        /// -1 marks a missing id, which OnCreate reports as an unrecoverable error.
        /// </summary>
        private long schoolId;

        /// <summary>
        /// These are the same fragment instances handed to the pager and registered as the search
        /// views' query listeners, so search text reaches the visible page.
        /// </summary>
        private SchoolHierarchyClasses classes;
        private SchoolHierarchyTeachers teachers;

        private BottomNavigationAdapter adapter;

        /// <summary>
        /// The navigation item checked on the last page change. While it is null, item 0 is assumed
        /// to be the checked one.
        /// </summary>
        private IMenuItem previousSelection;
        /// <summary>
        /// The search menu item of the current page, stored so it can be collapsed when the page
        /// changes.
        /// </summary>
        private IMenuItem search;

        /// <summary>
        /// Request code for AddInstructors. Only results carrying this code are handled in
        /// OnActivityResult.
        /// </summary>
        private const int SelectContactsCallback = 12;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.school_dashboard);

            // Setup action bar for proper navigation
            SupportActionBar.EnableNavigableActionBar(Resource.String.title_school_overview);

            Sentry.SentrySdk.AddBreadcrumb(message: "School Overview activity created.");

            // SetNavigationBarColor needs API 21, so older devices keep the default navigation bar
            // color.
            if (OSHelpers.IsSystemVersionAtLeast(21))
            {
                Window.SetNavigationBarColor(UIHelpers.ColorFromResource(this, Resource.Color.colorPrimaryDark));
            }

            schoolId = Intent.GetLongExtra(ExtraSchoolId, -1);
            if (schoolId == -1)
            {
                this.ReportUnrecoverableError("School ID is missing.");
                return;
            }

            // Falls back to the generic screen title when the school is not found locally.
            SupportActionBar.Title = Main.Client.GetSchool(schoolId)?.DisplayName ?? GetString(Resource.String.title_school_overview);

            SetupViewPager();

            // The pager is set up first so that these handlers always find both pages present.
            SchoolOverviewNavigation.NavigationItemSelected += OnTabSelected;
            SchoolOverviewPager.PageSelected += OnTabScrolled;
        }
        protected override void OnDestroy()
        {
            Sentry.SentrySdk.AddBreadcrumb(message: "School Overview activity destroyed.");
            base.OnDestroy();
        }

        /// <summary>
        /// Runs whenever the pager settles on a page, whether by a swipe or by OnTabSelected
        /// setting CurrentItem. It collapses any open search and moves the check mark to the
        /// navigation item at the same index. This relies on the menu items being in the same order
        /// as the pages.
        /// </summary>
        private void OnTabScrolled(object sender, ViewPager.PageSelectedEventArgs e)
        {
            search?.CollapseActionView();

            if (previousSelection != null)
                previousSelection.SetChecked(false);
            else
                SchoolOverviewNavigation.Menu.GetItem(0).SetChecked(false);

            IMenuItem item = SchoolOverviewNavigation.Menu.GetItem(e.Position);
            item.SetChecked(true);
            previousSelection = item;

            // Forces OnCreateOptionsMenu to run again so the menu and search target match the new
            // page.
            InvalidateOptionsMenu();
        }

        /// <summary>
        /// Maps each navigation item to its page index; these indices must match the fragment order
        /// set in SetupViewPager.
        /// </summary>
        private void OnTabSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e)
        {
            search?.CollapseActionView();

            switch (e.Item.ItemId)
            {
                case Resource.Id.SchoolNavClasses:
                    SchoolOverviewPager.CurrentItem = 0;
                    break;
                case Resource.Id.SchoolNavTeachers:
                    SchoolOverviewPager.CurrentItem = 1;
                    break;
            }

            InvalidateOptionsMenu();
        }

        #region Menus
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The menu is chosen from the bottom bar's selected item. An unknown selection returns
            // false, and no options menu is shown.
            switch (SchoolOverviewNavigation.SelectedItemId)
            {
                case Resource.Id.SchoolNavClasses:
                    // Load the menu resource
                    MenuInflater.Inflate(Resource.Menu.school_classes, menu);

                    // Search view
                    SearchManager searchManager = (SearchManager)GetSystemService(SearchService);

                    // Assumes current activity is the searchable activity
                    IMenuItem searchMenuItem = menu.FindItem(Resource.Id.ClassSearch);
                    // The type pattern covers a missing item as well as an action view that is not
                    // a SearchView; in either case the search view is left unconfigured.
                    if (searchMenuItem?.ActionView is SearchView searchView)
                    {
                        search = searchMenuItem;
                        searchMenuItem.SetOnActionExpandListener(this);
                        searchView.InputType = (int)Android.Text.InputTypes.TextVariationFilter;
                        // The keyboard's action key is set to Done, and NoFullscreen stops the
                        // input method from taking over the screen while typing.
                        searchView.ImeOptions = (int)Android.Views.InputMethods.ImeAction.Done | (int)Android.Views.InputMethods.ImeFlags.NoFullscreen;
                        searchView.QueryHint = GetString(Resource.String.title_class_search);
                        searchView.SetSearchableInfo(searchManager.GetSearchableInfo(ComponentName));
                        searchView.SetOnQueryTextListener(classes);
                    }
                    return true;
                case Resource.Id.SchoolNavTeachers:
                    // Load the menu resource
                    MenuInflater.Inflate(Resource.Menu.members, menu);
                    // The members menu is shared with other screens, so its add entry is retitled
                    // for teachers here.
                    menu.FindItem(Resource.Id.MembersAdd).SetTitle(Resource.String.add_teacher);

                    // Search view
                    SearchManager searchManager2 = (SearchManager)GetSystemService(SearchService);

                    // Assumes current activity is the searchable activity
                    IMenuItem searchMenuItem2 = menu.FindItem(Resource.Id.MembersSearch);
                    if (searchMenuItem2?.ActionView is SearchView searchView2)
                    {
                        search = searchMenuItem2;
                        searchMenuItem2.SetOnActionExpandListener(this);
                        searchView2.InputType = (int)Android.Text.InputTypes.TextVariationFilter;
                        searchView2.ImeOptions = (int)Android.Views.InputMethods.ImeAction.Done | (int)Android.Views.InputMethods.ImeFlags.NoFullscreen;
                        searchView2.QueryHint = GetString(Resource.String.title_class_teacher);
                        searchView2.SetSearchableInfo(searchManager2.GetSearchableInfo(ComponentName));
                        searchView2.SetOnQueryTextListener(teachers);
                    }
                    return true;
                default:
                    return false;
            }

        }
        #endregion

        protected override void OnActivityResult(int requestCode, Result resultCode,
            Intent data)
        {
            // Acts only on an Ok result from the teacher picker that returns data carrying the
            // school id extra. Anything else is ignored.
            if (requestCode == SelectContactsCallback)
            {
                if (resultCode == Result.Ok)
                {
                    if (data != null)
                    {
                        if (data.HasExtra(ExtraSchoolId))
                        {
                            System.Threading.Tasks.Task.Run(() =>
                            {
                                try
                                {
                                    // The picker returns its selection as a JSON list of Recipient
                                    // under "Recipients". A missing or malformed value throws and
                                    // ends up in the general handler below.
                                    List<Recipient> users = JsonConvert.DeserializeObject<List<Recipient>>(data.GetStringExtra("Recipients"));
                                    // Sends only the ids to the server. The success message is
                                    // formatted with the number picked, so three recipients report
                                    // 3.
                                    WebApis.AddTeachers(schoolId, users.Select(x => x.Id).ToList(), Main.Client.Uid, Main.Client.SessionKey);
                                    RunOnUiThread(() =>
                                    {
                                        Snackbar.Make(SchoolOverviewPager, GetString(Resource.String.prompt_teacher_addition_success, users.Count), Snackbar.LengthLong).Show();
                                    });
                                }
                                catch (ChatClientException exception)
                                {
                                    // Client errors show their own message. Other exceptions go to
                                    // Sentry and show the generic error text.
                                    RunOnUiThread(() => { Snackbar.Make(SchoolOverviewPager, exception.Message, Snackbar.LengthLong).Show(); });
                                }
                                catch (Exception exception)
                                {
                                    Sentry.SentrySdk.CaptureException(exception);
                                    RunOnUiThread(() =>
                                    {
                                        Snackbar.Make(SchoolOverviewPager, Resource.String.err_general_error, Snackbar.LengthLong).Show();
                                    });
                                }
                            });
                            return;
                        }
                    }
                }
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;
                case Resource.Id.ClassAdd:
                    // Opens CreateOrganization as a plain activity, without waiting for a result.
                    StartActivity(new Intent(this, typeof(CreateOrganization)).PutExtra(ExtraSchoolId, schoolId));
                    return true;
                case Resource.Id.MembersAdd:
                    // The picker's reply comes back through OnActivityResult with
                    // SelectContactsCallback.
                    StartActivityForResult(new Intent(this, typeof(AddInstructors)).PutExtra(ExtraSchoolId, schoolId), SelectContactsCallback);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        private void SetupViewPager()
        {
            // Array position fixes each fragment's page index: classes is 0 and teachers is 1.
            classes = new SchoolHierarchyClasses();
            teachers = new SchoolHierarchyTeachers();

            adapter = new BottomNavigationAdapter(SupportFragmentManager, new Android.Support.V4.App.Fragment[] { classes, teachers });

            SchoolOverviewPager.Adapter = adapter;
            // With only two pages this limit keeps both fragments attached, so the stored
            // instances stay the ones on screen.
            SchoolOverviewPager.OffscreenPageLimit = 2;
        }

        /// <summary>
        /// Collapsing the search brings the bottom bar back, and returning true lets the collapse
        /// go ahead.
        /// </summary>
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            SchoolOverviewNavigation.Visibility = ViewStates.Visible;
            return true;
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            // The bottom bar is hidden while a search is open, which also stops page switches from
            // the bar mid-search.
            SchoolOverviewNavigation.Visibility = ViewStates.Gone;
            return true;
        }
    
        
    }
}
