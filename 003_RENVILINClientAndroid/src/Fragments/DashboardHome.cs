/*
 * Shows the home tab, a list of conversations plus an announcements folder taken from the client's
 * home page. Refresh rebuilds the list on a worker thread on resume and on the client's
 * HomePageItem event. Pull-to-refresh instead reconnects the client and only stops the spinner
 * afterwards. A tap opens the chat or the announcements screen, and a long press on a conversation
 * offers clearing its badge or its history. The event subscription made in OnCreateView is removed
 * in OnDestroyView.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using Binding;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.extension;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;
using Sentry;

namespace Bellanex.Client.AndroidClient.Fragments
{
    public class DashboardHome : Fragment, FlexibleAdapter.IOnItemClickListener, FlexibleAdapter.IOnItemLongClickListener
    {
        #region MyTableView

        private generic_reloadable_table R;

        #endregion

        #region Adapters and Layout Managers

        /// <summary>
        /// A plain FlexibleAdapter is used here; this screen has no search filter.
        /// </summary>
        private FlexibleAdapter adapter;

        private SmoothScrollLinearLayoutManager layoutManager;

        #endregion

        #region Life Cycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.generic_reloadable_table, container, false);

            R = new generic_reloadable_table(view);

            adapter = new FlexibleAdapter(null, this);

            // Rows scrolled back into view are bound again because no off-screen views are cached.
            R.ReloadableTable.SetItemViewCacheSize(0);
            
            layoutManager = new SmoothScrollLinearLayoutManager(Activity);
            R.ReloadableTable.SetLayoutManager(layoutManager);
            R.ReloadableTable.SetAdapter(adapter);
            R.ReloadableTable.AddItemDecoration(new FlexibleItemDecoration(Activity).WithDefaultDivider());

            R.ReloadableRefresher.SetColorSchemeResources(Resource.Color.primary);
            R.ReloadableRefresher.Refresh += RefreshAsync;

            // Subscribing here rather than in OnActivityCreated still pairs with the removal in
            // OnDestroyView, so each created view adds exactly one handler.
            Main.Client.NewEvent += OnClientUpdate;

            return view;
        }

        /// <summary>
        /// Reconnects on a worker thread. A ChatClientException opens an authentication-failed
        /// alert with its message, and other errors are reported. The finally block stops the
        /// spinner in every case. The list itself is not reloaded here.
        /// </summary>
        private void RefreshAsync(object sender, EventArgs e)
        {
            Task.Run(() =>
            {
                try
                {
                    Main.Client.ReConnect(false, true);
                }
                catch (ChatClientException exception)
                {
                    Activity.RunOnUiThread(() => 
                        new AlertDialog.Builder(Activity)
                            .SetCancelable(false)
                            .SetIcon(Resource.Mipmap.elysium_information_circle_32)
                            .SetTitle(Resource.String.prompt_authentication_failed)
                            .SetMessage(exception.Message)
                            .SetPositiveButton(Resource.String.string_ok, (o, i) => {})
                            .Show());
                }
                catch (Exception exception)
                {
                    SentrySdk.CaptureException(exception);
                }
                finally
                {
                    Activity.RunOnUiThread(() => R.ReloadableRefresher.Refreshing = false);
                }
            });
        }

        public override void OnDestroyView()
        {
            Main.Client.NewEvent -= OnClientUpdate;
            base.OnDestroyView();
        }

        public override void OnResume()
        {
            base.OnResume();
            
            // Each resume reloads the list from the home page.
            Task.Run(Refresh);
        }

        #endregion

        #region Client Event Handling

        /// <summary>
        /// Only HomePageItem events start a reload; all other event types are ignored.
        /// </summary>
        private void OnClientUpdate(ViewModelClient client, ViewModelEventType type, object arg)
        {
            switch (type)
            {
                case ViewModelEventType.HomePageItem:
                {
                    Task.Run(Refresh);
                    break;
                }
            }
        }

        #endregion

        #region Implementations

        /// <summary>
        /// Runs on a worker thread. Items with a Type below 256 become conversation rows, a Type
        /// equal to FolderAnnouncements becomes a folder row, and any other type maps to null and
        /// is dropped by the Where clause. For example, Type 5 becomes a HomeItem. Errors are
        /// reported only and leave the list unchanged.
        /// </summary>
        private void Refresh()
        {
            try
            {
                var items = (from x in Main.Client.MyHomePage.GetHomePageItems()
                    select x.Type < 256 ? (IFlexible) new HomeItem(x) : x.Type == (int)HomeItemType.FolderAnnouncements ? new HomeFolder(x) : null).Where(i => i != null).ToList();
                Activity.RunOnUiThread(() =>
                {
                    adapter.UpdateDataSet(items, true);
                    R.ReloadableRefresher.Refreshing = false;
                });
                
                // One second after the update, the list smooth-scrolls back to the top.
                R.ReloadableTable.PostDelayed(() => R.ReloadableTable.SmoothScrollToPosition(0), 1000);
            }
            catch (Exception e)
            {
                SentrySdk.CaptureException(e);
            }
        }

        /// <summary>
        /// A conversation row opens Chat with its id and type. A folder row opens the announcements
        /// screen only when it is the announcements folder. Every path returns true.
        /// </summary>
        public bool OnItemClick(View view, int position)
        {
            var item = adapter.GetItem(position) as HomeItem;
            if (item != null)
            {
                Intent intent = new Intent(Activity, typeof(Activities.Chat))
                    .PutExtra("ID", item.Id)
                    .PutExtra("Type", (int) item.Type);
                StartActivity(intent);
                return true;
            }

            var folder = adapter.GetItem(position) as HomeFolder;
            if (folder != null && folder.Type == HomeItemType.FolderAnnouncements)
            {
                StartActivity(new Intent(Activity, typeof(Announcements)));
            }

            return true;
        }

        /// <summary>
        /// Only conversation rows get a menu, and the clear-badge entry is hidden when the item's
        /// Score is 0.
        /// </summary>
        public void OnItemLongClick(int position)
        {
            var item = adapter.GetItem(position);
            var homeItem = item as HomeItem;

            if (homeItem == null) return;

            var anchorView = layoutManager.FindViewByPosition(position);
            var popupMenu = new PopupMenu(Activity, anchorView);
            popupMenu.MenuInflater.Inflate(Resource.Menu.conversation_actions, popupMenu.Menu);

            if (homeItem.Score == 0)
            {
                popupMenu.Menu.FindItem(Resource.Id.ConvoClearBadge).SetVisible(false);
            }
            
            popupMenu.MenuItemClick += (sender, args) =>
            {
                switch (args.Item.ItemId)
                {
                    case Resource.Id.ConvoClearBadge:
                    {
                        // Both actions change the home page synchronously on the UI thread, then
                        // reload the list on a worker thread.
                        Main.Client.MyHomePage.ClearHomePageItemScore(homeItem.Id, homeItem.Type);
                        Task.Run(Refresh);
                        break;
                    }
                    case Resource.Id.ConvoClearHistory:
                    {
                        Main.Client.MyHomePage.DeleteHomePageItem(homeItem.Id, (int) homeItem.Type);
                        Task.Run(Refresh);
                        break;
                    }
                }
            };

            // The icons are shown through MenuPopupHelper, which needs the popup's menu to be a
            // MenuBuilder.
            if (popupMenu.Menu.Size() == 0) return;
            var helper = new Android.Support.V7.View.Menu.MenuPopupHelper(Activity, (Android.Support.V7.View.Menu.MenuBuilder) popupMenu.Menu, anchorView);
            helper.SetForceShowIcon(true);
            helper.Show();
        }

        #endregion
    }
}
