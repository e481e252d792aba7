/*
 * Hosts the main three-tab screen: a ViewPager of home, contacts and profile fragments kept in
 * step with a bottom navigation bar, an options menu whose search box appears only on the contacts
 * tab, and barcode scanning from a picked image. OnCreate builds the pager, starts push
 * registration and the app's event listeners, and subscribes to the client's NewEvent, which
 * OnDestroy removes again. Connection changes rewrite the action bar title or show dialogs. Tab
 * taps move the pager, and page changes re-check the matching navigation item and rebuild the menu
 * through InvalidateOptionsMenu. Layout views are reached through a binding created inside the
 * SetContentView overrides, so DashboardPager and DashboardNavigation are null until one of them
 * has run.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Android.Arch.Lifecycle;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Fragments;
using Bellanex.Client.AndroidClient.Implementations;
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using Java.Lang;
using Bellanex.Interfaces;
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using ZXing.Common;
using Xamarin.Android.Design;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, ClearTaskOnLaunch = true, LaunchMode = Android.Content.PM.LaunchMode.SingleInstance, Name = "com.bellanex.android.DashboardActivity")]
    public class Dashboard : AppCompatActivity, IMenuItemOnActionExpandListener
    {
       
        /// <summary>
        /// Request code that OnActivityResult matches to recognise the image chosen for barcode
        /// scanning; results with any other code go to the base class.
        /// </summary>
        private const int FilePickerCallback = 100;

        private FragmentPagerAdapter adapter;

        private Bellanex.Client.AndroidClient.Fragments.DashboardHome home;
        private Bellanex.Client.AndroidClient.Fragments.DashboardContacts contacts;
        private Bellanex.Client.AndroidClient.Fragments.DashboardMe profile;
        /// <summary>
        /// Search menu item saved when the contacts-tab menu is built; tab changes collapse it so
        /// the bottom navigation hidden during expansion comes back.
        /// </summary>
        private IMenuItem search;
        /// <summary>
        /// Navigation item checked by the last page change; while it is null, item 0 is treated as
        /// the checked one.
        /// </summary>
        private IMenuItem previousSelection;
        private Binding.dashboard layoutBinding;

        /// <summary>
        /// 图片浏览器辅助器。
        /// </summary>
        public ImageWatcher.Xamarin.ImageWatcherHelper ImageViewer { get; private set; }

        /// <summary>
        /// Null-conditional, so both accessors return null before any SetContentView overload has
        /// created the binding.
        /// </summary>
        public ViewPager DashboardPager => layoutBinding?.DashboardPager;

        public BottomNavigationView DashboardNavigation => layoutBinding?.DashboardNavigation;

        public override void SetContentView(View view)
        {
            // Each override replaces the binding before delegating, keeping the pager and
            // navigation accessors tied to the current content.
            layoutBinding = new Binding.dashboard(view);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.dashboard(view);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.dashboard(this);
            base.SetContentView(layoutResID);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Must come before SetupViewPager and the event subscriptions below, which reach the
            // views through the binding this call creates.
            SetContentView(Resource.Layout.dashboard);
            SupportActionBar.Title = GetString(Resource.String.title_dashboard_home);
            Sentry.SentrySdk.AddBreadcrumb("Dashboard activity created.");

            // Colouring the system navigation bar needs API 21 or later.
            if (OSHelpers.IsSystemVersionAtLeast(21)) Window.SetNavigationBarColor(UIHelpers.ColorFromResource(this, Resource.Color.colorAccent));
            SetupViewPager();

            ImageViewer = ImageWatcher.Xamarin.ImageWatcherHelper.With(this, new ImageWatcherLoader());

            // Push is on unless the EnablePush setting is false; the vendor push client is picked
            // by the ROM checks in OSHelpers, and JPush is resumed on every other device.
            if (Main.Settings.GetBoolean("EnablePush", true))
            {
                if (OSHelpers.IsRunningEMUI())
                {
                    HuaWei.HMS.Agent.HMSAgent.Push.GetToken(null);
                    HuaWei.HMS.Agent.HMSAgent.Push.EnableReceiveNotifyMsg(true, null);
                }
                else if (OSHelpers.IsRunningMIUI())
                {
                    XiaoMi.Push.SDK.MiPushClient.RegisterPush(this, "YOUR_MIPUSH_APP_ID", "YOUR_MIPUSH_APP_KEY");
                    XiaoMi.Push.SDK.MiPushClient.EnablePush(this);
                    // The push account is bound to the client's Uid written in invariant-culture
                    // digits.
                    XiaoMi.Push.SDK.MiPushClient.SetUserAccount(this, Main.Client.Uid.ToString(CultureInfo.InvariantCulture), null);
                }
                else JPush.Xamarin.JPushInterface.ResumePush(ApplicationContext);
            }
            (Application as Main).StartEventListeners();

            UpdateHelpers.CheckForUpdate(this);
            Main.Client.DoIdleWork();

            // Handlers are attached only after SetupViewPager, so the pager already has its
            // adapter when events start arriving.
            DashboardNavigation.NavigationItemSelected += OnTabSelected;
            DashboardPager.PageSelected += OnTabScrolled;
            // Removed in OnDestroy so the client stops calling into a destroyed activity.
            Main.Client.NewEvent += OnClientUpdate;
        }

        protected override void OnDestroy()
        {
            Main.Client.NewEvent -= OnClientUpdate;
            Sentry.SentrySdk.AddBreadcrumb("Dashboard activity destroyed.");
            base.OnDestroy();
        }

        /// <summary>
        /// Runs when the pager settles on a page, whether swiped or set by OnTabSelected, and
        /// checks the bottom item at the same position; this relies on the menu order matching the
        /// fragment order home, contacts, profile.
        /// </summary>
        private void OnTabScrolled(object sender, ViewPager.PageSelectedEventArgs e)
        {
            search?.CollapseActionView();
            if (previousSelection != null) previousSelection.SetChecked(false);
            else DashboardNavigation.Menu.GetItem(0).SetChecked(false);
            var item = DashboardNavigation.Menu.GetItem(e.Position);
            item.SetChecked(true);
            previousSelection = item;
            // Rebuilds the options menu so OnCreateOptionsMenu can show or hide search for the new
            // page.
            InvalidateOptionsMenu();
        }

        private void OnTabSelected(object sender, BottomNavigationView.NavigationItemSelectedEventArgs e)
        {
            // Collapsing first brings the bottom bar back through OnMenuItemActionCollapse before
            // the tab switches.
            search?.CollapseActionView();
            // Maps the tapped item to pages 0, 1 and 2; any other id leaves the pager where it is.
            switch (e.Item.ItemId)
            {
                case Resource.Id.DashboardNavHome:
                    DashboardPager.CurrentItem = 0;
                    break;
                case Resource.Id.DashboardNavContacts:
                    DashboardPager.CurrentItem = 1;
                    break;
                case Resource.Id.DashboardNavMe:
                    DashboardPager.CurrentItem = 2;
                    break;
            }
            InvalidateOptionsMenu();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Only a client in KeepAlive is rechecked, and the check runs off the UI thread.
            if (Main.Client.Status == ViewModelClientStatus.KeepAlive) Task.Run(() => Main.Client.CheckConnection());
            // Tags later Sentry reports with the user id and the connected server, or an empty
            // address when no server is connected.
            Sentry.SentrySdk.ConfigureScope(scope => { scope.User = new Sentry.Protocol.User() { Id = Main.Client.Uid.ToString(CultureInfo.InvariantCulture), IpAddress = Main.Client._chatClient.ConnectedServer?.ToString() ?? string.Empty }; });
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.dashboard, menu);
            // Reads SelectedItemId, so the result is right only because each tab change re-runs
            // this method through InvalidateOptionsMenu.
            if (DashboardNavigation.SelectedItemId == Resource.Id.DashboardNavContacts)
            {
                var searchManager = (SearchManager)GetSystemService(SearchService);
                var searchItem = menu.FindItem(Resource.Id.menuSearch);
                if(searchItem != null)
                {
                    var searchView = searchItem.ActionView as Android.Support.V7.Widget.SearchView;
                    if (searchView != null)
                    {
                        search = searchItem;
                        searchItem.SetOnActionExpandListener(this);
                        searchView.InputType = (int)Android.Text.InputTypes.TextVariationFilter;
                        searchView.ImeOptions = (int)Android.Views.InputMethods.ImeAction.Done | (int)Android.Views.InputMethods.ImeFlags.NoFullscreen;
                        searchView.QueryHint = GetString(Resource.String.hint_search);
                        searchView.SetSearchableInfo(searchManager.GetSearchableInfo(ComponentName));
                        // Query text goes straight to the contacts fragment, which receives the
                        // search callbacks.
                        searchView.SetOnQueryTextListener(contacts);
                    }
                }
            }
            else
            {
                // On the home and profile tabs the search item stays in the menu but hidden.
                menu.FindItem(Resource.Id.menuSearch)?.SetVisible(false);
            }
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.menuAdd:
                    StartActivity(new Intent(this, typeof(SearchDirectory)));
                    return true;
                case Resource.Id.menuCreateGroup:
                    StartActivity(new Intent(this, typeof(CreateGroup)));
                    return true;
                case Resource.Id.menuCreateOrganization:
                    StartActivity(new Intent(this, typeof(CreateOrganization)));
                    return true;
                case Resource.Id.menuDebugLog:
                    StartActivity(new Intent(this, typeof(ScratchPad)).PutExtra("Mode", (int)ScratchPadMode.LogsMode));
                    return true;
                case Resource.Id.menuScan:
                    // From API 23 the storage permission is checked at run time; without it a
                    // warning is shown and no picker opens.
                    if (OSHelpers.IsSystemVersionAtLeast(23) && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted)
                    {
                        UIHelpers.ShowStorageAccessWarning(this);
                    }
                    else
                    {
                        // The filter accepts file names ending in .jpg or .png; the chosen file
                        // comes back to OnActivityResult under FilePickerCallback.
                        UIHelpers.ShowFilePicker(this, FilePickerCallback, ".*\\.(jpg|png)$");
                    }
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if(requestCode == FilePickerCallback)
            {
                if(resultCode == Result.Ok)
                {
                    // A cancelled pick, a missing extra or a file that no longer exists ends here
                    // with no message.
                    var path = data?.GetStringExtra("result_file_path");
                    if(path != null && File.Exists(path))
                    {
                        // Decoding and the link lookup run on a pool thread; every UI step is sent
                        // back with RunOnUiThread.
                        _ = Task.Run(async () =>
                          {
                              try
                              {
                                  var bitmap = new ZXing.BitmapLuminanceSource(Android.Graphics.BitmapFactory.DecodeFile(path));
                                  var result = new ZXing.BarcodeReader().Decode(bitmap);
                                  // A picture with no barcode becomes an exception so the general
                                  // catch below shows the unidentified-barcode dialog.
                                  if (result == null) throw new InvalidOperationException();
                                  // Item1 of the decoded link is the link id handed to
                                  // GroupPreview; Item2 is converted into a user or a group below.
                                  var link = await Main.Client.DecodeLink(new Uri(result.Text)).ConfigureAwait(false);
                                  var type = Main.Client.BarcodeLinkToUidType(link.Item2);
                                  // Only user and group links open a screen; any other uid type
                                  // finishes without a message.
                                  switch(type)
                                  {
                                      case UidType.User:
                                          var userInfo = Main.Client.BarcodeLinkToUserInfo(link.Item2);
                                          RunOnUiThread(() =>
                                          {
                                              StartActivity(new Intent(this, typeof(UserInfo)).PutExtra("ID", userInfo.Uid));
                                          });
                                          break;
                                      case UidType.ChatGroup:
                                          var group = Main.Client.BarcodeLinkToGroupInfo(link.Item2);
                                          RunOnUiThread(() =>
                                          {
                                              StartActivity(new Intent(this, typeof(GroupPreview))
                                              .PutExtra("LinkID", link.Item1)
                                              .PutExtra("GroupID", group.Item1.GID)
                                              .PutExtra("GroupName", group.Item1.Name)
                                              .PutExtra("GroupAvatar", group.Item1.Avatar)
                                              .PutExtra("SchoolID", group.Item2?.SchooldID ?? -1L)
                                              .PutExtra("SchoolName", group.Item2?.DisplayName)
                                              );
                                          });
                                          break;
                                  }
                              }
                              catch(ChatClientException ce)
                              {
                                  // Client errors show their own message; any other failure, such
                                  // as text that is not a valid URI, shows the generic
                                  // unidentified-barcode text.
                                  RunOnUiThread(() =>
                                  {
                                      new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Drawable.icon).SetTitle(Resource.String.title_invalid_link).SetMessage(ce.Message).
                                      SetPositiveButton(Resource.String.action_ok, delegate { }).Show();
                                  });
                              }
                              catch
                              {
                                  RunOnUiThread(() =>
                                  {
                                      new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Drawable.icon).SetTitle(Resource.String.title_invalid_link).SetMessage(Resource.String.message_unidentified_barcode).
                                      SetPositiveButton(Resource.String.action_ok, delegate { }).Show();
                                  });
                              }
                          });
                    }
                }
            }
            else base.OnActivityResult(requestCode, resultCode, data);
        }

        private void OnClientUpdate(ViewModelClient client, ViewModelEventType type, object arg)
        {
            // Reacts only to ConnectionChanged events, mapping each client status to an action bar
            // title; statuses not listed leave the title unchanged.
            if(type == ViewModelEventType.ConnectionChanged)
            {
                switch (client.Status)
                {
                    case ViewModelClientStatus.NotConnected:
                        SupportActionBar.Title = GetString(Resource.String.status_offline);
                        break;
                    case ViewModelClientStatus.Success:
                        SupportActionBar.Title = GetString(Resource.String.title_dashboard_home);
                        break;
                    case ViewModelClientStatus.KeepAlive:
                        SupportActionBar.Title = GetString(Resource.String.status_connected);
                        break;
                    case ViewModelClientStatus.ChatServerPending:
                        SupportActionBar.Title = GetString(Resource.String.status_connecting);
                        break;
                    case ViewModelClientStatus.Connecting:
                        SupportActionBar.Title = GetString(Resource.String.status_connecting_to_chat_server);
                        break;
                    case ViewModelClientStatus.LoginFailedWithMessage:
                        SupportActionBar.Title = GetString(Resource.String.status_connection_exception);
                        RunOnUiThread(() => 
                        {
                            // The message is the client's StatusMessage at the moment the dialog
                            // is built.
                            new AlertDialog.Builder(this).SetCancelable(false).SetTitle(Resource.String.title_connection_exception).SetMessage(Main.Client.StatusMessage).
                            SetPositiveButton(Resource.String.action_ok, delegate {  }).Show();
                        });
                        break;
                    case ViewModelClientStatus.LoginFailed:
                        // LoginFailed keeps the current title; confirming the non-cancelable
                        // dialog opens the login screen and closes the dashboard.
                        RunOnUiThread(() =>
                        {
                            new AlertDialog.Builder(this).SetCancelable(false).SetTitle(Resource.String.title_connection_exception).SetMessage(Resource.String.message_logged_out).
                            SetPositiveButton(Resource.String.action_ok, delegate
                            {
                                StartActivity(new Intent(ApplicationContext, typeof(AccountLogin)));
                                Finish();
                            }).Show();
                        });
                        break;
                }
            }
        }

        private void SetupViewPager()
        {
            home = new Bellanex.Client.AndroidClient.Fragments.DashboardHome();
            contacts = new Bellanex.Client.AndroidClient.Fragments.DashboardContacts();
            profile = new Bellanex.Client.AndroidClient.Fragments.DashboardMe();
            
            // Fragment order here fixes the page indexes 0, 1 and 2 that OnTabSelected and
            // OnTabScrolled use.
            adapter = new BottomNavigationAdapter(SupportFragmentManager, new Android.Support.V4.App.Fragment[]
            {
                 home, contacts, profile
            });
            DashboardPager.Adapter = adapter;
            // With a limit of 3 and three pages, every fragment stays attached while switching
            // tabs.
            DashboardPager.OffscreenPageLimit = 3;
        }

        public override void OnBackPressed()
        {
            // The image viewer gets the first chance to consume Back, for example to close an
            // opened picture; only otherwise does the activity handle it.
            if (!ImageViewer.HandleBackPressed()) base.OnBackPressed();
        }

        /// <summary>
        /// Collapsing and expanding the search view show and hide the bottom bar; returning true
        /// lets the change go ahead.
        /// </summary>
        public bool OnMenuItemActionCollapse(IMenuItem item)
        {
            DashboardNavigation.Visibility = ViewStates.Visible;
            return true;
        }

        public bool OnMenuItemActionExpand(IMenuItem item)
        {
            DashboardNavigation.Visibility = ViewStates.Gone;
            return true;
        }
    }
}
