/*
 * Shows the contacts tab: two fixed header rows, one for friend requests and one for schools,
 * followed by every contact. Reloads run on worker threads and start on resume, on pull-to-refresh
 * and on the client's ContactUpdate event, with each adapter change posted back through
 * RunOnUiThread. A tap on a contact opens its user info, and a tap on a header opens that section.
 * A long press offers chat or delete. Search text is applied through the adapter's filter, and
 * reloads are skipped while a filter is active. The event subscription made in OnActivityCreated
 * is removed in OnDestroyView.
 */
using System;
using System.Collections.Generic;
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
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Implementations;
using Bellanex.extension;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;
using Sentry;

namespace Bellanex.Client.AndroidClient.Fragments
{
    public class DashboardContacts : Fragment, FlexibleAdapter.IOnItemClickListener, FlexibleAdapter.IOnItemLongClickListener, SearchView.IOnQueryTextListener
    {
        #region MyTableView

        /// <summary>
        /// The view binding is assigned in OnCreateView, so every handler that uses it depends on
        /// the view existing.
        /// </summary>
        private generic_reloadable_table R;

        #endregion

        #region Adapters and Layout Managers

        /// <summary>
        /// Refresh reads the adapter's IsFiltering flag, and the search handlers set its filter.
        /// </summary>
        private UsersAdapter adapter;

        /// <summary>
        /// OnItemLongClick uses this to find the row view that anchors the popup.
        /// </summary>
        private SmoothScrollLinearLayoutManager layoutManager;

        #endregion

        #region Life Cycle

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.generic_reloadable_table, container, false);

            R = new generic_reloadable_table(view);

            // Passing this registers the fragment as the adapter's item click and long-click
            // listener.
            adapter = new UsersAdapter(null, this);

            // With no off-screen view cache, rows that scroll back into view are bound again
            // instead of reused as they were.
            R.ReloadableTable.SetItemViewCacheSize(0);

            layoutManager = new SmoothScrollLinearLayoutManager(Activity);
            R.ReloadableTable.SetLayoutManager(layoutManager);
            R.ReloadableTable.SetAdapter(adapter);
            R.ReloadableTable.AddItemDecoration(new FlexibleItemDecoration(Activity).WithDefaultDivider());

            adapter.SetFastScroller(R.fast_scroller);

            // Pull-to-refresh asks the server to update first; the reload runs off the UI thread.
            R.ReloadableRefresher.Refresh += (e, i) =>
            {
                Task.Run(() => Refresh(true));
            };

