/*
 * Lists friend requests in a pull-to-refresh list and lets the user accept them or open the
 * sender's profile. Refresh fetches the list on a pool thread each time the activity starts or the
 * user pulls down, then swaps the adapter's data and stops the spinner on the UI thread. Taps come
 * through the adapter's click listener: a tap on the accept button sends the acceptance, while a
 * tap on the row opens a screen chosen by the request's status.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using Java.Lang;
using Bellanex.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Android.Design;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Name = "com.bellanex.android.FriendRequestsActivity")]
    public class FriendRequests : AppCompatActivity, FlexibleAdapter.IOnItemClickListener
    {
        /// <summary>
        /// View binding for the shared reloadable-table layout, created after SetContentView in
        /// OnCreate.
        /// </summary>
        private Binding.generic_reloadable_table R;
        private FlexibleAdapter adapter;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.generic_reloadable_table);
            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.title_friend_requests);
            Sentry.SentrySdk.AddBreadcrumb("View Friend Requests activity created.");

            R = new Binding.generic_reloadable_table(this);
            adapter = new FlexibleAdapter(null, this);
            // No detached item views are cached, so rows scrolled back into view are rebound by
            // the adapter.
            R.ReloadableTable.SetItemViewCacheSize(0);
            R.ReloadableTable.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
            R.ReloadableTable.SetAdapter(adapter);
            R.ReloadableTable.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());
            R.ReloadableRefresher.SetColorSchemeResources(new int[] { Android.Resource.Color.HoloGreenLight });
            // Pull-to-refresh runs the same Refresh on a pool thread as OnStart does.
            R.ReloadableRefresher.Refresh += (e, i) => Task.Run(Refresh);
        }

        protected override void OnDestroy()
        {
            Sentry.SentrySdk.AddBreadcrumb("View Friend Requests activity destroyed.");
            base.OnDestroy();
        }

        protected override void OnStart()
        {
            base.OnStart();
            Task.Run(Refresh);
        }

        private void Refresh()
        {
            // Asks for as many entries as the client's count reports; a null list passes straight
            // through to the adapter as null.
            var requests = Main.Client.GetAddFriendsRequestList(Main.Client.GetAddFriendsRequestListCount())?.
                Select(x => new FriendRequest(x)).
                ToList();
            RunOnUiThread(() =>
            {
                // Adapter updates and the refreshing flag touch views, hence the hop back to the
                // UI thread.
                adapter.UpdateDataSet(requests, true);
                R.ReloadableRefresher.Refreshing = false;
            });
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_friend_requests, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;
                case Resource.Id.menuAdd:
                    StartActivity(new Intent(this, typeof(SearchDirectory)));
                    // The directory search replaces this screen rather than stacking on top of it.
                    Finish();
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        public bool OnItemClick(View view, int position)
        {
            var item = adapter.GetItem(position);
            // Clicks on anything other than a FriendRequest item are consumed and ignored.
            if (!(item is FriendRequest request)) return true;
            if(view is AppCompatButton button)
            {
                // The acceptance call runs off the UI thread; on success the button is relabelled
                // and disabled so it cannot be pressed again.
                Task.Run(() =>
                {
                    try
                    {
                        WebApis.AgreeAddContact(request.SenderId, request.Id, Main.Client.Uid, Main.Client.SessionKey);
                        RunOnUiThread(() =>
                        {
                            button.Text = GetString(Resource.String.action_accepted);
                            button.Enabled = false;
                        });
                    }
                    catch (ChatClientException ce)
                    {
                        RunOnUiThread(() =>
                        {
                            Snackbar.Make(R.ReloadableRefresher, ce.Message, Snackbar.LengthLong).Show();
                        });
                    }
                    catch(System.Exception e)
                    {
                        // Any other failure is reported to Sentry and shown as an
                        // unreachable-server snackbar.
                        Sentry.SentrySdk.CaptureException(e);
                        RunOnUiThread(() =>
                        {
                            Snackbar.Make(R.ReloadableRefresher, Resource.String.exception_unreachable, Snackbar.LengthLong).Show();
                        });
                    }
                });
            }
            else if(request.Status == AddFriendsRequestStatus.Accept)
            {
                StartActivity(new Intent(this, typeof(UserInfo)).PutExtra("ID", request.SenderId));
            }
            else if(request.Status == AddFriendsRequestStatus.Ongoing)
            {
                // A pending request opens the preview with its id, message and a timestamp
                // formatted as year-month-day with unpadded month and day and 24-hour time;
                // requests in any other status open nothing.
                StartActivity(new Intent(this, typeof(PreviewUserInfo)).PutExtra("UID", request.SenderId).PutExtra("RequestID", request.Id).
                    PutExtra("RequestMessage", request.Message).PutExtra("Timestamp", string.Format("{0:yyyy-M-d HH:mm}", request.Timestamp)));
            }
            // Always true, so the adapter treats every click as handled.
            return true;
        }
    }
}
