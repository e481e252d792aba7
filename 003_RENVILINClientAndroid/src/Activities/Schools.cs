/*
 * Shows the client's school list in a pull-to-refresh RecyclerView, and either opens a school's
 * overview or, when started as a chooser, returns the tapped school's ID to the caller. Loading
 * goes through Refresh on a background task, which is started on every OnStart, on each
 * pull-to-refresh and whenever the shared client raises a school-list update event. The refresher
 * and adapter are only touched back on the UI thread. The search action filters the rows already
 * loaded in the adapter rather than querying the client again.
 */
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using Newtonsoft.Json;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using Bellanex.ChatClient;
using AccessPoint.API.Models;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Sentry;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Label = "@string/app_name", Name = "com.bellanex.android.SchoolsActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class Schools : AppCompatActivity, FlexibleAdapter.IOnItemClickListener, SearchView.IOnQueryTextListener
	{
		Binding.generic_reloadable_table R;
		public const string ExtraSelectionMode = "AsChooser";
		public const string ResultSelectionId = "SelectedID";
		FlexibleAdapter adapter;

		bool chooserMode;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.generic_reloadable_table);

			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.actionbar_organizations);

			SentrySdk.AddBreadcrumb("Schools activity created.");

			R = new Binding.generic_reloadable_table(this, null);

			// Read once at creation; it hides the add action in the menu and turns item taps into
			// a result instead of navigation.
			chooserMode = Intent.GetBooleanExtra(ExtraSelectionMode, false);

			adapter = new FlexibleAdapter(null, this);

			// No off-screen view cache, so each row that scrolls back into view is rebound by the
			// adapter.
			R.ReloadableTable.SetItemViewCacheSize(0);
			adapter.SetAnimationOnForwardScrolling(true);
			R.ReloadableTable.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
			R.ReloadableTable.SetAdapter(adapter);
			R.ReloadableTable.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());
			R.ReloadableRefresher.SetColorSchemeResources(Resource.Color.actionbar_indicator);
			// Only a manual pull passes true, the one path that calls UpdateSchoolListStatus
			// before reading the list; the work is moved off the UI thread.
			R.ReloadableRefresher.Refresh += (e, i) =>
			{
				Task.Run(() => { Refresh(true); });
			};

			// Subscribed here and removed in OnDestroy, so the long-lived client stops calling
			// into this activity once it is destroyed.
			Main.Client.NewEvent += ClientUpdatedEventHandler;
		}

		protected override void OnDestroy()
		{
			Main.Client.NewEvent -= ClientUpdatedEventHandler;
			SentrySdk.AddBreadcrumb("Schools activity destroyed.");
			base.OnDestroy();
		}

		private void ClientUpdatedEventHandler(ViewModelClient client, ViewModelEventType type, object arg)
		{
			if (type == ViewModelEventType.SchoolListUpdate)
			{
				Task.Run(() => { Refresh(); });
			}
		}

		protected override void OnStart()
		{
			base.OnStart();

			Task.Run(() => { Refresh(); });
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.schools, menu);

			if (chooserMode)
			{
				var findItem = menu.FindItem(Resource.Id.SchoolAdd);
				findItem?.SetVisible(false);
			}

			SearchManager searchManager = (SearchManager)GetSystemService(SearchService);
			var searchItem = menu.FindItem(Resource.Id.SchoolSearch);
			if (searchItem != null)
			{
				// Get the SearchView and set the searchable configuration
				var searchView = searchItem.ActionView as SearchView;
				if (searchView != null)
				{
					searchView.InputType = (int)Android.Text.InputTypes.TextVariationFilter;
					searchView.ImeOptions = (int)Android.Views.InputMethods.ImeFlags.NoFullscreen | (int)Android.Views.InputMethods.ImeAction.Done;
					searchView.QueryHint = GetString(Resource.String.ctx_search);
					searchView.SetSearchableInfo(searchManager.GetSearchableInfo(ComponentName));
					searchView.SetOnQueryTextListener(this);
				}
			}

			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					OnBackPressed();
					return true;
				case Resource.Id.SchoolAdd:
					StartActivity(new Intent(this, typeof(CreateOrganization)));
					// Finishing removes this list from the back stack, so leaving the create
					// screen does not come back here.
					Finish();
					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		/// <summary>
		/// Runs off the UI thread, so every touch of the refresher and the adapter is marshalled
		/// through RunOnUiThread. On any exception the error goes to Sentry and the spinner is
		/// still stopped, which leaves the previous list in place rather than spinning forever.
		/// </summary>
		private void Refresh(bool fromServer = false)
		{
			RunOnUiThread(() =>
			{
				if (!R.ReloadableRefresher.Refreshing)
				{
					R.ReloadableRefresher.Refreshing = true;
				}
			});

			try
			{
				// From server will be set to true for manual refreshes
				if (fromServer)
				{
					Main.Client.UpdateSchoolListStatus(DateTime.Now.ToFileTimeUtc());
				}

				// Each client entry is wrapped in a School adapter item before switching threads,
				// so the UI callback only swaps the data set.
				var schools = Main.Client.GetSchoolsList().Select(x => new School(x)).ToList();
				
				RunOnUiThread(() =>
				{
					adapter.UpdateDataSet(schools, true);
					R.ReloadableRefresher.Refreshing = false;
				});
			}
			catch (Exception e)
			{
				SentrySdk.CaptureException(e);
				RunOnUiThread(() =>
				{
					R.ReloadableRefresher.Refreshing = false;
				});
			}
		}

		#region IOnItemClickListener

		public bool OnItemClick(View view, int position)
		{
			if (adapter.GetItem(position) is School item)
			{
				if (chooserMode)
				{
					// The chooser flow ends here: the ID is returned under ResultSelectionId with
					// Result.Ok.
					SetResult(Result.Ok, new Intent().PutExtra(ResultSelectionId, item.Id));
					Finish();
				}
				else
				{
					StartActivity(new Intent(this, typeof(SchoolOverview)).PutExtra("ID", item.Id));
				}
			}

			return true;
		}

		/// <summary>
		/// HasNewFilter tells whether the text differs from the adapter's current filter; only then
		/// is the filter applied and FilterItems called with a delay of 300. Pull-to-refresh is
		/// turned off whenever the filter just changed and back on otherwise. For example, typing
		/// "a" and then "ab" leaves it off, while submitting "ab" again turns it back on.
		/// </summary>
		public bool OnQueryTextChange(string newText)
		{
			var filter = new Java.Lang.String(newText);

			var resetFilter = adapter.HasNewFilter(filter);
			
			if (resetFilter)
			{
				adapter.SetFilter(filter);
				adapter.FilterItems(300);
			}

			R.ReloadableRefresher.Enabled = !resetFilter;

			return true;
		}

		public bool OnQueryTextSubmit(string query)
		{
			// Submitting reuses the change handler, so pressing Done with unchanged text
			// re-enables pull-to-refresh without filtering again.
			return OnQueryTextChange(query);
		}

		#endregion
	}
}