            R.ReloadableRefresher.SetColorSchemeResources(Resource.Color.primary);

            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // This subscription pairs with the removal in OnDestroyView.
            Main.Client.NewEvent += OnClientUpdate;
        }

        public override void OnResume()
        {
            base.OnResume();
            
            // On resume the list reloads from local data only.
            Task.Run(() => Refresh(false));
        }

        public override void OnDestroyView()
        {
            // Unsubscribing first stops later events from starting reloads that would touch a
            // destroyed view.
            Main.Client.NewEvent -= OnClientUpdate;

            base.OnDestroyView();
        }

        #endregion

        #region Client Event Handling

        /// <summary>
        /// ContactUpdate is the only event handled, and it triggers a local reload with fromServer
        /// false.
        /// </summary>
        private void OnClientUpdate(ViewModelClient client, ViewModelEventType type, object arg)
        {
            switch (type)
            {
                case ViewModelEventType.ContactUpdate:
                {
                    Task.Run(() => Refresh());
                    break;
                }
            }
        }

        #endregion

        #region Implementations

        /// <summary>
        /// These codes are stored in the header items and matched again in OnItemClick.
        /// </summary>
        private const int HeaderFriendRequests = 0;

        private const int HeaderSchools = 1;

        /// <summary>
        /// Runs on a worker thread. It returns at once while a search filter is active, so search
        /// results are not replaced. Otherwise it shows the spinner, optionally updates the contact
        /// list from the server, then rebuilds the friend-request and schools headers followed by
        /// the contacts and hands the list to the adapter on the UI thread.
        /// </summary>
        private void Refresh(bool fromServer = false)
        {
            if (adapter.IsFiltering) return;

            Activity.RunOnUiThread(() => 
            {
                if (!R.ReloadableRefresher.Refreshing)
                {
                    R.ReloadableRefresher.Refreshing = true;
                }
            });

            try
            {
                // The current time is passed as a Windows file time in UTC.
                if (fromServer) Main.Client.UpdateContactsListStatus(DateTime.Now.ToFileTimeUtc());

                var items = Main.Client.GetContactsList();
                // A null contact list leaves contacts null, and the adapter then receives only the
                // two headers.
                List<User> contacts = items == null ? null : (from x in items select new User(x)).ToList();
                
                List<IFlexible> headers = new List<IFlexible>();
                int count = Main.Client.GetPendingFriendRequestsCount();
                // A count of 3, for example, selects the string that shows the count; zero or less
                // selects the no-requests string.
                if (count > 0)
                {
                    headers.Add(new ContactItem(Resource.Drawable.new_friends_32, Resource.Color.primary, GetString(Resource.String.string_has_new_friend_requests, count), HeaderFriendRequests));
                }
                else
                {
                    headers.Add(new ContactItem(Resource.Drawable.new_friends_32, Resource.Color.primary, GetString(Resource.String.string_no_new_friend_requests), HeaderFriendRequests));
                }

                headers.Add(new ContactItem(Resource.Drawable.school_32, Resource.Color.primary, GetString(Resource.String.string_my_schools), HeaderSchools));

                Activity.RunOnUiThread(() =>
                {
                    // The second argument asks the adapter to animate the change, and the spinner
                    // is stopped in the same UI-thread block.
                    adapter.UpdateDataSet(contacts == null ? headers : headers.Concat(contacts).ToList(), true);
                    R.ReloadableRefresher.Refreshing = false;
                });
                
                // The list scrolls to the top 600 ms later, run on the list view's UI thread.
                R.ReloadableTable.PostDelayed(() => R.ReloadableTable.ScrollToPosition(0), 600);
            }
            catch (Exception e)
            {
                // On failure the list keeps its old items; the error is reported and the spinner
                // stopped.
                SentrySdk.CaptureException(e);

                Activity.RunOnUiThread(() => R.ReloadableRefresher.Refreshing = false);
            }
        }

        /// <summary>
        /// A contact row opens user info with VoucherType 0, and a header row opens the screen for
        /// its callback code. Every path returns false.
        /// </summary>
        public bool OnItemClick(View view, int position)
        {
            var userItem = adapter.GetItem(position) as User;
            if (userItem != null)
            {
                StartActivity(new Intent(Activity, typeof(UserInfo))
                    .PutExtra("ID", userItem.Id)
                    .PutExtra("VoucherType", 0));
                return false;
            }

            var contactItem = adapter.GetItem(position) as ContactItem;
            if (contactItem != null)
            {
                switch (contactItem.CallbackCode)
                {
                    case HeaderFriendRequests:
                    {
                        Context.StartActivity(new Intent(Activity, typeof(FriendRequests)));
                        return false;
                    }
                    case HeaderSchools:
                    {
                        Context.StartActivity(new Intent(Activity, typeof(Schools)));
                        return false;
                    }
                    default: return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Only contact rows get a menu; a long press on a header does nothing.
        /// </summary>
        public void OnItemLongClick(int position)
        {
            var item = adapter.GetItem(position);
            var user = item as User;

            if (user == null) return;
            
            var anchorView = layoutManager.FindViewByPosition(position);
            var popupMenu = new PopupMenu(Activity, anchorView);
            popupMenu.MenuInflater.Inflate(Resource.Menu.contact_actions, popupMenu.Menu);

            // Contacts whose id is below the reserved range lose the delete entry, and Unfriend
            // applies the same guard again.
            if (user.Id < MobileConst.ReservedUidRange)
            {
                popupMenu.Menu.FindItem(Resource.Id.ContactActionDelete).SetVisible(false);
            }
            
            popupMenu.MenuItemClick += (sender, args) =>
            {
                switch (args.Item.ItemId)
                {
                    case Resource.Id.ContactActionChat:
                    {
                        StartActivity(new Intent(Activity, typeof(Activities.Chat))
                            .PutExtra("ID", user.Id)
                            .PutExtra("Type", (int) ChatSessionType.OTO));
                        break;
                    }
                    case Resource.Id.ContactActionDelete:
                    {
                        Unfriend(user.Id);
                        break;
                    }
                }
            };

            // If the inflated menu has no items, nothing is shown.
            if (popupMenu.Menu.Size() == 0) return;
            // The popup is shown through MenuPopupHelper so that SetForceShowIcon can display the
            // menu icons. The cast requires the popup's menu to be a MenuBuilder.
            var helper = new Android.Support.V7.View.Menu.MenuPopupHelper(Activity, (Android.Support.V7.View.Menu.MenuBuilder) popupMenu.Menu, anchorView);
            helper.SetForceShowIcon(true);
            helper.Show();
        }

        /// <summary>
        /// Asks for confirmation in a dialog that cannot be dismissed by tapping outside. On
        /// confirm, the delete runs on a worker thread and the result is shown in a Snackbar. A
        /// ChatClientException's own message is shown as is. Any other error is reported and
        /// replaced by a generic server-communication message.
        /// </summary>
        private void Unfriend(long id)
        {
            if (id < MobileConst.ReservedUidRange) return;

            new AlertDialog.Builder(Activity)
                .SetCancelable(false)
                .SetIcon(Resource.Mipmap.elysium_information_circle_32)
                .SetTitle(Resource.String.prompt_alert_title)
                .SetMessage(GetString(Resource.String.prompt_delete_contact_confirm, Main.Client.GetUserDisplayName(id, -1, false)))
                .SetPositiveButton(Resource.String.string_confirm, (e, i) =>
                {
                    Task.Run(async () =>
                    {
                        try
                        {
                            await Main.Client.DeleteContact(id);

                            Activity.RunOnUiThread(() => Snackbar.Make(R.ReloadableTable, GetString(Resource.String.message_user_deleted, Main.Client.GetUserDisplayName(id, -1, false)), Snackbar.LengthLong).Show());
                        }
                        catch (ChatClientException exception)
                        {
                            Activity.RunOnUiThread(() => 
                                Snackbar.Make(R.ReloadableTable, exception.Message, Snackbar.LengthLong).Show());
                        }
                        catch (Exception exception)
                        {
                            SentrySdk.CaptureException(exception);
                            
                            Activity.RunOnUiThread(() =>
                                Snackbar.Make(R.ReloadableTable, Resource.String.error_communicate_with_server, Snackbar.LengthLong).Show());
                        }
                    });
                })
                .SetNegativeButton(Resource.String.string_cancel, (e, i) => {})
                .Show();
        }

        #endregion

        #region Search Implementations

        /// <summary>
        /// Clearing the text applies an empty filter only if it differs from the current one, and
        /// always re-enables pull-to-refresh. For other text, a changed filter is set and applied
        /// after 300 ms, and pull-to-refresh is disabled only when the filter changed.
        /// </summary>
        public bool OnQueryTextChange(string newText)
        {
            if (string.IsNullOrEmpty(newText))
            {
                var emptyFilter = new Java.Lang.String(string.Empty);
                if (adapter.HasNewFilter(emptyFilter))
                {
                    adapter.SetFilter(emptyFilter);
                    adapter.FilterItems(300);
                }
                R.ReloadableRefresher.Enabled = true;
                return true;
            }
            
            var newFilter = new Java.Lang.String(newText);
            var hasNewFilter = adapter.HasNewFilter(newFilter);
            if (hasNewFilter)
            {
                adapter.SetFilter(newFilter);
                adapter.FilterItems(300);
            }
            R.ReloadableRefresher.Enabled = !hasNewFilter;

            return true;
        }

        /// <summary>
        /// Submitting takes the same path as a text change.
        /// </summary>
        public bool OnQueryTextSubmit(string query)
        {
            return OnQueryTextChange(query);
        }

        #endregion
    }
}
