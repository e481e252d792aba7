/*
 * Builds the signed-in user's profile screen: a header with avatar, display name and account name,
 * plus a tappable list of options, and a second fragment that shows the app preferences with some
 * entries hidden. The profile fragment fills its header from the client's local user cache each
 * time it resumes, and again whenever the client raises a profile-updated event. Tapping an option
 * either opens another activity or starts a flow: pick and upload a new avatar, rename the
 * account, or log out. Network work runs on Task.Run threads, and every UI change is posted back
 * through Activity.RunOnUiThread.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Notifications;
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using HuaWei.HMS.Agent;
using JPush.Xamarin;
using Java.Lang;
using Sentry;
using XiaoMi.Push.SDK;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using UserInfo = Bellanex.ChatClient.VM.UserInfo;

namespace Bellanex.Client.AndroidClient.Fragments
{
    using Android.Content.PM;
    using Android.Runtime;
    using Android.Webkit;
    using Com.Google.Android.Exoplayer2.UI;
    using FendaVik.FlexibleAdapter.Items;
    using Utilities;
    using Binding;

    /// <summary>
    /// Receives taps from the options list through FlexibleAdapter.IOnItemClickListener and drives
    /// the avatar flow through the permission and activity-result callbacks.
    /// </summary>
    public class DashboardMe : Android.Support.V4.App.Fragment,
        FlexibleAdapter.IOnItemClickListener
    {
        private me R;       // Generated View Binder
        private FlexibleAdapter adapter;
        /// <summary>
        /// Holds the profile that was last loaded, or null when the cache lookup failed; the
        /// nickname and avatar flows read it and also replace it.
        /// </summary>
        private UserInfo self;

        /// <summary>
        /// Request codes for the permission prompt and for the two chained activities; they are
        /// matched only in OnRequestPermissionsResult and OnActivityResult.
        /// </summary>
        private const int PermissionsCallback = 10;
        private const int FilePickerCallback = 11;
        private const int AvatarUploadCallback = 12;

        /// <summary>
        /// Codes carried by each list item and matched in OnItemClick; they are never sent as
        /// request codes, so they do not clash with 10 to 12 above.
        /// </summary>
        private const int EditProfilePictureCallback = 0;
        private const int EditProfileNicknameCallback = 1;
        private const int EditAppSettingsCallback = 2;
        private const int ShowAboutCallback = 3;
        private const int LogoutCallback = 4;

        /// <summary>
        /// Inflates the layout, builds the options list and wires the contact card; profile data is
        /// not loaded here but in OnResume.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.me, container, false);
            R = new me(rootView, null);

            // The order of this list is the on-screen order; the third item carries the literal
            // code 3, which the switch in OnItemClick matches as ShowAboutCallback.
            var adapterData = new System.Collections.Generic.List<IFlexible>
            {
                new ExtraItem(Resource.Drawable.ic_photo, Resource.Color.accentColorPrimary,
                    GetString(Resource.String.me_options_profile_picture), EditProfilePictureCallback),
                new ExtraItem(Resource.Drawable.ic_edit, Resource.Color.accentColorPrimary,
                    GetString(Resource.String.me_options_change_nickname), EditProfileNicknameCallback),
                new ExtraItem(Resource.Drawable.ic_qrcode, Resource.Color.accentColorPrimary,
                    GetString(Resource.String.me_options_connect_pc), 3),
                new ExtraItem(Resource.Drawable.ic_notifications, Resource.Color.accentColorPrimary,
                    GetString(Resource.String.title_settings), EditAppSettingsCallback),
                new ExtraItem(Resource.Drawable.ic_exit, Resource.Color.accentColorPrimary,
                    GetString(Resource.String.me_options_logout), LogoutCallback)
            };

            adapter = new FlexibleAdapter(adapterData, this);

            // Nested scrolling is turned off so the list scrolls together with its parent layout
            // instead of on its own.
            ViewCompat.SetNestedScrollingEnabled(R.OptionsList, false);
            R.OptionsList.SetLayoutManager(new SmoothScrollLinearLayoutManager(Activity));
            R.OptionsList.SetAdapter(adapter);
            R.OptionsList.AddItemDecoration(new FlexibleItemDecoration(Activity)
            .WithDefaultDivider());

            // Tapping the contact card requests a link from the server and opens the Transponder
            // activity with it.
            R.ContactCard.Click += ShowBarcode;

            return rootView;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // From here on, profile changes pushed by the client refresh the header through
            // ClientUpdateEventHandler.
            Main.Client.NewEvent += ClientUpdateEventHandler;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Reloading on every resume picks up changes made while another activity was in front,
            // such as a rename done elsewhere.
            Reload();
        }

        /// <summary>
        /// Shows a blocking spinner, fetches a link off the UI thread, then either opens
        /// Transponder with the link and its expiry time or shows the error in a snackbar; the
        /// spinner is dismissed on each of the three paths.
        /// </summary>
        private void ShowBarcode(object sender, EventArgs e)
        {
            var progress = new ProgressDialog(Activity);
            progress.SetProgressStyle(ProgressDialogStyle.Spinner);
            progress.SetCancelable(false);
            progress.SetCanceledOnTouchOutside(false);
            progress.SetMessage(GetString(Resource.String.notification_general_ongoing));
            progress.Show();

            Task.Run(async () =>
            {
                try
                {
                    var response = await Main.Client.AccessPointClient.User.GetQRCodeLink();
                    // A failed response, or one with no result, is turned into a
                    // ChatClientException so its server message reaches the same snackbar path as
                    // a thrown client error.
                    if (!response.Success || response.Result == null)
                    {
                        throw new ChatClientException(response.Message);
                    }

                    // Activities and dialogs may only be touched on the UI thread, so the result
                    // is posted back there.
                    Activity.RunOnUiThread(() =>
                    {
                        progress.Dismiss();
                        StartActivity(new Intent(Activity, typeof(Transponder))
                            .PutExtra("Link", response.Result.AppLink)
                            .PutExtra("Expiration", response.Result.ExpireTime));
                    });
                }
                catch (ChatClientException exception)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        progress.Dismiss();
                        Snackbar.Make(R.OptionsList, exception.Message, BaseTransientBottomBar.LengthLong).Show();
                    });
                }
                catch
                {
                    Activity.RunOnUiThread(() =>
                    {
                        progress.Dismiss();
                        Snackbar.Make(R.OptionsList, Resource.String.general_unknown_exception, BaseTransientBottomBar.LengthLong).Show();
                    });
                }
            });
        }

        /// <summary>
        /// Reads the current user from the local cache and fills the header. A missing user leaves
        /// the labels on fallback strings and skips the avatar entirely.
        /// </summary>
        private void Reload()
        {
            try
            {
                // Any cache failure is reported to Sentry and treated as no user, so the screen
                // still renders.
                self = Main.Client.GetUserInfoFromLocalCache(Main.Client.Uid);
            }
            catch (System.Exception exception)
            {
                SentrySdk.CaptureException(exception);
                self = null;
            }

            if (self?.AvatarUri != null)
            {
                // The avatar file is cached under the MD5 hash of its URI, so a new avatar URI
                // maps to a new file and never reuses the old image.
                var cachedPath = System.IO.Path.Combine(Context.CacheDir.AbsolutePath, Hasher.GetMD5Hash(self.AvatarUri));
                if (System.IO.File.Exists(cachedPath))
                {
                    R.ProfilePicture.SetImageBitmap(BitmapFactory.DecodeFile(cachedPath));
                }
                else
                {
                    // Until the download finishes, a tinted account icon is shown as a
                    // placeholder.
                    R.ProfilePicture.SetImageDrawable(UIHelpers.TintVectorDrawable(R.ProfilePicture.Context, Resource.Drawable.ic_account, Resource.Color.accentColorPrimaryDark));
                    var webclient = new WebClient();
                    // When the download completes, the image is decoded from the same cache path
                    // it was saved to.
                    webclient.DownloadFileCompleted += (sender, args) =>
                    {
                        R.ProfilePicture.SetImageBitmap(BitmapFactory.DecodeFile(cachedPath));
                    };

                    try
                    {
                        // Errors from building the Uri or starting the download are swallowed,
                        // which leaves the placeholder icon in place.
                        webclient.DownloadFileAsync(new Uri(self.AvatarUri), cachedPath);
                    }
                    catch
                    {
                        // ignore
                    }
                }
            }

            // With no user, the nickname shows the unknown-name string and the account line shows
            // the separator string.
            R.ProfileNickname.Text = self?.DisplayName ?? GetString(Resource.String.general_unknown);
            R.ProfileMobile.Text = self?.Name ?? GetString(Resource.String.general_separator);
        }

        /// <summary>
        /// Dispatches a tapped option by its callback code; items that are not ExtraItem are
        /// ignored, and codes with no case do nothing.
        /// </summary>
        public bool OnItemClick(View view, int position)
        {
            if (!(adapter.GetItem(position) is ExtraItem item))
            {
                return false;
            }

            switch (item.CallbackCode)
            {
                case EditProfilePictureCallback:
                    UploadProfilePicture();
                    break;

                case EditProfileNicknameCallback:
                    ChangeNickname();
                    break;

                case EditAppSettingsCallback:
                    StartActivity(new Intent(Activity, typeof(Settings)));
                    break;

                case ShowAboutCallback:
                    StartActivity(new Intent(Activity, typeof(About)));
                    break;

                case LogoutCallback:
                    // Logout asks for confirmation first; the dialog cannot be dismissed by
                    // tapping outside it, and only the positive button runs LogoutNow.
                    var builder = new AlertDialog.Builder(Activity)
                        .SetCancelable(false)
                        .SetIcon(Resource.Drawable.ic_error)
                        .SetTitle(Resource.String.prompt_logout_title)
                        .SetMessage(Resource.String.prompt_logout)
                        .SetPositiveButton(Resource.String.general_ok, LogoutNow)
                        .SetNegativeButton(Resource.String.general_cancel, (e, i) => { });

                    builder.Show();
                    break;
            }

            return false;
        }

        /// <summary>
        /// Handles only profile-updated events that carry a UserInfo; everything else is ignored.
        /// </summary>
        private void ClientUpdateEventHandler(ViewModelClient client, ViewModelEventType type, object arg)
        {
            if (type != ViewModelEventType.MyProfileUpdated)
            {
                return;
            }

            if (!(arg is UserInfo u))
            {
                return;
            }

            // Reload reads self again from the local cache, so what appears on screen is whatever
            // the cache holds when Reload runs on the UI thread.
            self = u;
            Activity.RunOnUiThread(Reload);
        }

        /// <summary>
        /// Opens an edit dialog prefilled with the current original display name and sends the new
        /// name only when it differs.
        /// </summary>
        private void ChangeNickname()
        {
            var inputView = LayoutInflater.Inflate(Resource.Layout.alert_edit, null);
            var editor = inputView.FindViewById<AppCompatEditText>(Resource.Id.Editor);
            editor.Text = self?.OriginalDisplayName ?? string.Empty;
            // Selecting the whole text lets the user type over the old name at once.
            editor.SetSelection(0, editor.Text.Length);

            var dialog = new AlertDialog.Builder(Activity)
                .SetCancelable(false)
                .SetIcon(Resource.Drawable.ic_error)
                .SetTitle(Resource.String.me_options_change_nickname)
                .SetView(inputView)
                .SetPositiveButton(Resource.String.general_confirm,
                    (e, i) =>
                    {
                        // An unchanged name sends nothing. With no loaded user, the editor starts
                        // empty, and "" does not equal null, so confirming still sends the
                        // request.
                        if (editor.Text == self?.OriginalDisplayName)
                        {
                            return;
                        }

                        // The rename call runs off the UI thread; its returned profile replaces
                        // self before the header is reloaded.
                        Task.Run(() =>
                        {
                            try
                            {
                                self = Main.Client.ChangeAccountNickname(editor.Text);
                                Activity.RunOnUiThread(Reload);
                            }
                            catch (ChatClientException exception)
                            {
                                Activity.RunOnUiThread(() =>
                                {
                                    Snackbar.Make(R.OptionsList, exception.Message, BaseTransientBottomBar.LengthLong).Show();
                                });
                            }
                            catch (System.Exception exception)
                            {
                                SentrySdk.CaptureException(exception);
                                Activity.RunOnUiThread(() =>
                                {
                                    Snackbar.Make(R.OptionsList, Resource.String.general_unknown_exception, BaseTransientBottomBar.LengthLong).Show();
                                });
                            }
                        });
                    })
                .SetNegativeButton(Resource.String.general_cancel, (e, i) => { }).Create();

            // Asks for the soft keyboard to open as soon as the dialog appears, so typing can
            // start at once.
            dialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            dialog.Show();
            editor.RequestFocus();
        }

        /// <summary>
        /// Logs out in four steps on a background thread: stop push on this device, tell the
        /// server, wipe local data, then rebuild the client, and finally send the user to the login
        /// screen.
        /// </summary>
        private void LogoutNow(object o, DialogClickEventArgs args)
        {
            // The stored provider code is read before leaving the UI thread; 0 is used when no
            // provider was saved.
            var providerCode = Main.Settings.GetInt("PushProvider", 0);
            Task.Run(() =>
            {
                // Push is turned off through whichever vendor SDK matches the device's OS skin,
                // with JPush as the fallback for all other devices.
                if (OSHelpers.IsRunningEMUI())
                {
                    HMSAgent.Push.EnableReceiveNotifyMsg(false, null);
                }
                else if (OSHelpers.IsRunningMIUI())
                {
                    MiPushClient.DisablePush(Activity.ApplicationContext);
                }
                else
                {
                    JPushInterface.StopPush(Activity.ApplicationContext);
                }

                try
                {
                    // The server logout names the provider that registered this device; a code
                    // that no case matches sends no logout call. Failures are ignored so the local
                    // cleanup below always runs.
                    switch ((PushProvider)providerCode)
                    {
                        case PushProvider.JiGuang:
                            Main.Client.Logout(Bellanex.Interfaces.Platform.Android, "JPush");
                            break;

                        case PushProvider.HuaWei:
                            Main.Client.Logout(Bellanex.Interfaces.Platform.Android, "HMS");
                            break;

                        case PushProvider.XiaoMi:
                            Main.Client.Logout(Bellanex.Interfaces.Platform.Android, "MI");
                            break;
                    }
                }
                catch
                {
                    // ignore
                }

                try
                {
                    // Local data is reset even if the server logout failed, and before the client
                    // is re-initialised.
                    AppHelpers.ResetAppData();
                }
                catch
                {
                    // ignore
                }

                // The client is re-initialised on this background thread, before the confirmation
                // dialog is shown.
                ConfigHelpers.InitClient(Activity, true);
                Activity.RunOnUiThread(() =>
                {
                    new AlertDialog.Builder(Activity)
                        .SetCancelable(false)
                        .SetIcon(Resource.Drawable.ic_error)
                        .SetTitle(Resource.String.me_options_logout)
                        .SetMessage(Resource.String.prompt_logout_complete)
                        .SetPositiveButton(Resource.String.general_confirm,
                            (e, i) =>
                            {
                                // Confirming opens the login screen and finishes the hosting
                                // activity, so Back cannot return to the signed-out dashboard.
                                StartActivity(new Intent(Activity, typeof(AccountLogin)));
                                Activity.Finish();
                            }).Show();
                });
            });
        }

        /// <summary>
        /// Opens a picker limited to names ending in .jpg or .png. From API 23 on, read-storage
        /// permission is checked first, and when it is missing the picker opens from
        /// OnRequestPermissionsResult instead.
        /// </summary>
        private void UploadProfilePicture()
        {
            if (!OSHelpers.IsSystemVersionAtLeast(23))
            {
                UIHelpers.ShowFilePicker(this, FilePickerCallback, ".*\\.(jpg|png)$");
            }
            else
            {
                // Check for READ_EXTERNAL_STORAGE permission
                if (ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.ReadExternalStorage)
                    != Permission.Granted)
                {
                    RequestPermissions(new[] { Manifest.Permission.ReadExternalStorage },
                        PermissionsCallback);
                }
                else
                {
                    UIHelpers.ShowFilePicker(this, FilePickerCallback, ".*\\.(jpg|png)$");
                }
            }
        }

        /// <summary>
        /// Opens the picker only when every requested permission was granted. An empty result
        /// array, as when the request is interrupted, counts as a denial and shows the storage
        /// warning.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == PermissionsCallback)
            {
                if (grantResults.Length > 0 && System.Linq.Enumerable.All(grantResults, permission => permission == Permission.Granted))
                {
                    // All permissions granted, show the file picker
                    UIHelpers.ShowFilePicker(this, FilePickerCallback, ".*\\.(jpg|png)$");
                }
                else
                {
                    // User didn't grant the permission, show the permission info
                    UIHelpers.ShowStorageAccessWarning(Activity);
                }
            }
        }

        /// <summary>
        /// Chains the avatar flow: the picker result opens PreviewPhoto, and PreviewPhoto's result
        /// starts the upload. Handled paths return early; anything else falls through to the base
        /// handler.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            switch (requestCode)
            {
                case FilePickerCallback:
                    if (resultCode == (int)Result.Ok)
                    {
                        // Get the file path
                        Context context = Context;
                        // The picker puts the chosen path in the "result_file_path" extra; a null
                        // intent or an empty path ends the flow.
                        string path = data?.GetStringExtra("result_file_path");
                        if (!string.IsNullOrEmpty(path))
                        {
                            // PreviewPhoto receives the path and the AsAvatar flag, and it must
                            // return the final path in its "FilePath" extra.
                            StartActivityForResult(new Intent(context, typeof(PreviewPhoto))
                                .PutExtra("FilePath", path)
                                .PutExtra("AsAvatar", true), AvatarUploadCallback);
                            return;
                        }
                    }

                    break;

                case AvatarUploadCallback:
                    if (resultCode == (int)Result.Ok)
                    {
                        var path = data?.GetStringExtra("FilePath");
                        if (path != null)
                        {
                            Activity.RunOnUiThread(() =>
                            {
                                Snackbar.Make(R.OptionsList, Resource.String.message_uploading, BaseTransientBottomBar.LengthLong).Show();
                            });

                            Task.Run(() =>
                            {
                                try
                                {
                                    // The using declaration keeps the file open for the upload and
                                    // closes it when the try block ends.
                                    using var stream = File.OpenRead(path);
                                    var result = ChatClient.WebApis.UploadUserAvatarImage(
                                        stream, System.IO.Path.GetFileName(path),  Main.Client.Uid, Main.Client.SessionKey);

                                    // Without a loaded profile the upload still happens, but the
                                    // new URI is neither stored nor shown.
                                    if (self != null)
                                    {
                                        // Saving the new URI to the local cache lets Reload find
                                        // it, and because the URI changes, its hash names a new
                                        // cache file, which triggers a fresh download.
                                        self.AvatarUri = result.AvatarUri;
                                        Main.Client.SaveUserInfo(self);
                                        Activity.RunOnUiThread(Reload);
                                    }
                                }
                                catch (ChatClientException exception)
                                {
                                    Activity.RunOnUiThread(() =>
                                    {
                                        Snackbar.Make(R.OptionsList, exception.Message, BaseTransientBottomBar.LengthLong).Show();
                                    });
                                }
                                catch (System.Exception exception)
                                {
                                    SentrySdk.CaptureException(exception);
                                    Activity.RunOnUiThread(() =>
                                    {
                                        Snackbar.Make(R.OptionsList, Resource.String.general_unknown_exception, BaseTransientBottomBar.LengthLong).Show();
                                    });
                                }
                            });
                            return;
                        }
                    }

                    break;
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }
    }

    /// <summary>
    /// Shows the app settings from the preferences XML, minus three chat-related entries.
    /// </summary>
    public class PreferencesFragment : Android.Support.V7.Preferences.PreferenceFragmentCompat
    {

        /// <summary>
        /// Returns this fragment itself as the callback fragment.
        /// </summary>
        public override Android.Support.V4.App.Fragment CallbackFragment => this;

        public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
        {
            SetPreferencesFromResource(Resource.Xml.preferences, rootKey);
            // These entries are hidden instead of removed, so they stay in the preference tree but
            // are not shown.
            FindPreference("ChatPreferences").Visible = false;
            FindPreference("AutoLoadImages").Visible = false;
            FindPreference("EnableMarkdown").Visible = false;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Paints the list background with the gray card colour from the app resources.
            view.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.cardBackgroundGray)));
        }
    }
}
