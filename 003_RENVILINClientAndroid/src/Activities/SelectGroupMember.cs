/*
 * Lets the user pick group members through a SelectRecipient fragment placed straight into the
 * activity's content area, and returns the picks as JSON. The menu's search view sends its query
 * text to that fragment. The confirm action serializes the fragment's Recipients under ResultUsers
 * and finishes.
 */
using Bellanex.Client.AndroidClient.Fragments;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Client.AndroidClient.Utilities;
using Newtonsoft.Json;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using System;
using Sentry;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Label = "@string/app_name", Name = "com.bellanex.android.MentionUserActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class SelectGroupMember : AppCompatActivity
	{
		public const string ExtraMembers = "Members";

		public const string ResultUsers = "Users";

		SelectRecipient recipients;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.app_group_members);

			recipients = new SelectRecipient();

			// No layout is set here; the fragment replaces whatever sits in the system content
			// container. The field keeps the same instance that the menu and the confirm handler
			// use later.
			SupportFragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content, recipients).Commit();

		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.selection, menu);

			var searchManager = (SearchManager)GetSystemService(SearchService);
			var searchItem = menu.FindItem(Resource.Id.SelectionSearch);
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
					// The fragment itself receives the query text, so the filtering happens inside
					// it.
					searchView.SetOnQueryTextListener(recipients);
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
				case Resource.Id.SelectionConfirm:
					// Only this path sets Result.Ok; leaving through the home button sets no
					// result.
					SetResult(Result.Ok, new Intent().PutExtra(ResultUsers, JsonConvert.SerializeObject(recipients.Recipients)));
					Finish();
					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}
	}
}
