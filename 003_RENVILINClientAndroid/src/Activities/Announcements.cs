/*
 * Lists the items nested under the announcements folder of the client's home page and keeps that
 * list current. Refresh runs on a worker thread at creation, on pull-to-refresh, on HomePageItem
 * events from the client and after either popup action. It applies the result on the UI thread and
 * stops the refresh spinner. Tapping an item opens the group chat. Long-pressing offers to clear
 * the item's badge or delete it. The client event subscription made in OnCreate is removed in
 * OnDestroy.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.View.Menu;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Sentry;

using static Binding.generic_reloadable_table;

namespace Bellanex.Client.AndroidClient.Activities
{
	using Utilities;

	using MenuBuilder = Android.Support.V7.View.Menu.MenuBuilder;
	using PopupMenu = Android.Support.V7.Widget.PopupMenu;
	
	[Activity(Name = "com.bellanex.android.AnnouncementsActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
	public class Announcements : AppCompatActivity, FlexibleAdapter.IOnItemClickListener, FlexibleAdapter.IOnItemLongClickListener
	{
		private Binding.generic_reloadable_table R;
		private FlexibleAdapter adapter;
		private SmoothScrollLinearLayoutManager layoutManager;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.generic_reloadable_table);
			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.announcements);
			SentrySdk.AddBreadcrumb("Announcements activity created.");

			R = new Binding.generic_reloadable_table(this);
			adapter = new FlexibleAdapter(null, this);
			// With no off-screen view cache, items scrolling back into view are rebound from the
			// adapter's current data.
			R.ReloadableTable.SetItemViewCacheSize(0);
			layoutManager = new SmoothScrollLinearLayoutManager(this);
			R.ReloadableTable.SetLayoutManager(layoutManager);
			R.ReloadableTable.SetAdapter(adapter);
			R.ReloadableTable.AddItemDecoration(new FendaVik.FlexibleAdapter.Common.FlexibleItemDecoration(this).WithDefaultDivider());
			R.ReloadableRefresher.SetColorSchemeResources(Resource.Color.colorPrimary);
			// Refresh is run off the UI thread; it clears the Refreshing flag itself when done.
			R.ReloadableRefresher.Refresh += (e, i) => Task.Run(Refresh);

			// Paired with the unsubscribe in OnDestroy; without it the client would keep calling
			// into a destroyed activity.
			Main.Client.NewEvent += OnClientUpdated;

			Task.Run(Refresh);
		}

		protected override void OnDestroy()
		{
			Main.Client.NewEvent -= OnClientUpdated;
			SentrySdk.AddBreadcrumb("Announcements activity destroyed.");
			base.OnDestroy();
		}

		/// <summary>
		/// Only HomePageItem events trigger a reload; all other event types are ignored.
		/// </summary>
		private void OnClientUpdated(ViewModelClient client, ViewModelEventType eventType, object arg)
		{
			switch (eventType)
			{
				case ViewModelEventType.HomePageItem:
					Task.Run(Refresh);
					break;
			}
		}

		private void Refresh()
		{
			var groups = Main.Client.MyHomePage.GetNestedItems(HomeItemType.FolderAnnouncements).Select(x =>
			{
				return new HomeItem(x);
			}).ToList();
			RunOnUiThread(() =>
			{
				adapter.UpdateDataSet(groups, true);
				// Also clears the spinner for reloads that were not started by a swipe, where
				// setting it false has no visible effect.
				R.ReloadableRefresher.Refreshing = false;
			});
		}

		public bool OnItemClick(View view, int position)
		{
			if (adapter.GetItem(position) is HomeItem item)
			{
				// Type marks the ID as a chat group id for the Chat activity.
				StartActivity(
					new Intent(this, typeof(Chat))
						.PutExtra("ID", item.Id)
						.PutExtra("Type", (int)Bellanex.Interfaces.UidType.ChatGroup)
				);
			}
			return false;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					OnBackPressed();
					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		public void OnItemLongClick(int position)
		{
			var item = adapter.GetItem(position) as HomeItem;
			if (item == null)
				return;
			// The item's on-screen view anchors the popup.
			var view = layoutManager.FindViewByPosition(position);
			var popup = new PopupMenu(this, view);
			popup.MenuInflater.Inflate(Resource.Menu.conversation_actions, popup.Menu);
			// A zero score means there is no badge to clear, so that option is hidden.
			if (item.Score == 0)
				popup.Menu.FindItem(Resource.Id.ConvoClearBadge).SetVisible(false);
			popup.MenuItemClick += (object sender, PopupMenu.MenuItemClickEventArgs args) =>
			{
				switch (args.Item.ItemId)
				{
					case Resource.Id.ConvoClearBadge:
						Main.Client.MyHomePage.ClearHomePageItemScore(item.Id, item.Type);
						Task.Run(Refresh);
						break;
					case Resource.Id.ConvoClearHistory:
						Main.Client.MyHomePage.DeleteHomePageItem(item.Id, (int)item.Type);
						Task.Run(Refresh);
						break;
				}
			};
			// Nothing is shown if the inflated menu has no entries.
			if (popup.Menu.Size() == 0)
				return;
			// Shown through MenuPopupHelper rather than popup.Show so that SetForceShowIcon can
			// display the menu icons.
			var helper = new MenuPopupHelper(this, (MenuBuilder)popup.Menu, view);
			helper.SetForceShowIcon(true);
			helper.Show();
		}
	}
}
