/*
 * Searches the client's user directory as the user types and lists the matches. A tapped match
 * either opens that user's profile or, in school mode, is returned to the caller together with the
 * school ID. Text changes and keyboard actions both feed Search, which cancels any earlier search,
 * runs the client query on a background task, and applies the results on the UI thread only if
 * that search is still the latest. Views are reached through a binding that the SetContentView
 * overrides create, so the view properties are null until a layout is set.
 */
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.ChatClient;
using Sentry;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Label = "@string/app_name", Name = "com.bellanex.android.SearchDirectoryActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class SearchDirectory : AppCompatActivity, FlexibleAdapter.IOnItemClickListener
	{
		FlexibleAdapter _adapter;

		public const string ExtraSchoolMode = "Chooser";
		public const string ExtraSchoolId = "SchoolID";

		public const string ResultUserId = "ID";
		public const string ResultSchoolId = "SchoolID";

		CancellationTokenSource cancelToken;
		bool schoolMode;
		/// <summary>
		/// Stays -1 outside school mode and is passed to the client search unchanged; in school
		/// mode a missing extra stops setup.
		/// </summary>
		long schoolId = -1;

		Binding.search_directory binding;
		
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.search_directory);

			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.search_people);

			SentrySdk.AddBreadcrumb("Global Search activity created.");

			_adapter = new FlexibleAdapter(null, this);

			SearchResults.SetItemViewCacheSize(0);
			SearchResults.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
			SearchResults.SetAdapter(_adapter);
			SearchResults.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());
			SearchResultHeader.Text = GetString(Resource.String.ctx_search_result, 0);

			schoolMode = Intent.GetBooleanExtra(ExtraSchoolMode, false);
			if (schoolMode)
			{
				// Returning here skips attaching the text listeners, so after the error is
				// reported the search field triggers nothing.
				if ((schoolId = Intent.GetLongExtra(ExtraSchoolId, -1)) == -1)
				{
					UIHelpers.ReportUnrecoverableError(this, "SearchDirectory was given School ID: -1");
					return;
				}
				
				SentrySdk.AddBreadcrumb($"Global Search in School mode: {schoolId}");
			}

			SearchKeyword.EditText.EditorAction += (sender, args) =>
			{
				// Any of these four keyboard actions counts as an explicit search; other actions
				// are marked unhandled so their default handling runs.
				if (args.ActionId == ImeAction.Search || args.ActionId == ImeAction.Go || args.ActionId == ImeAction.Next || args.ActionId == ImeAction.Done)
				{
					var query = SearchKeyword.EditText.Text.Trim();

					if (!string.IsNullOrWhiteSpace(query))
					{
						UIHelpers.HideKeyboard(this);
						Search(query, true);
					}
					else
					{
						SearchKeyword.EditText.Error = GetString(Resource.String.input_error_empty);
					}
					return;
				}
				args.Handled = false;
			};

			SearchKeyword.EditText.TextChanged += (e, i) =>
			{
				var keyword = SearchKeyword.EditText.Text.Trim();

				// School mode requires at least 2 chars, non-school requires exactly 11 (phone number)
				if (schoolMode && keyword.Length > 1 || keyword.Length == 11)
				{
					Search(keyword);
				}
				else
				{
					// Below the length threshold, old results are cleared and the count goes back
					// to 0, so matches for an earlier, longer keyword never stay on screen.
					_adapter.Clear();
					SearchResultHeader.Text = GetString(Resource.String.ctx_search_result, 0);
				}
			};
		}

		protected override void OnDestroy()
		{
			SentrySdk.AddBreadcrumb("Global Search activity destroyed.");
			base.OnDestroy();
		}

		/// <summary>
		/// Only the newest search may publish: the previous token source is cancelled and replaced,
		/// and the UI callback checks its own captured token before touching the adapter. Example:
		/// typing "an" and then "ann" starts two searches; if the "an" results arrive after the
		/// second search began, their token is already cancelled and they are dropped. Passing the
		/// token to Task.Run also skips a search that has not started yet.
		/// </summary>
		private void Search(string query, bool canInvite = false)
		{
			// A source that is already cancelled is not cancelled or disposed a second time.
			if (cancelToken != null && !cancelToken.IsCancellationRequested)
			{
				cancelToken.Cancel();
				cancelToken.Dispose();
			}

			cancelToken = new CancellationTokenSource();
			var token = cancelToken.Token;
			
			Task.Run(() =>
			{
				var results = Main.Client.SearchForUsers(query, schoolId).Select(x => new User(x, false)).ToList();

				RunOnUiThread(() =>
				{
					if (token.IsCancellationRequested)
						return;
					_adapter.UpdateDataSet(results, true);
					SearchResultHeader.Text = GetString(Resource.String.ctx_search_result, results.Count);
				});

			}, cancelToken.Token);
		}
		
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Android.Resource.Id.Home)
			{
				OnBackPressed();
				return true;
			}
			return base.OnOptionsItemSelected(item);
		}

		#region IOnItemClickListener

		public bool OnItemClick(View view, int position)
		{
			if (_adapter.GetItem(position) is User item)
			{
				if (schoolMode)
				{
					// If we're in school mode, it means we're loading this activity from the AddSchoolMember activity
					// Hence we should just invite the guy in the activity
					SetResult(Result.Ok, new Intent().PutExtra(ResultUserId, item.Id).PutExtra(ResultSchoolId, schoolId));
					Finish();
				}
				else
				{
					StartActivity(new Intent(this, typeof(UserInfo)).PutExtra(UserInfo.ExtraUserId, item.Id));
				}
			}

			return true;
		}

		#endregion

		#region Layout

		public override void SetContentView(View view)
		{
			binding = new Binding.search_directory(view, null);
			base.SetContentView(view);
		}

		public override void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			binding = new Binding.search_directory(view, null);
			base.SetContentView(view, @params);
		}

		public override void SetContentView(int layoutResID)
		{
			// Each overload builds the binding before calling the base method; this resource-ID
			// overload builds it from the activity rather than from a view.
			binding = new Binding.search_directory(this, null);
			base.SetContentView(layoutResID);
		}

		/// <summary>
		/// These return null until one of the SetContentView overloads has created the binding.
		/// </summary>
		public TextInputLayout SearchKeyword => binding?.SearchKeyword;

		public AppCompatTextView SearchResultHeader => binding?.SearchResultHeader;

		public RecyclerView SearchResults => binding?.SearchResults;

		#endregion

	}
}
