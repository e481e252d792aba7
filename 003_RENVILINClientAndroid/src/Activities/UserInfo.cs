/*
 * Shows a user's profile screen, looked up in the local cache by the user ID passed in the intent,
 * and lets the viewer message the user, add or delete them as a contact, set a nickname, toggle
 * notifications and clear the conversation history. OnCreate builds the options list and sets
 * which buttons are visible, and the click handlers act on the shared user and voucher fields.
 * Network and client calls run on Task.Run background threads. Every UI change that follows them
 * goes back through RunOnUiThread. Client exceptions show their own message in a Snackbar, while
 * any other exception is sent to Sentry and a fixed message is shown.
 */
using Android;
using Android.App;
using Android.OS;
using Android.Support.Design.Button;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Implementations;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Chat.Interface;
using Bellanex.Interfaces;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;
using ImageWatcher.Xamarin;
using Sentry;
using Sentry.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using TextView = Android.Widget.TextView;
using Toast = Android.Widget.Toast;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name", Name = "com.bellanex.android.UserInfoActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public partial class UserInfo : AppCompatActivity, FlexibleAdapter.IOnItemClickListener
    {
        /// <summary>
        /// Intent extra keys. The Chat activity started from OnMessageUser is given the user ID and
        /// voucher under these same keys.
        /// </summary>
        public const string ExtraUserId = "ID";
        public const string ExtraOngoing = "CurrentSession";
        public const string ExtraVoucher = "Voucher";
        public const string ExtraVoucherType = "VoucherType";
        private FlexibleAdapter optionsAdapter;
        private Bellanex.ChatClient.VM.UserInfo user;
        /// <summary>
        /// Holds the ExtraVoucher value, or -1 when the intent had none; OnMessageUser forwards it
        /// unchanged to the Chat activity.
        /// </summary>
        private long voucher;
        private ImageWatcherHelper imageViewer;
        /// <summary>
        /// Codes carried by each ExtraItem so OnItemClick can tell the nickname row (11) from the
        /// add-to-contacts row (12), whatever position either one ends up at.
        /// </summary>
        private const int AddAltNameCallback = 11;
        private const int AddToContactsCallback = 12;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.user_info);

            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.user);

            SentrySdk.AddBreadcrumb("User Profile activity created.");

            // A missing ExtraUserId gives -1, which is looked up like any other ID; a null result
            // is handled just below.
            user = Main.Client.GetUserInfoFromLocalCache(Intent.GetLongExtra(ExtraUserId, -1));

            if (user is null)
            {
                UIHelpers.ReportUnrecoverableError(this, "UserInfoActivity: No user found with given UID.");
                // Returning here leaves the adapter, voucher and all click handlers unset, so
                // nothing after this point may be relied on for this activity.
                return;
            }

            UIHelpers.PopulateProfileCard(user.Uid, ProfileCard);

            optionsAdapter = new FlexibleAdapter(null, this);
            SessionOptionsList.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
            SessionOptionsList.SetAdapter(optionsAdapter);
            SessionOptionsList.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());
            ViewCompat.SetNestedScrollingEnabled(SessionOptionsList, false);
            // The assignment inside the condition stores the voucher for later handlers; only when
            // one was passed is the cached user swapped for the result of AddRoutingOnTeacher.
            if ((voucher = Intent.GetLongExtra(ExtraVoucher, -1)) != -1)
            {
                user = Main.Client.AddRoutingOnTeacher(user, voucher);
            }

            if (user.RouteBy != 0 || user.Uid == Main.Client.Uid)
            {
                MessageButton.Visibility = ViewStates.Visible;
            }

            // Non-contacts get the add-to-contacts row inserted at position 0, ahead of the rows
            // appended below. For existing contacts the delete button appears only for IDs above
            // MobileConst.ReservedUidRange.
            if (!Main.Client.IsUserInContactsList(user.Uid))
            {
                optionsAdapter.AddItem(
                    0,
                    new ExtraItem(
                        Resource.Drawable.person_add,
                        Resource.Color.material_amber_600,
                        GetString(Resource.String.add_to_my_contacts),
                        AddToContactsCallback));
            }
            else
            {
                MessageButton.Visibility = ViewStates.Visible;
                if (user.Uid > MobileConst.ReservedUidRange)
                {
                    DeleteContactButton.Visibility = ViewStates.Visible;
                }
            }

            // These rows are appended at the current end, so the notification switch is always the
            // last item. OnItemClick relies on this: with the add row present the items are [add,
            // nickname, switch] and the switch is at position 2; without it they are [nickname,
            // switch] and it is at position 1.
            optionsAdapter.AddItems(
                optionsAdapter.ItemCount,
                new List<IFlexible>
                {
                    new ExtraItem(
                        Resource.Drawable.pencil,
                        Resource.Color.material_amber_600,
                        GetString(Resource.String.nickname),
                        AddAltNameCallback),
                    new PreferenceSwitch(
                        Resource.Drawable.ic_notifications,
                        Resource.Color.material_amber_600,
                        Resource.String.allow_notifications,
                        0,
                        user.Mute == 1),
                });

            MessageButton.Visibility = ViewStates.Visible;

            // Clearing history is offered only when the caller marks the profile as opened from an
            // ongoing session.
            if (Intent.GetBooleanExtra(ExtraOngoing, false))
            {
                ClearHistoryButton.Visibility = ViewStates.Visible;
            }

            MessageButton.Click += OnMessageUser;
            ClearHistoryButton.Click += DeleteSession;
            DeleteContactButton.Click += DeleteContact;
            // The full-screen avatar viewer is wired up only when an avatar URI exists and the
            // profile card contains a ProfileIcon view; otherwise tapping the icon does nothing.
            if (!string.IsNullOrEmpty(user.AvatarUri))
            {
                AppCompatImageView v = ProfileCard?.FindViewById<AppCompatImageView>(Resource.Id.ProfileIcon);
                if (v != null)
                {
                    imageViewer = ImageWatcherHelper.With(this, new ImageWatcherLoader());
                    v.Click += (sender, args) =>
                    {
                        // The SparseArray maps index 0 to the tapped view, matching the single URI
                        // in the list passed to Show.
                        SparseArray imageView = new SparseArray();
                        imageView.Put(0, v);
                        imageViewer.Show(v, imageView, new List<Android.Net.Uri> { Android.Net.Uri.Parse(user.AvatarUri) });
                    };
                }
            }
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb("User Profile activity destroyed.");

            base.OnDestroy();
        }

        private void OnMessageUser(object sender, EventArgs e)
        {
            // The activity is only closed when both hold: it was opened from an ongoing session
            // and the user's ID equals the voucher. In every other case a Chat activity is started
            // for the user.
            if (!Intent.GetBooleanExtra(ExtraOngoing, false) || user.Uid != voucher)
            {
                StartActivity(new Android.Content.Intent(this, typeof(Chat))
                    .PutExtra(ExtraUserId, user.Uid)
                    .PutExtra("Type", (int)UidType.User)
                    .PutExtra(ExtraVoucher, voucher));
            }
            else
            {
                Finish();
            }
        }

        private void DeleteContact(object sender, EventArgs e)
        {
            // The dialog cannot be dismissed by tapping outside it, so the user must choose OK or
            // cancel.
            new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Mipmap.icon_launcher_round)
                .SetTitle(Resource.String.delete)
                .SetMessage(GetString(Resource.String.you_are_about_to_delete_contact, Main.Client.GetUserDisplayName(user.Uid)))
                .SetPositiveButton(Resource.String.ok, delegate
                {
                    // DeleteContact is awaited off the UI thread. The toast and Finish run only
                    // after it completes without throwing, so a failed delete leaves the screen
                    // open with a Snackbar anchored to the delete button.
                    Task.Run(async () =>
                    {
                        try
                        {
                            await Main.Client.DeleteContact(user.Uid);

                            RunOnUiThread(() =>
                            {
                                Toast.MakeText(this, GetString(Resource.String.x_has_been_deleted, user.DisplayName), ToastLength.Long).Show();
                                Finish();
                            });
                        }
                        catch (ChatClientException exception)
                        {
                            RunOnUiThread(() =>
                                Snackbar.Make(DeleteContactButton, exception.Message, Snackbar.LengthLong).Show());
                        }
                        catch (Exception exception)
                        {
                            SentrySdk.CaptureException(exception);
                            RunOnUiThread(() =>
                                Snackbar.Make(DeleteContactButton, "发生未知内部错误。", Snackbar.LengthLong).Show());
                        }
                    });
                })
                .SetNegativeButton(Resource.String.cancel, delegate { })
                .Show();
        }

        /// <summary>
        /// Returns false on every path.
        /// </summary>
        public bool OnItemClick(View view, int position)
        {
            // ExtraItem rows are dispatched by their callback code. An unknown code falls through
            // and is ignored.
            if (optionsAdapter.GetItem(position) is ExtraItem extraItem)
            {
                switch (extraItem.CallbackCode)
                {
                    case AddAltNameCallback:
                        EditNickname();
                        return false;
                    case AddToContactsCallback:
                        AddToContacts();
                        return false;
                }

                return false;
            }

            // Only a click on the last row whose view is a SwitchCompat counts as a notification
            // toggle.
            if (position == optionsAdapter.ItemCount - 1 && view is SwitchCompat @switch)
            {
                Task.Run(() =>
                {
                    // When ToggleNotifications fails, the item's stored status is set to the
                    // opposite of the switch's state and the row is redrawn on the UI thread, so
                    // it no longer shows the state that was not applied.
                    if (!ToggleNotifications(@switch.Checked) &&
                        optionsAdapter.GetItem(position) is PreferenceSwitch switchItem)
                    {
                        switchItem.Status = !@switch.Checked;
                        RunOnUiThread(() => optionsAdapter.UpdateItem(position, switchItem, null));
                    }
                });
            }

            return false;
        }

        private void DeleteSession(object sender, EventArgs e)
        {
            new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Mipmap.icon_launcher_round)
                .SetTitle(Resource.String.clear_conversation_history)
                .SetMessage(Resource.String.all_communication_records_will_be_permanently_deleted)
                .SetPositiveButton(Resource.String.yes, delegate
                {
                    // The local session is deleted directly in the dialog callback rather than on
                    // a background task. The Ok result then tells the calling activity that the
                    // history was cleared before this screen finishes.
                    Main.Client.DeleteLocalSession(user.Uid, (byte)UidType.User);

                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(
                            this,
                            GetString(Resource.String.history_of_having_been_deleted, user.DisplayName),
                            ToastLength.Long).Show();
                        SetResult(Android.App.Result.Ok);
                        Finish();
                    });
                })
                .SetNegativeButton(Resource.String.no, delegate { })
                .Show();
        }

        private void EditNickname()
        {
            View root = LayoutInflater.Inflate(Resource.Layout.alert_edit, null);
            AppCompatEditText editor = root.FindViewById<AppCompatEditText>(Resource.Id.Editor);
            // The editor is prefilled with the current nickname, or empty text when there is none,
            // and the whole text is selected so typing replaces it.
            editor.Text = user?.RemarkName ?? string.Empty;
            editor.SetSelection(0, editor.Text.Length);
            Dialog dg = new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Mipmap.icon_launcher_round)
                .SetTitle(Resource.String.nickname)
                .SetView(root)
                .SetPositiveButton(Resource.String.yes, delegate
                {
                    string name = editor.Text;
                    // An unchanged name closes the dialog without any client call.
                    if (name == user?.RemarkName)
                    {
                        return;
                    }

                    // The nickname is sent through RemarkSession first. Both catch blocks return,
                    // so the cached user is updated only after that call succeeds.
                    Task.Run(() =>
                    {
                        try
                        {
                            Main.Client.RemarkSession(user.Uid, UidType.User, name);
                        }
                        catch (ChatClientException exception)
                        {
                            RunOnUiThread(() =>
                                Snackbar.Make(SessionOptionsList, exception.Message, Snackbar.LengthLong).Show());
                            return;
                        }
                        catch (Exception exception)
                        {
                            SentrySdk.CaptureException(exception);
                            RunOnUiThread(() =>
                                Snackbar.Make(SessionOptionsList, "发生未知内部错误。", Snackbar.LengthLong).Show());
                            return;
                        }

                        // The local copy is changed and saved through SaveUserInfo. The profile
                        // card is then rebuilt on the UI thread so the new nickname shows.
                        user.IsthereRemarkName = true;
                        user.RemarkName = name;
                        Main.Client.SaveUserInfo(user);
                        RunOnUiThread(() => UIHelpers.PopulateProfileCard(user.Uid, ProfileCard));
                    });
                })
                .SetNegativeButton(Resource.String.no, delegate { })
                .Create();
            // Asks for the soft keyboard to be shown as soon as the dialog opens.
            dg.Window.SetSoftInputMode(SoftInput.StateVisible);
            dg.Show();
            editor.RequestFocus();
        }

        /// <summary>
        /// Returns true when MuteSession succeeds. On any exception it returns false after posting
        /// a Snackbar to the UI thread, because OnItemClick calls it from a background task.
        /// </summary>
        private bool ToggleNotifications(bool isEnabled)
        {
            try
            {
                Main.Client.MuteSession(user.Uid, UidType.User, isEnabled);
                return true;
            }
            catch (ChatClientException exception)
            {
                RunOnUiThread(() => Snackbar.Make(SessionOptionsList, exception.Message, Snackbar.LengthLong).Show());
            }
            catch (Exception exception)
            {
                SentrySdk.CaptureException(exception);
                RunOnUiThread(() => Snackbar.Make(SessionOptionsList, "发生未知内部错误。", Snackbar.LengthLong).Show());
            }

            return false;
        }

        private void AddToContacts()
        {
            // The viewer's own display name is read from the cache and falls back to the "me"
            // string when the viewer is not cached.
            string userDisplayName = Main.Client.GetUserInfoFromLocalCache(Main.Client.Uid)?.DisplayName ?? GetString(Resource.String.me);
            string message;
            // The ExtraVoucherType extra picks the wording of the verification message: group
            // chat, market or worksite. A missing extra reads as -1 and any unmatched value uses
            // the plain user template.
            switch (Intent.GetIntExtra(ExtraVoucherType, -1))
            {
                case (int)SessionType.GroupRoom:
                    message = GetString(Resource.String.verification_from_group_chat, userDisplayName);
                    break;
                case (int)SessionType.Market:
                    message = GetString(Resource.String.verification_from_market, userDisplayName);
                    break;
                case (int)SessionType.Worksite:
                    message = GetString(Resource.String.verification_from_worksite, userDisplayName);
                    break;
                default:
                    message = GetString(Resource.String.verification_from_user, userDisplayName);
                    break;
            }

            View root = LayoutInflater.Inflate(Resource.Layout.alert_edit, null);
            AppCompatEditText editor = root.FindViewById<AppCompatEditText>(Resource.Id.Editor);
            editor.Text = message;
            Dialog dg = new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Mipmap.icon_launcher_round)
                .SetTitle(Resource.String.add_friend)
                .SetView(root)
                .SetPositiveButton(Resource.String.yes, delegate
                {
                    // The message is re-read from the editor when OK is pressed, so the user's
                    // edits replace the template.
                    message = editor.Text;
                    Task.Run(() =>
                    {
                        try
                        {
                            // The contact request names the target by user.Name and is sent with
                            // the viewer's own ID and session key. The confirmation Snackbar
                            // appears only when the call returns without throwing.
                            WebApis.RequestAddContact(user.Name, message, Main.Client.Uid, Main.Client.SessionKey);
                            RunOnUiThread(() => Snackbar.Make(SessionOptionsList, Resource.String.verification_information_has_been_sent, Snackbar.LengthShort).Show());
                        }
                        catch (ChatClientException exception)
                        {
                            RunOnUiThread(() =>
                                Snackbar.Make(SessionOptionsList, exception.Message, Snackbar.LengthLong).Show());
                        }
                        catch (Exception exception)
                        {
                            SentrySdk.CaptureException(exception);
                            RunOnUiThread(() =>
                                Snackbar.Make(SessionOptionsList, "发生未知内部错误。", Snackbar.LengthLong).Show());
                        }
                    });
                })
                .SetNegativeButton(Resource.String.no, delegate { })
                .Create();
            dg.Window.SetSoftInputMode(SoftInput.StateVisible);
            dg.Show();
            editor.RequestFocus();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The action-bar Home button acts like the back key and consumes the event; other
            // items go to the base class.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }
    }
}
