/*
 * Shows the members of one chat group in a pull-to-refresh list and lets the current user act on
 * them. OnCreate looks up the group in the local cache using the id passed in the intent, works
 * out whether the current user is an admin, and wires up the list and the refresher. OnStart, the
 * pull gesture and a successful add-members result each run Refresh on a background task. Refresh
 * fetches the members, puts admins first and swaps them into the adapter on the UI thread. Tapping
 * a member either opens their account details or, for admins, shows a popup whose remove and
 * promote/demote actions call the server and then refresh.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using Newtonsoft.Json;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Client.AndroidClient.Utilities;
using static Bellanex.Client.AndroidClient.Main;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label="@string/app_name", Name="com.bellanex.android.GroupMembersActivity", ScreenOrientation=ScreenOrientation.Portrait)]
    public class GroupMembers : AppCompatActivity, FlexibleAdapter.IOnItemClickListener
    {
        /// <summary>
        /// Intent extra key holding the group id as a long. It is also reused as the key when
        /// launching CreateGroup to add members.
        /// </summary>
        public const string ExtraGroupId = "ID";
        private Binding.generic_reloadable_table R;
        /// <summary>
        /// Request code passed to StartActivityForResult for CreateGroup. OnActivityResult matches
        /// on it to decide when to reload.
        /// </summary>
        public const int AddMembersCallback = 0;

        private FlexibleAdapter adapter;
        private SmoothScrollLinearLayoutManager manager;
        /// <summary>
        /// Set once in OnCreate and read by Refresh, the options menu and every member action, so
        /// those only work after the cache lookup succeeded.
        /// </summary>
        private ChatClient.VM.ChatGroupInfo group;
        /// <summary>
        /// Computed once at creation. It changes afterwards only when the user demotes themselves,
        /// which switches later taps to the non-admin path.
        /// </summary>
        private bool isAdmin;
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Create your application here
            SetContentView(Resource.Layout.generic_reloadable_table);

            // Setup action bar for proper navigation
            SupportActionBar.EnableNavigableActionBar(Resource.String.title_group_members);

            Sentry.SentrySdk.AddBreadcrumb(message: "Group Members activity created.");

            R = new Binding.generic_reloadable_table(this, null);

            // GetLongExtra yields -1 when the extra is absent. A failed lookup reports the error
            // and returns before the list, refresher and handlers are set up.
            if ((group = Main.Client.GetChatGroupInfoFromLocalCache(Intent.GetLongExtra(ExtraGroupId, -1))) == null)
            {
                this.ReportUnrecoverableError("Cannot lookup members of group: null.");
                return;
            }

            // A missing membership record (null) is treated the same as a non-admin.
            isAdmin = Main.Client.GetGroupMemberInfo(group.GID, Main.Client.Uid)?.IsAdmin ?? false;

            Initialize();
            R.ReloadableRefresher.SetColorSchemeResources(Resource.Color.colorAccent);

            // The gesture handler pushes Refresh onto the thread pool. Refresh itself posts every
            // view change back to the UI thread.
            R.ReloadableRefresher.Refresh += (e, i) => System.Threading.Tasks.Task.Run(Refresh);

        }

        protected override void OnDestroy()
        {
            Sentry.SentrySdk.AddBreadcrumb(message: "Group Members activity destroyed.");
            base.OnDestroy();
        }

        private void Initialize()
        {
            adapter = new FlexibleAdapter(null, this);
            manager = new SmoothScrollLinearLayoutManager(this);

            // Tells the RecyclerView that changes to its items never change its own size, so it
            // can skip re-measuring itself.
            R.ReloadableTable.HasFixedSize = true;
            R.ReloadableTable.SetLayoutManager(manager);
            R.ReloadableTable.SetAdapter(adapter);
            R.ReloadableTable.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());
        }
        
        /// <summary>
        /// Every path returns false, including the popup branch and the empty-menu case.
        /// </summary>
        public bool OnItemClick(View view, int position)
        {
            Java.Lang.Object item = adapter.GetItem(position);
            if (item is MemberResponseItem user)
            {
                bool isSelf = user.UserId == Main.Client.Uid;

                // For a non-admin, tapping another member opens that member's account details, and
                // tapping your own row does nothing.
                if (!isAdmin)
                {
                    if (!isSelf)
                    {
                        ViewAccountDetails(user.UserId);
                    }
                }
                else
                {
                    PopupMenu popup = new PopupMenu(this, view);
                    popup.MenuInflater.Inflate(Resource.Menu.member_actions, popup.Menu);
                    // An admin tapping their own row loses the report and remove entries, leaving
                    // only the admin toggle.
                    if (isSelf)
                    {
                        popup.Menu.FindItem(Resource.Id.action_file_report).SetVisible(false);
                        popup.Menu.FindItem(Resource.Id.MemberRemove).SetVisible(false);
                    }

                    // An empty StatusMessage is taken to mean the member is not an admin, so the
                    // toggle offers promotion; any other value offers demotion. The click handler
                    // repeats the same test to choose which call to make.
                    popup.Menu.FindItem(Resource.Id.MemberToggleAdmin).SetTitle(string.IsNullOrEmpty(user.StatusMessage) ? 
                        Resource.String.prompt_promote_group_admin : 
                        Resource.String.prompt_demote_group_admin);

                    popup.MenuItemClick += (sender, args) =>
                    {
                        switch (args.Item.ItemId)
                        {
                            // The report entry opens the same account-details screen that
                            // non-admins reach by tapping.
                            case Resource.Id.action_file_report:
                                ViewAccountDetails(user.UserId);
                                break;
                            case Resource.Id.MemberRemove:
                                RemoveGroupMember(user.UserId);
                                break;
                            case Resource.Id.MemberToggleAdmin:
                                PromoteGroupMember(user.UserId, string.IsNullOrEmpty(user.StatusMessage));
                                break;
                        }
                    };

                    // If every entry has been hidden or the menu resource is empty, no popup is
                    // shown.
                    if (popup.Menu.Size() == 0)
                    {
                        return false;
                    }

                    // MenuPopupHelper is used so SetForceShowIcon can display the item icons. The
                    // cast requires the popup's menu to be a MenuBuilder.
                    Android.Support.V7.View.Menu.MenuPopupHelper menuHelper = new Android.Support.V7.View.Menu.MenuPopupHelper(this, 
                        (Android.Support.V7.View.Menu.MenuBuilder)popup.Menu, view);
                    menuHelper.SetForceShowIcon(true);
                    menuHelper.Show();
                }
                
            }
            return false;

        }

        private void ViewAccountDetails(long id)
        {
            StartActivity(new Intent(this, typeof(UserInfo)).PutExtra(UserInfo.ExtraUserId, id));
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Reloads every time the screen becomes visible, including on return from the
            // account-details and add-members screens.
            System.Threading.Tasks.Task.Run(Refresh);
        }

        /// <summary>
        /// Runs on a background thread, and every change to a view is posted through RunOnUiThread.
        /// The spinner is started first, and each exit path clears it again.
        /// </summary>
        private void Refresh()
        {
            RunOnUiThread(() =>
            {
                // When the pull gesture triggered this call the spinner is already showing, so it
                // is only switched on for the other callers.
                if (R.ReloadableRefresher.Refreshing == false)
                    R.ReloadableRefresher.Refreshing = true;
            });
            System.Collections.Generic.List<MemberResponseItem> members;
            try
            {
                // OrderByDescending on a bool puts true (admins) before false. Because LINQ's
                // ordering is stable, the server's order is kept within each of the two groups.
                // Each member is wrapped with the localized admin label.
                members = Main.Client.GetGroupMembersInfo(group.GID)
                    .OrderByDescending(x => x.IsAdmin).Select(x => new MemberResponseItem(x, GetString(Resource.String.admin))).ToList();
            }
            catch (Exception exception)
            {
                // On any failure the error goes to Sentry, the spinner stops and a generic
                // snackbar appears, while the list keeps its previous contents.
                Sentry.SentrySdk.CaptureException(exception);
                RunOnUiThread(() =>
                {
                    R.ReloadableRefresher.Refreshing = false;
                    Snackbar.Make(R.ReloadableTable, Resource.String.err_general_error, Snackbar.LengthLong).Show();
                });
                return;
            }
            RunOnUiThread(() =>
            {
                adapter.UpdateDataSet(members, true);
                R.ReloadableRefresher.Refreshing = false;
            });
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Reuses the shared members menu, so the add action stays available. The
            // null-conditional hides the search entry only when the resource contains it.
            MenuInflater.Inflate(Resource.Menu.members, menu);

            // Find and remove reloading action
            menu.FindItem(Resource.Id.MembersSearch)?.SetVisible(false);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;
                case Resource.Id.MembersAdd:
                    // Opens CreateGroup in add-only mode for this group. A Result.Ok reply
                    // triggers a reload in OnActivityResult.
                    StartActivityForResult(new Intent(this, typeof(CreateGroup)).PutExtra(ExtraGroupId, group.GID).PutExtra("AddOnly", true),
                        AddMembersCallback);
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Asks for confirmation in a dialog that cannot be dismissed by tapping outside, so only
        /// yes or no closes it. The title is filled with the member's display name and the group
        /// name.
        /// </summary>
        private void RemoveGroupMember(long id)
        {
            new Android.Support.V7.App.AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Drawable.ic_dialog_warning)
                .SetTitle(GetString(Resource.String.prompt_remove_group_member_title, new Java.Lang.Object[]
                {
                    Main.Client.GetUserDisplayName(id, group.GID, false), group.Name
                }))
                .SetMessage(Resource.String.prompt_remove_group_member_message)
                .SetPositiveButton(Resource.String.generic_yes, (e, i) =>
                {
                    // The removal runs on a background task. On success it calls Refresh directly,
                    // which is safe there because Refresh posts its own UI updates.
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            WebApis.ChatGroupRemoveUser(group.GID, id, Main.Client.Uid, Main.Client.SessionKey);
                            Refresh();
                        }
                        catch (ChatClientException exception)
                        {
                            // Client errors show their own message. Any other exception is sent to
                            // Sentry and shown as the generic error, and in both cases the list is
                            // not reloaded.
                            RunOnUiThread(() => { Snackbar.Make(R.ReloadableTable, exception.Message, Snackbar.LengthLong).Show(); });
                        }
                        catch (Exception exception)
                        {
                            Sentry.SentrySdk.CaptureException(exception);
                            RunOnUiThread(() =>
                            {
                                Snackbar.Make(R.ReloadableTable, Resource.String.err_general_error, Snackbar.LengthLong).Show();
                            });
                        }
                    });
                })
                .SetNegativeButton(Resource.String.generic_no, (e, i) => {})
                .Show();

        }

        /// <summary>
        /// status true promotes the member and false demotes them; the caller derives it from the
        /// empty-StatusMessage test.
        /// </summary>
        private void PromoteGroupMember(long id, bool status)
        {
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    if (status)
                    {
                        await Main.Client.PromoteGroupMember(group.GID, id);
                        RunOnUiThread(() => { Snackbar.Make(R.ReloadableRefresher, GetString(Resource.String.prompt_group_admin_promoted,
                            Main.Client.GetUserDisplayName(id, group.GID, false)), Snackbar.LengthLong).Show(); });
                    }
                    else
                    {
                        await Main.Client.DemoteGroupMember(group.GID, id);
                        RunOnUiThread(() => { Snackbar.Make(R.ReloadableRefresher, Resource.String.prompt_group_admin_demoted, Snackbar.LengthLong).Show(); });
                        // Demoting yourself clears isAdmin, so the next tap takes the non-admin
                        // path without reopening the screen.
                        if (id == Main.Client.Uid)
                            isAdmin = false;
                    }

                    // Reloads after either call so each member's status and the admins-first order
                    // reflect the change.
                    Refresh();
                }
                catch (ChatClientException exception)
                {
                    RunOnUiThread(() => { Snackbar.Make(R.ReloadableTable, exception.Message, Snackbar.LengthLong).Show(); });
                }
                catch (Exception exception)
                {
                    Sentry.SentrySdk.CaptureException(exception);
                    RunOnUiThread(() =>
                    {
                        Snackbar.Make(R.ReloadableTable, Resource.String.err_general_error, Snackbar.LengthLong).Show();
                    });
                }
            });
        }
        

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Reloads only when the add-members screen returns Result.Ok; every other result,
            // including cancellation, leaves the list untouched.
            if (requestCode == AddMembersCallback && resultCode == Result.Ok)
            {
                System.Threading.Tasks.Task.Run(Refresh);
            }
        }
    }
}
