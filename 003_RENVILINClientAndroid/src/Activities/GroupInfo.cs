/*
 * Shows the details screen for one chat group and lets the user act on it: leave the group, clear
 * local history, change their own nickname in the group, mute the group, toggle sender names and
 * open a QR link for the group. OnCreate loads the group from the local cache by the id in the
 * launching intent, then builds two FlexibleAdapter lists. OnResume fills the members list each
 * time the screen returns to the foreground. Taps on either list go through a nested listener
 * class, which either routes an ExtraItem's callback code to OnItemClicked or, for the two
 * switches, calls the client on a background task and reverts the switch if the call fails.
 * Network-style calls run inside Task.Run, and every UI change after them is posted back with
 * RunOnUiThread.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Button;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;
using Sentry;
using Sentry.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Bellanex.Client.AndroidClient.Utilities.ClientHelpers;
using static Bellanex.Client.AndroidClient.Utilities.UIHelpers;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Name = "com.bellanex.android.GroupInfoActivity", Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public partial class GroupInfo : AppCompatActivity
    {
        // Activity's fields
        private ChatGroupInfo group;
        /// <summary>
        /// Options list adapter; GroupExtrasListListener reads items from it by position, so its
        /// item order matters.
        /// </summary>
        private FlexibleAdapter optionsAdapter;
        /// <summary>
        /// Members list adapter; it is created empty in PopulateGroupMembers and filled in
        /// OnResume.
        /// </summary>
        private FlexibleAdapter membersAdapter;

        // Constants
        public const string ExtraGroupId = "ID";
        /// <summary>
        /// Codes 10 to 13 are carried by ExtraItem rows and dispatched in OnItemClicked.
        /// LeaveGroupCallback is only used as the request code for GroupManagement, and
        /// OnActivityResult checks for it.
        /// </summary>
        private const int ViewMembersCallback = 10;
        private const int ViewPreferencesCallback = 11;
        private const int EditNicknameCallback = 12;
        private const int LeaveGroupCallback = 13;

        // Activity's methods
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.group_info);
            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.session_info);

            SentrySdk.AddBreadcrumb("Group Profile activity created.");

            // A missing extra gives the id -1, which the cache lookup is expected to answer with
            // null.
            group = Main.Client.GetChatGroupInfoFromLocalCache(Intent.GetLongExtra(ExtraGroupId, -1));

            if (group == null)
            {
                UIHelpers.ReportUnrecoverableError(this, "Group is null.");
                return;
            }

            // For a removed group the toast is shown and Finish is requested, but execution
            // continues, so the lists and button handlers are still set up.
            if (group.Status == ChatGroupStatus.Removed)
            {
                Toast.MakeText(this, Resource.String.activity_group_info_quit, ToastLength.Long).Show();
                Finish();
            }

            // The members adapter is only created here. OnResume runs after OnCreate and calls
            // UpdateDataSet on it.
            PopulateGroupMembers();
            PopulateOptions();

            ClearHistoryButton.Click += ClearHistory;
            LeaveGroupButton.Click += OnLeaveGroup;
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb("Group Profile activity destroyed.");
            base.OnDestroy();
        }

        private void OnLeaveGroup(object sender, EventArgs e)
        {
            // Disabling the button prevents a second leave request while the dialog or request is
            // pending. It is re-enabled on cancel and at the end of the background task.
            LeaveGroupButton.Enabled = false;

            new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Drawable.alert_icon)
                .SetTitle(GetString(Resource.String.activity_group_info_leaveconfirmation_title, group.Name))
                .SetMessage(Resource.String.activity_group_info_leaveconfirmation_message)
                .SetPositiveButton(Resource.String.dialog_button_confirm, (o, i) =>
                {
                    Task.Run(() =>
                    {
                        try
                        {
                            // Removes only the current user from the group. This call runs off the
                            // UI thread.
                            Main.Client.RemoveGroupMembers(group.GID, new long[] { Main.Client.Uid });
                            RunOnUiThread(() =>
                            {
                                // An Ok result lets the launching screen know the user left the
                                // group.
                                SetResult(Result.Ok);
                                Finish();
                            });
                        }
                        catch (ChatClientException exception)
                        {
                            RunOnUiThread(() => Snackbar.Make(LeaveGroupButton, exception.Message, Snackbar.LengthLong).Show());
                        }
                        catch (Exception s)
                        {
                            SentrySdk.CaptureException(s);
                            RunOnUiThread(() => Snackbar.Make(LeaveGroupButton, Resource.String.requesterror_general, Snackbar.LengthLong).Show());
                        }

                        // Runs after the try/catch on every path, including success. On success
                        // the activity is already finishing.
                        RunOnUiThread(() => LeaveGroupButton.Enabled = true);
                    });
                })
                .SetNegativeButton(Resource.String.dialog_button_cancel, (v, i) => LeaveGroupButton.Enabled = true)
                .Show();
        }

        private void PopulateGroupMembers()
        {
            // Starts with no items. The admins and the "view members" row are supplied later by
            // OnResume.
            membersAdapter = new FlexibleAdapter(null, new GroupMembersListListener(this));

            // Nested scrolling is turned off on both lists, which appear to sit inside a shared
            // scrolling layout.
            ViewCompat.SetNestedScrollingEnabled(GroupMembersList, false);
            GroupMembersList.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
            GroupMembersList.SetAdapter(membersAdapter);
            GroupMembersList.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Rebuilt on every resume, so changes made in other screens, such as GroupMembers, are
            // picked up on return. Only admins among the other members are listed, each with the
            // admin label as its text.
            List<IFlexible> contents = Main.Client.GetOtherGroupMembers(group.GID).Where(x => x.IsAdmin).Select(x => new MemberResponseItem(x.Uid, group.GID, GetString(Resource.String.listitem_member_admin), string.Empty)).Cast<IFlexible>().ToList();
            // The "view members" row is always added last, after the admin rows.
            contents.Add(new ExtraItem(Resource.Drawable.setting, Resource.Color.colorIcon, GetString(Resource.String.item_view_groupmembers), ViewMembersCallback));

            membersAdapter.UpdateDataSet(contents);
        }

        private void PopulateOptions()
        {
            // Item positions are significant. Index 2 is the do-not-disturb switch and index 3 is
            // the show-sender switch, which match DoNotDisturbCallback = 2 and ShowSenderCallback
            // = 3 in GroupExtrasListListener. Each switch starts on when the group field equals 1.
            List<IFlexible> contents = new List<IFlexible>
            {
                new ExtraItem(Resource.Drawable.my_newbc, Resource.Color.colorIcon, GetString(Resource.String.item_view_grouppreferences), ViewPreferencesCallback),
                new ExtraItem(Resource.Drawable.edit_icon_1, Resource.Color.colorIcon, GetString(Resource.String.item_change_mygroupnickname), EditNicknameCallback),
                new PreferenceSwitch(Resource.Drawable.outline_do_not_disturb_24, Resource.Color.colorIcon, Resource.String.generic_donotdisturb, 0, group.Mute == 1),
                new PreferenceSwitch(Resource.Drawable.chat_icon_1, Resource.Color.colorIcon, Resource.String.item_showsendername, 0, group.ShowName == 1)
            };

            optionsAdapter = new FlexibleAdapter(contents, new GroupExtrasListListener(this));

            ViewCompat.SetNestedScrollingEnabled(GroupExtrasList, false);
            GroupExtrasList.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
            GroupExtrasList.SetAdapter(optionsAdapter);
            GroupExtrasList.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());
        }

        // Various listeners and their methods
        private class GroupMembersListListener : Java.Lang.Object, FlexibleAdapter.IOnItemClickListener
        {
            private readonly GroupInfo activity;

            public GroupMembersListListener(GroupInfo activity)
            {
                this.activity = activity;
            }

            public bool OnItemClick(View view, int position)
            {
                // An admin row opens that user's profile unless it is the current user. The
                // trailing ExtraItem row is handed to OnItemClicked.
                Java.Lang.Object item = activity.membersAdapter.GetItem(position);

                if ((item is MemberResponseItem user) && user.UserId != Main.Client.Uid)
                {
                    activity.StartActivity(new Intent(activity, typeof(UserInfo)).PutExtra(UserInfo.ExtraUserId, user.UserId));
                }
                else if (item is ExtraItem t)
                {
                    activity.OnItemClicked(t.CallbackCode);
                }

                // Returns false for every click on this list.
                return false;
            }
        }

        private class GroupExtrasListListener : Java.Lang.Object, FlexibleAdapter.IOnItemClickListener
        {
            private readonly GroupInfo activity;

            /// <summary>
            /// These are adapter positions, not callback codes. They must match the order of the
            /// items built in PopulateOptions.
            /// </summary>
            private const int DoNotDisturbCallback = 2;
            private const int ShowSenderCallback = 3;

            public GroupExtrasListListener(GroupInfo activity)
            {
                this.activity = activity;
            }

            public bool OnItemClick(View view, int position)
            {
                // The two ExtraItem rows (positions 0 and 1) route by callback code. Any other row
                // falls through to the position switch.
                if (activity.optionsAdapter.GetItem(position) is ExtraItem e)
                {
                    activity.OnItemClicked(e.CallbackCode);
                }
                else
                {
                    switch (position)
                    {
                        // The when clause also requires the clicked view to be a SwitchCompat. A
                        // tap on the row outside the switch view does not match, so nothing
                        // happens.
                        case DoNotDisturbCallback when view is SwitchCompat doNotDisturbSwitch:
                            Task.Run(() =>
                            {
                                // By the time this runs, the switch already shows its new state.
                                // If the client call fails, the item is set back to the opposite
                                // of Checked. For example, if the user turns it on (Checked true)
                                // and MuteSession throws, Status becomes false and UpdateItem
                                // redraws the row as off.
                                if (!activity.ToggleDoNotDisturb(doNotDisturbSwitch.Checked) && activity.optionsAdapter.GetItem(position) is PreferenceSwitch doNotDisturbItem)
                                {
                                    activity.RunOnUiThread(() =>
                                    {
                                        doNotDisturbItem.Status = !doNotDisturbSwitch.Checked;
                                        activity.optionsAdapter.UpdateItem(position, doNotDisturbItem);
                                    });
                                }
                            });

                            break;
                        case ShowSenderCallback when view is SwitchCompat showSenderSwitch:
                            Task.Run(() =>
                            {
                                // Same revert pattern as above, using ToggleSenderNames. On
                                // success, that method also replaces the cached group field.
                                if (!activity.ToggleSenderNames(showSenderSwitch.Checked) && activity.optionsAdapter.GetItem(position) is PreferenceSwitch showSenderItem)
                                {
                                    activity.RunOnUiThread(() =>
                                    {
                                        showSenderItem.Status = !showSenderSwitch.Checked;
                                        activity.optionsAdapter.UpdateItem(position, showSenderItem);
                                    });
                                }
                            });

                            break;
                    }
                }

                // Returns false for every click on this list.
                return false;
            }
        }

        // Listeners' callbacks
        private void OnItemClicked(int callback)
        {
            switch (callback)
            {
                case ViewMembersCallback:
                    StartActivity(new Intent(this, typeof(GroupMembers)).PutExtra(ExtraGroupId, group.GID));
                    break;
                case ViewPreferencesCallback:
                    // GroupManagement is started with LeaveGroupCallback as its request code. If
                    // it returns Ok, OnActivityResult finishes this screen too.
                    StartActivityForResult(new Intent(this, typeof(GroupManagement)).PutExtra(ExtraGroupId, group.GID), LeaveGroupCallback);
                    break;
                case EditNicknameCallback:
                    ChangeInGroupNickname();
                    break;
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Any other request code or result is ignored, and base.OnActivityResult is not
            // called.
            if (requestCode == LeaveGroupCallback && resultCode == Result.Ok)
            {
                SetResult(Result.Ok);
                Finish();
            }
        }

        private void ChangeInGroupNickname()
        {
            // The current user's membership record. If it is null, the editor starts empty.
            GroupMember user = Main.Client.GetGroupMemberInfo(group.GID, Main.Client.Uid);

            View viewInflated = LayoutInflater.Inflate(Resource.Layout.alert_edit, null);
            AppCompatEditText editor = viewInflated.FindViewById<AppCompatEditText>(Resource.Id.Editor);

            editor.Text = user?.Nickname ?? string.Empty;
            // Selects the whole current nickname, so typing replaces it.
            editor.SetSelection(0, editor.Text.Length);

            Dialog dialog = new AlertDialog.Builder(this)
                    .SetIcon(Resource.Drawable.alert_icon)
                    .SetTitle(Resource.String.item_change_mygroupnickname)
                    .SetView(viewInflated)
                    .SetPositiveButton(Resource.String.dialog_button_confirm, (e, i) =>
                    {
                        string name = editor.Text;

                        // The service is only called when the text differs from the stored
                        // nickname. When the user record is null, any text, including an empty
                        // one, differs from null and is sent.
                        if (name != user?.Nickname)
                        {
                            Task.Run(() =>
                            {
                                try
                                {
                                    Main.Client.SetInGroupNickname(group.GID, name);
                                }
                                catch (ChatClientException exception)
                                {
                                    RunOnUiThread(() => Snackbar.Make(GroupExtrasList, exception.Message, Snackbar.LengthLong).Show());
                                }
                                catch (Exception s)
                                {
                                    SentrySdk.CaptureException(s);
                                    RunOnUiThread(() => Snackbar.Make(GroupExtrasList, Resource.String.requesterror_general, Snackbar.LengthLong).Show());
                                }
                            });
                        }
                    })
                    .SetNegativeButton(Resource.String.dialog_button_cancel, (e, i) => { })
                    .Create();

            // Asks for the soft keyboard to be shown as soon as the dialog opens.
            dialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            dialog.Show();

            editor.RequestFocus();
        }

        /// <summary>
        /// Meant to be called off the UI thread. It returns true on success and false after posting
        /// an error snackbar. Client errors show their own message. Other exceptions are reported
        /// to Sentry and show a generic message.
        /// </summary>
        private bool ToggleDoNotDisturb(bool isEnabled)
        {
            try
            {
                // Unlike ToggleSenderNames, this does not refresh the group field, so group.Mute
                // keeps its old value until the activity is recreated.
                Main.Client.MuteSession(group.GID, Interfaces.UidType.ChatGroup, isEnabled);

                return true;
            }
            catch (ChatClientException exception)
            {
                RunOnUiThread(() => Snackbar.Make(GroupExtrasList, exception.Message, Snackbar.LengthLong).Show());
            }
            catch (Exception e)
            {
                SentrySdk.CaptureException(e);
                RunOnUiThread(() => Snackbar.Make(GroupExtrasList, Resource.String.requesterror_general, Snackbar.LengthLong).Show());
            }

            return false;
        }

        private bool ToggleSenderNames(bool isEnabled)
        {
            try
            {
                // The client returns the updated group info, which replaces the activity's copy.
                group = Main.Client.ToggleSenderNames(group.GID, isEnabled);

                return true;
            }
            catch (ChatClientException exception)
            {
                RunOnUiThread(() => Snackbar.Make(GroupExtrasList, exception.Message, Snackbar.LengthLong).Show());
            }
            catch (Exception e)
            {
                SentrySdk.CaptureException(e);
                RunOnUiThread(() => Snackbar.Make(GroupExtrasList, Resource.String.requesterror_general, Snackbar.LengthLong).Show());
            }

            return false;
        }

        private void ClearHistory(object sender, EventArgs args)
        {
            new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Drawable.alert_icon)
                .SetTitle(Resource.String.item_clearhistory)
                .SetMessage(Resource.String.item_clearhistory_confirmation)
                .SetPositiveButton(Resource.String.dialog_button_confirm, (e, i) =>
                {
                    // Deletes only the local copy of this group's session, using the chat-group
                    // type code as a byte. This runs on the UI thread inside the dialog callback.
                    Main.Client.DeleteLocalSession(group.GID, (byte)Interfaces.UidType.ChatGroup);

                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, GetString(Resource.String.item_clearhistory_done, group.Name), ToastLength.Long).Show();

                        // An Ok result lets the caller know the history was cleared.
                        SetResult(Result.Ok);
                        Finish();
                    });
                })
                .SetNegativeButton(Resource.String.dialog_button_cancel, (e, i) => { })
                .Show();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.group_info_menu, menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // The action bar's up arrow behaves like the back button.
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;
                case Resource.Id.ShowGroupBarcode:
                    // A spinner that cannot be cancelled, shown while the link is requested. Each
                    // outcome below dismisses it.
                    ProgressDialog progress = new ProgressDialog(this);

                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetCancelable(false);
                    progress.SetCanceledOnTouchOutside(false);
                    progress.SetMessage(GetString(Resource.String.activity_group_info_transponderlink_generating));

                    progress.Show();

                    Task.Run(async () =>
                    {
                        try
                        {
                            var response = await Main.Client.AccessPointClient.ChatGroup.GetQRCodeLink(group.GID);

                            // An unsuccessful or empty response is turned into a
                            // ChatClientException carrying the server message. The catch block
                            // below then shows that message.
                            if (!response.Success || response.Result == null)
                            {
                                throw new ChatClientException(response.Message);
                            }

                            RunOnUiThread(() =>
                            {
                                progress.Dismiss();
                                // The app link and its expiry time are passed to Transponder under
                                // the keys "Link" and "Expiration".
                                StartActivity(new Intent(this, typeof(Transponder)).PutExtra("Link", response.Result.AppLink).PutExtra("Expiration", response.Result.ExpireTime));
                            });
                        }
                        catch (ChatClientException exception)
                        {
                            RunOnUiThread(() =>
                            {
                                progress.Dismiss();
                                Snackbar.Make(LeaveGroupButton, exception.Message, Snackbar.LengthLong).Show();
                            });
                        }
                        catch
                        {
                            RunOnUiThread(() =>
                            {
                                progress.Dismiss();
                                Snackbar.Make(LeaveGroupButton, Resource.String.requesterror_general, Snackbar.LengthLong).Show();
                            });
                        }
                    });

                    return true;
            }

            // Menu items not handled above fall back to the base implementation.
            return base.OnOptionsItemSelected(item);
        }
    }
}
