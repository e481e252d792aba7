/*
 * Lets the user choose message recipients across a conversations page and a contacts page, or from
 * contacts alone when ContactsOnly is set, and returns the selections of every page as one JSON
 * list. A ViewPager holds the fragments and a bottom navigation bar mirrors it: tapping a tab
 * moves the pager, and swiping the pager checks the matching tab. Both handlers collapse the
 * search action and rebuild the menu, and rebuilding the menu is what points the single search
 * view at the current page's fragment. The navigation bar is hidden while the search is expanded.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Bellanex.Client.AndroidClient.Fragments;
using Bellanex.Client.AndroidClient.Utilities;
using System.Collections.Generic;
using Bellanex.Client.AndroidClient.Implementations;
using Android.Support.V4.View;
using Newtonsoft.Json;
using Bellanex.Client.AndroidClient.Models;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Label = "@string/app_name", Name = "com.bellanex.android.SelectRecipientsActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
	public class SelectRecipients : AppCompatActivity, IMenuItemOnActionExpandListener
	{
		Binding.recipients R;

		public const string ExtraContactsOnly = "ContactsOnly";
		public const string ResultRecipients = "Recipients";

		SelectConversations conversations;
		SelectContacts contacts;
		BottomNavigationAdapter adapter;

		IMenuItem previousSelection;
		IMenuItem search;
		
		bool contactsOnly;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.recipients);

			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.new_message);

			if (OSHelpers.IsSystemVersionAtLeast(21))
			{
				Window.SetNavigationBarColor(UIHelpers.ColorFromResource(this, Resource.Color.colorQuaternary));
			}

			contactsOnly = Intent.GetBooleanExtra(ExtraContactsOnly, false);
			// Relies on the binding created by SetContentView above. In contacts-only mode the
			// pager has a single contacts page at index 0, and the navigation bar is hidden.
			SetupViewPager();

			if (contactsOnly)
			{
				R.RecipientsNavigation.Visibility = ViewStates.Gone;
			}
			R.RecipientsNavigation.NavigationItemSelected += OnTabSelected;
			R.RecipientsPager.PageSelected += OnTabScrolled;
		}

		/// <summary>
		/// Keeps the bottom bar in step with swipes. It unchecks the last checked item, or item 0
		/// on the first swipe because nothing has been tracked yet, then checks the item at the new
		/// page index. Example: swiping from page 0 to page 1 unchecks item 0 and checks item 1.
		/// </summary>
		private void OnTabScrolled(object sender, ViewPager.PageSelectedEventArgs e)
		{
			// Collapses the search bar to prevent lockage on 2nd tab
			search?.CollapseActionView();

			if (previousSelection != null)
			{
				previousSelection.SetChecked(false);
			}
			else
			{
				R.RecipientsNavigation.Menu.GetItem(0).SetChecked(false);
			}

			var item = R.RecipientsNavigation.Menu.GetItem(e.Position);
			item.SetChecked(true);

			previousSelection = item;

			InvalidateOptionsMenu();
		}

		private void OnTabSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e)
		{
			// Collapses the search bar to prevent lockage on 2nd tab
			search?.CollapseActionView();

			// Tab IDs map to fixed pager indexes 0 and 1, which matches the order in which
			// SetupViewPager adds the two fragments when both exist.
			switch (e.Item.ItemId)
			{
				case Resource.Id.RecipientsNavConversations:
					{
						R.RecipientsPager.CurrentItem = 0;
						break;
					}
				case Resource.Id.RecipientsNavContacts:
					{
						R.RecipientsPager.CurrentItem = 1;
						break;
					}
			}

			InvalidateOptionsMenu();
		}

		private void SetupViewPager()
		{
			adapter = new BottomNavigationAdapter(SupportFragmentManager);

			if (!contactsOnly)
			{
				conversations = new SelectConversations();
				adapter.AddFragment(conversations);
			}

			contacts = new SelectContacts();
			adapter.AddFragment(contacts);

			R.RecipientsPager.Adapter = adapter;
			// A limit of 3 covers both possible pages, so switching pages keeps each one within
			// the pager's offscreen range.
			R.RecipientsPager.OffscreenPageLimit = 3;
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.selection, menu);

			SearchManager searchManager = (SearchManager)GetSystemService(SearchService);
			var searchItem = menu.FindItem(Resource.Id.SelectionSearch);
			if (searchItem != null)
			{
				// Get the SearchView and set the searchable configuration
				var searchView = searchItem.ActionView as SearchView;
				if (searchView != null)
				{
					// Keeping track of search bar reference so we can collapse it when the view pager is scrolled
					search = searchItem;
					searchItem.SetOnActionExpandListener(this);

					searchView.InputType = (int)Android.Text.InputTypes.TextVariationFilter;
					searchView.ImeOptions = (int)Android.Views.InputMethods.ImeFlags.NoFullscreen | (int)Android.Views.InputMethods.ImeAction.Done;
					searchView.QueryHint = GetString(Resource.String.ctx_search);
					searchView.SetSearchableInfo(searchManager.GetSearchableInfo(ComponentName));

					// The listener follows the checked tab, or always goes to contacts when that
					// is the only page. This runs again after each InvalidateOptionsMenu call from
					// the tab handlers.
					if (contactsOnly || R.RecipientsNavigation.SelectedItemId == Resource.Id.RecipientsNavContacts)
					{
						searchView.SetOnQueryTextListener(contacts);
					}
					else
					{
						searchView.SetOnQueryTextListener(conversations);
					}
				}
			}

			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					// The result is set to Canceled explicitly, so the caller sees no selection.
					SetResult(Result.Canceled);
					OnBackPressed();
					return true;
				case Resource.Id.SelectionConfirm:
					CompleteSelection();
					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		/// <summary>
		/// Joins the selections in adapter order, conversations first and then contacts. A fragment
		/// whose Recipients is null fails the type pattern and is skipped, and a recipient chosen
		/// on both pages is not merged into one. The combined list is returned as JSON under
		/// ResultRecipients.
		/// </summary>
		private void CompleteSelection()
		{
			var list = new List<Recipient>();

			for (var i = 0; i < adapter.Count; i++)
			{
				var frag = adapter.GetItem(i);

				if (frag is SelectContacts selectContacts && selectContacts.Recipients is IEnumerable<Recipient> contactRecipients)
				{
					list.AddRange(contactRecipients);
				}
				else if (frag is SelectConversations selectConvos && selectConvos.Recipients is IEnumerable<Recipient> convoRecipients)
				{
					list.AddRange(convoRecipients);
				}
			}

			SetResult(Result.Ok, new Intent().PutExtra(ResultRecipients, JsonConvert.SerializeObject(list)));
			Finish();
		}

		#region IMenuItemListener

		/// <summary>
		/// Shows the bar again when the search view closes; the method below hides it while the
		/// search is expanded.
		/// </summary>
		public bool OnMenuItemActionCollapse(IMenuItem item)
		{
			R.RecipientsNavigation.Visibility = ViewStates.Visible;
			return true;
		}

		public bool OnMenuItemActionExpand(IMenuItem item)
		{
			R.RecipientsNavigation.Visibility = ViewStates.Gone;
			return true;
		}

		#endregion

		#region Layout

		public override void SetContentView(View view)
		{
			R = new Binding.recipients(view, null);
			base.SetContentView(view);
		}

		public override void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			R = new Binding.recipients(view, null);
			base.SetContentView(view, @params);
		}

		/// <summary>
		/// As in the view overloads, R is assigned before the base call; the properties below
		/// return null until then.
		/// </summary>
		public override void SetContentView(int layoutResID)
		{
			R = new Binding.recipients(this, null);
			base.SetContentView(layoutResID);
		}

		public ViewPager RecipientsPager => R?.RecipientsPager;

		public BottomNavigationView RecipientsNavigation => R?.RecipientsNavigation;

		#endregion

	}
}
