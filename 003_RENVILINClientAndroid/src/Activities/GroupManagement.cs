/*
 * Shows and edits the settings of one chat group that the launching intent picks by id from the
 * local cache: its name, its icon, its notification quiet hours, whether members may post, and
 * whether joining needs approval. OnCreate fills the views from the cached group and enables
 * editing only when the current user is an admin of it. Each change disables its control, calls
 * the web API on a background task, and then posts the result back to the UI thread. On failure a
 * snackbar appears and any switch is flipped back. Changing the icon chains three steps: a
 * permission request, a file picker, and a photo preview, before the upload. Quiet hours take two
 * passes through the same time-picker callback, first for the start and then for the end.
 */
namespace Bellanex.Client.AndroidClient.Activities
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Sentry;
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.V7.App;
    using Android.Views;
    using Android.Widget;

    using BumpTech.GlideLib;
    using BumpTech.GlideLib.Load;
    using BumpTech.GlideLib.Load.Resources.Bitmap;
    using BumpTech.GlideLib.Requests;

    using ChatClient;
    using ChatClient.VM;

    using Android.Support.Design.Button;
    using Android.Support.Design.Widget;
    using Android.Support.V4.App;
    using Android.Support.V4.Content;
    using Android.Support.V7.Widget;

    using Client.AndroidClient.Utilities;

    using global::AccessPoint.API.Models;

    using Java.Lang;

    using Xamarin.Android.Design;
    using BottomSheetPickers.Xamarin.Time;
    using BottomSheetPickers.Xamarin.Time.Grids;
    using System.Collections.Generic;
    using static ChatClient.Helpers;
    using Binding;

    [Activity(Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Name = "com.bellanex.android.GroupManagementActivity")]
    public class GroupManagement : AppCompatActivity, BottomSheetTimePickerDialog.IOnTimeSetListener
    {
        /// <summary>
        /// Intent extra key whose long value is the group id; OnCreate reads it with -1 as the
        /// default when absent.
        /// </summary>
        public const string ExtraGroupId = "ID";

        /// <summary>
        /// Request codes that tell the permission result and the two activity results apart in the
        /// callbacks below; they must stay distinct.
        /// </summary>
        private const int PermissionsCallback = 0;
        private const int FilePickerCallback = 1;
        private const int UploadAvatarCallback = 2;

        /// <summary>
        /// View binding for the group_management layout; every SetContentView overload below
        /// replaces it, and the view properties return null until one of them has run.
        /// </summary>
        private group_management __layout_binding;

        /// <summary>
        /// Wrappers around the three preference rows (quiet hours, posting restriction, join
        /// policy), built in OnCreate from their container layouts.
        /// </summary>
        private item_preference prefNotification;
        private item_preference prefMute;
        private item_preference prefInviteOnly;

        /// <summary>
        /// Group being edited, loaded once in OnCreate; the edit handlers update it and write it
        /// back to the local cache after a successful server call.
        /// </summary>
        private ChatGroupInfo group;

        /// <summary>
        /// Time-picker dialog shared by both steps of the quiet-hours flow; OnTimeSet swaps in a
        /// fresh instance to ask for the end time.
        /// </summary>
        private GridTimePickerDialog picker;
        /// <summary>
        /// Start time chosen in the first picker pass; null means the next OnTimeSet call is a
        /// start time, and a value means it is an end time.
        /// </summary>
        private TimeSpan? pendingTime;

        /// <summary>
        /// True when the cached member record for the current user in this group is marked admin; a
        /// missing record counts as not admin.
        /// </summary>
        private bool isAdmin;

        public CardView GroupIconCard => this.__layout_binding?.GroupIconCard;

        public AppCompatImageView GroupIconImage => this.__layout_binding?.GroupIconImage;

        public AppCompatTextView GroupName => this.__layout_binding?.GroupName;

        public MaterialButton ChangeGroupIconButton => this.__layout_binding?.ChangeGroupIconButton;

        public MaterialButton ChangeGroupNameButton => this.__layout_binding?.ChangeGroupNameButton;

        public AppCompatTextView GroupAdminNote => this.__layout_binding?.GroupAdminNote;

        public MaterialButton GroupDNDSetTime => this.__layout_binding?.GroupDNDSetTime;

        public Android.Support.Constraints.ConstraintLayout GroupDNDOption => this.__layout_binding?.GroupDNDOption;

        public Android.Support.Constraints.ConstraintLayout GroupMuteOption => this.__layout_binding?.GroupMuteOption;

        public Android.Support.Constraints.ConstraintLayout GroupPolicyOption => this.__layout_binding?.GroupPolicyOption;

        /// <summary>
        /// Each SetContentView overload builds the binding before handing the view to the base
        /// class. View-based overloads bind the given view, and resource-id overloads bind against
        /// the activity itself. The private overloads only add a handler for layout items the
        /// binding cannot find.
        /// </summary>
        public override void SetContentView(View view)
        {
            this.__layout_binding = new group_management(view, null);
            base.SetContentView(view);
        }

        private void SetContentView(View view, OnLayoutItemNotFoundHandler onLayoutItemNotFound)
        {
            this.__layout_binding = new group_management(view, onLayoutItemNotFound);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            this.__layout_binding = new group_management(view, null);
            base.SetContentView(view, @params);
        }

        private void SetContentView(View view, ViewGroup.LayoutParams @params, OnLayoutItemNotFoundHandler onLayoutItemNotFound)
        {
            this.__layout_binding = new group_management(view, onLayoutItemNotFound);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            this.__layout_binding = new group_management(this, null);
            base.SetContentView(layoutResID);
        }

        private void SetContentView(int layoutResID, OnLayoutItemNotFoundHandler onLayoutItemNotFound)
        {
            this.__layout_binding = new group_management(this, onLayoutItemNotFound);
            base.SetContentView(layoutResID);
        }

        /// <summary>
        /// The order matters here: the layout must be set before any binding property is read, and
        /// the group must be loaded before the preference rows are filled and the handlers are
        /// attached.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.group_management);
            UIHelpers.EnableNavigableActionBar(this.SupportActionBar, Resource.String.action_return_to_previous_activity);

            SentrySdk.AddBreadcrumb("Group Management activity created.");
            // A missing extra yields id -1, which is expected to find no cached group and so lead
            // to the error branch below.
            this.group = Main.Client.GetChatGroupInfoFromLocalCache(this.Intent.GetLongExtra(ExtraGroupId, -1));

            if (this.group == null)
            {
                // Reports the error and returns before any view is wired, so none of the handlers
                // below can run without a group.
                UIHelpers.ReportUnrecoverableError(this, "Group Management: Group ID is null.");
                return;
            }

            this.isAdmin = Main.Client.GetGroupMemberInfo(this.group.GID, Main.Client.Uid)?.IsAdmin ?? false;

            this.prefNotification = new item_preference(this.GroupDNDOption);
            this.prefMute = new item_preference(this.GroupMuteOption);
            this.prefInviteOnly = new item_preference(this.GroupPolicyOption);

            this.GroupName.Text = this.group.Name;

            // The title resource takes one format argument: empty here, and later a subtitle
            // describing the quiet-hours mode.
            this.prefNotification.SwitchTitle.Text = this.GetString(Resource.String.chat_group_push_setting_title, string.Empty);
            this.prefNotification.SwitchDescription.SetText(Resource.String.chat_group_push_setting_description);
            this.prefNotification.SwitchIcon.Visibility = ViewStates.Gone;

            // Converts the stored UTC quiet-hours bounds into local begin and end times of day;
            // the third output is not needed here.
            TimesOfDayFromUtc(
                this.group.GroupPushDisabledStartAt,
                this.group.GroupPushDisabledEndAt,
                out var begin,
                out var end,
                out _);

            if (this.group.IsGroupPushDisabled)
            {
                this.prefNotification.SwitchWidget.Checked = true;
                // Equal begin and end are taken to mean quiet for the whole day, so the "forever"
                // subtitle is shown instead of a time range.
                if (begin == end)
                {
                    this.prefNotification.SwitchTitle.Text = this.GetString(
                        Resource.String.chat_group_push_setting_title, 
                        this.GetString(Resource.String.chat_group_push_disabled_forever_setting_subtitle));
                }
                else
                {
                    // Formats the range from hours and minutes, for example a begin of 22:30 and
                    // an end of 07:00 pass 22, 30, 7, 0.
                    this.prefNotification.SwitchTitle.Text = this.GetString(
                        Resource.String.chat_group_push_setting_title,
                        this.GetString(Resource.String.chat_group_push_disabled_time_setting_subtitle,
                            begin.Hours,
                            begin.Minutes,
                            end.Hours,
                            end.Minutes));
                }
            }

            this.prefMute.SwitchTitle.SetText(Resource.String.chat_group_mute_setting_title);
            this.prefMute.SwitchDescription.SetText(Resource.String.chat_group_mute_setting_description);
            this.prefMute.SwitchIcon.Visibility = ViewStates.Gone;

            if (this.group.IsMessagingRestricted)
            {
                this.prefMute.SwitchWidget.Checked = true;
            }

            this.prefInviteOnly.SwitchTitle.SetText(Resource.String.chat_group_invite_only_setting_title);
            this.prefInviteOnly.SwitchDescription.SetText(Resource.String.chat_group_invite_only_setting_description);
            this.prefInviteOnly.SwitchIcon.Visibility = ViewStates.Gone;

            // The switch is on only for the RequireVerifyJoin policy; any other stored policy
            // value leaves it off.
            if (this.group.AddUserPolicy == (long)AddUserPolicy.RequireVerifyJoin)
            {
                this.prefInviteOnly.SwitchWidget.Checked = true;
            }

            // Runs after the switches get their checked state, because the quiet-hours time button
            // depends on the notification switch being checked.
            this.ToggleControls(this.isAdmin);

            this.ChangeGroupIconButton.Click += this.OnChangeGroupPicture;
            this.ChangeGroupNameButton.Click += this.OnChangeGroupName;
            this.prefNotification.SwitchWidget.Click += this.OnManageGroupNotifications;
            this.GroupDNDSetTime.Click += this.OnChangeGroupNotificationTime;
            this.prefMute.SwitchWidget.Click += this.OnToggleGroupMute;
            this.prefInviteOnly.SwitchWidget.Click += this.OnToggleGroupPolicy;

            // Starts at 00:00 in 24-hour mode. Cancelable is false so the two-step start/end flow
            // cannot be dismissed halfway through.
            this.picker = GridTimePickerDialog.NewInstance(this, 0, 0, true);
            this.picker.Cancelable = false;
            this.LoadGroupIcon();
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb("Group Management activity destroyed.");
            base.OnDestroy();
        }

        /// <summary>
        /// By the time Click fires the switch has already changed, so Checked is the requested new
        /// policy. The row stays disabled until the background call ends, which blocks overlapping
        /// requests.
        /// </summary>
        private void OnToggleGroupPolicy(object sender, EventArgs e)
        {
            this.prefInviteOnly.SwitchTitle.Enabled = false;
            this.prefInviteOnly.SwitchDescription.Enabled = false;
            this.prefInviteOnly.SwitchWidget.Enabled = false;
            Task.Run(() =>
            {
                try
                {
                    WebApis.ChatGroupSetAddUserPolicy(
                        this.group.GID,
                        this.prefInviteOnly.SwitchWidget.Checked,
                        Main.Client.Uid,
                        Main.Client.SessionKey);
                }
                catch (ChatClientException ex)
                {
                    this.RunOnUiThread(() =>
                    {
                        Snackbar.Make(this.prefInviteOnly.SwitchWidget, ex.Message, Snackbar.LengthLong).Show();
                        this.prefInviteOnly.SwitchWidget.Checked = !this.prefInviteOnly.SwitchWidget.Checked;
                    });
                }
                catch (System.Exception ex)
                {
                    SentrySdk.CaptureException(ex);
                    this.RunOnUiThread(() =>
                    {
                        Snackbar.Make(this.prefInviteOnly.SwitchWidget, Resource.String.communication_error, Snackbar.LengthLong).Show();
                        this.prefInviteOnly.SwitchWidget.Checked = !this.prefInviteOnly.SwitchWidget.Checked;
                    });
                }

                // Posted after any error callback from the same task, so the revert runs first and
                // only then is the row re-enabled.
                this.RunOnUiThread(() =>
                {
                    this.prefInviteOnly.SwitchTitle.Enabled = true;
                    this.prefInviteOnly.SwitchDescription.Enabled = true;
                    this.prefInviteOnly.SwitchWidget.Enabled = true;
                });
            });
        }

        /// <summary>
        /// The button stays disabled from the moment the dialog opens until the dialog closes or
        /// the rename call finishes, so only one rename runs at a time.
        /// </summary>
        private void OnChangeGroupName(object sender, EventArgs e)
        {
            this.ChangeGroupNameButton.Enabled = false;
            var v = this.LayoutInflater.Inflate(Resource.Layout.alert_edit, null);
            var editor = v.FindViewById<AppCompatEditText>(Resource.Id.Editor);

            // Edits OriginalName rather than the displayed Name, and selects all of it so typing
            // replaces it.
            editor.Text = this.group?.OriginalName ?? string.Empty;
            editor.SetSelection(0, editor.Text.Length);

            var d = new Android.Support.V7.App.AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Mipmap.icon_launcher)
                .SetTitle(Resource.String.change_group_name)
                .SetView(v)
                .SetPositiveButton(Resource.String.OK, (s, i) =>
                {
                    var name = editor.Text;
                    // An unchanged name skips the server call entirely and just re-enables the
                    // button.
                    if (name == this.group.OriginalName)
                    {
                        this.ChangeGroupNameButton.Enabled = true;
                        return;
                    }

                    Task.Run(() =>
                    {
                        try
                        {
                            WebApis.SetChatGroupDisplayName(this.group.GID, name, Main.Client.Uid, Main.Client.SessionKey);
                            // The cached copy and the label change only after the server accepts
                            // the name; on error both keep the old value.
                            this.group.OriginalName = name;
                            Main.Client.SaveChatGroupInfoToLocalCache(this.group);
                            this.RunOnUiThread(() =>
                            {
                                this.GroupName.Text = name;
                            });
                        }
                        catch (ChatClientException ex)
                        {
                            this.RunOnUiThread(() =>
                            {
                                Snackbar.Make(this.ChangeGroupNameButton, ex.Message, Snackbar.LengthLong).Show();
                            });
                        }
                        catch (System.Exception ex)
                        {
                            SentrySdk.CaptureException(ex);
                            this.RunOnUiThread(() =>
                            {
                                Snackbar.Make(this.ChangeGroupNameButton, Resource.String.communication_error, Snackbar.LengthLong).Show();
                            });
                        }

                        this.RunOnUiThread(() =>
                        {
                            this.ChangeGroupNameButton.Enabled = true;
                        });
                    });
                })
                .SetNegativeButton(Resource.String.Cancel, (x, i) =>
                {
                    this.ChangeGroupNameButton.Enabled = true;
                })
                .Create();

            // Asks for the soft keyboard as soon as the dialog window appears, and the focus
            // request after Show puts the cursor in the editor.
            d.Window.SetSoftInputMode(SoftInput.StateVisible);

            d.Show();
            editor.RequestFocus();
        }

        /// <summary>
        /// On API level 23 and above, reading storage needs a runtime grant. Without it the code
        /// requests the permission and returns, leaving the button disabled until
        /// OnRequestPermissionsResult decides the next step.
        /// </summary>
        private void OnChangeGroupPicture(object sender, EventArgs e)
        {
            this.ChangeGroupIconButton.Enabled = false;
            if (OSHelpers.IsSystemVersionAtLeast(23) && 
                ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(this, new[] { Android.Manifest.Permission.ReadExternalStorage }, PermissionsCallback);
                return;
            }

            // The pattern accepts only paths ending in lowercase .jpg or .png.
            UIHelpers.ShowFilePicker(this, FilePickerCallback, @".*\.(jpg|png)$");
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == PermissionsCallback)
            {
                // An empty result array, which happens when the request is interrupted, counts as
                // a denial just like an explicit refusal.
                if (grantResults.Length > 0 && grantResults.All(x => x == Permission.Granted))
                {
                    UIHelpers.ShowFilePicker(this, FilePickerCallback, @".*\.(jpg|png)$");
                    return;
                }

                this.ChangeGroupIconButton.Enabled = true;
                UIHelpers.ShowStorageAccessWarning(this);
            }
        }

        /// <summary>
        /// The picker result leads on to the photo preview. The preview result carries the path
        /// that is finally uploaded.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                case FilePickerCallback:
                    if (resultCode == Result.Ok)
                    {
                        // Both null and empty paths are ignored; in that case the picker step ends
                        // without opening the preview.
                        var path = data?.GetStringExtra("result_file_path");
                        if (path != null && !string.IsNullOrEmpty(path))
                        {
                            this.StartActivityForResult(
                                new Intent(this, typeof(PreviewPhoto))
                                    .PutExtra(PreviewPhoto.ExtraFilePath, path),
                                UploadAvatarCallback);
                        }
                    }

                    // Re-enabled whatever the picker returned, even while the preview and upload
                    // that follow are still pending.
                    this.ChangeGroupIconButton.Enabled = true;
                    break;

                case UploadAvatarCallback:
                    if (resultCode == Result.Ok)
                    {
                        var path = data?.GetStringExtra(PreviewPhoto.ExtraFilePath);
                        if (path != null)
                        {
                            // Reads and uploads on a background task. The server returns the new
                            // avatar URI, which is stored on the group, cached, and loaded into
                            // the image on the UI thread.
                            Task.Run(() =>
                            {
                                try
                                {
                                    var name = Path.GetFileName(path);
                                    using (var stream = File.OpenRead(path))
                                    {
                                        var url = WebApis.UploadChatGroupAvatarImage(
                                            stream,
                                            name,
                                            this.group.GID,
                                            Main.Client.Uid,
                                            Main.Client.SessionKey);

                                        this.RunOnUiThread(() =>
                                        {
                                            Snackbar.Make(this.ChangeGroupIconButton, Resource.String.upload_file_completed, Snackbar.LengthShort).Show();
                                            this.group.Avatar = url.AvatarUri;
                                            Main.Client.SaveChatGroupInfoToLocalCache(this.group);
                                            this.LoadGroupIcon();
                                        });
                                    }
                                }
                                catch (ChatClientException ex)
                                {
                                    this.RunOnUiThread(() =>
                                    {
                                        Snackbar.Make(this.ChangeGroupIconButton, ex.Message, Snackbar.LengthLong).Show();
                                    });
                                }
                                catch (System.Exception ex)
                                {
                                    SentrySdk.CaptureException(ex);
                                    this.RunOnUiThread(() =>
                                    {
                                        Snackbar.Make(this.ChangeGroupIconButton, Resource.String.communication_error, Snackbar.LengthLong).Show();
                                    });
                                }
                            });
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Loads the group's avatar into the icon view, cropping it to fill the view and then
        /// rounding its corners by 10. The tinted group drawable shows while loading.
        /// </summary>
        private void LoadGroupIcon()
        {
            var placeholder = UIHelpers.TintVectorDrawable(this, Resource.Drawable.group_48dp, Resource.Color.cardview_mediumGray);

            // Uses the image view's own context rather than the activity for the request.
            Glide.With(this.GroupIconImage.Context)         // https://github.com/bumptech/glide/issues/2394
                .Load(this.group.Avatar)
                .Apply(new RequestOptions()
                    .Transform(
                        new MultiTransformation(new CenterCrop(), new RoundedCorners(10)))
                    .Placeholder(placeholder))
                .Into(this.GroupIconImage);
        }

        /// <summary>
        /// Same flow as the join-policy switch: disable the row, send the switch's new state, flip
        /// it back on error, then re-enable the row.
        /// </summary>
        private void OnToggleGroupMute(object sender, EventArgs e)
        {
            this.prefMute.SwitchTitle.Enabled = false;
            this.prefMute.SwitchDescription.Enabled = false;
            this.prefMute.SwitchWidget.Enabled = false;
            Task.Run(() =>
            {
                try
                {
                    WebApis.ChatGroupSetReject(
                        this.group.GID, 
                        this.prefMute.SwitchWidget.Checked, 
                        Main.Client.Uid,
                        Main.Client.SessionKey);
                }
                catch (ChatClientException ex)
                {
                    this.RunOnUiThread(() =>
                    {
                        Snackbar.Make(this.prefMute.SwitchWidget, ex.Message, Snackbar.LengthLong).Show();
                        this.prefMute.SwitchWidget.Checked = !this.prefMute.SwitchWidget.Checked;
                    });
                }
                catch (System.Exception ex)
                {
                    SentrySdk.CaptureException(ex);
                    this.RunOnUiThread(() =>
                    {
                        Snackbar.Make(this.prefMute.SwitchWidget, Resource.String.communication_error, Snackbar.LengthLong).Show();
                        this.prefMute.SwitchWidget.Checked = !this.prefMute.SwitchWidget.Checked;
                    });
                }

                this.RunOnUiThread(() =>
                {
                    this.prefMute.SwitchTitle.Enabled = true;
                    this.prefMute.SwitchDescription.Enabled = true;
                    this.prefMute.SwitchWidget.Enabled = true;
                });
            });
        }

        /// <summary>
        /// Starts the quiet-hours flow; OnTimeSet receives the start time first and opens the
        /// end-time picker itself.
        /// </summary>
        private void OnChangeGroupNotificationTime(object sender, EventArgs e)
        {
            this.picker.Show(this.SupportFragmentManager, "StartTimePicker");
        }

        /// <summary>
        /// Sends the on/off state with one range from 0 to 86,400,000 (1000*60*60*24), one day
        /// counted in milliseconds, which the title then reports as the "forever" mode.
        /// </summary>
        private void OnManageGroupNotifications(object sender, EventArgs e)
        {
            this.prefNotification.SwitchTitle.Enabled = false;
            this.prefNotification.SwitchDescription.Enabled = false;
            this.prefNotification.SwitchWidget.Enabled = false;
            Task.Run(() =>
            {
                try
                {
                    WebApis.ChatGroupSetMuted(
                        this.group.GID,
                        this.prefNotification.SwitchWidget.Checked,
                        new List<Tuple<int, int>> { Tuple.Create(0, 1000 * 60 * 60 * 24) },
                        Main.Client.Uid,
                        Main.Client.SessionKey);

                    this.RunOnUiThread(() =>
                    {
                        // The time button is usable only while quiet hours are on, and it is
                        // updated only after the server accepts the change.
                        this.GroupDNDSetTime.Enabled = this.prefNotification.SwitchWidget.Checked;
                    });
                }
                catch (ChatClientException ex)
                {
                    this.RunOnUiThread(() =>
                    {
                        Snackbar.Make(this.prefNotification.SwitchWidget, ex.Message, Snackbar.LengthLong).Show();
                        this.prefNotification.SwitchWidget.Checked = !this.prefNotification.SwitchWidget.Checked;
                    });
                }
                catch (System.Exception ex)
                {
                    SentrySdk.CaptureException(ex);
                    this.RunOnUiThread(() =>
                    {
                        Snackbar.Make(this.prefNotification.SwitchWidget, Resource.String.communication_error, Snackbar.LengthLong).Show();
                        this.prefNotification.SwitchWidget.Checked = !this.prefNotification.SwitchWidget.Checked;
                    });
                }

                // The title is rebuilt from the final switch state, after any revert above, so it
                // shows the "forever" subtitle only if the switch ended up on.
                this.RunOnUiThread(() =>
                {
                    this.prefNotification.SwitchTitle.Enabled = true;
                    this.prefNotification.SwitchTitle.Text = this.GetString(
                        Resource.String.chat_group_push_setting_title, 
                        this.prefNotification.SwitchWidget.Checked ? this.GetString(Resource.String.chat_group_push_disabled_forever_setting_subtitle) : string.Empty);
                    this.prefNotification.SwitchDescription.Enabled = true;
                    this.prefNotification.SwitchWidget.Enabled = true;
                });
            });

        }

        /// <summary>
        /// Enables or disables every edit control at once and shows the admin note only when
        /// editing is off; OnCreate calls it with the admin flag.
        /// </summary>
        private void ToggleControls(bool isEnabled)
        {
            this.ChangeGroupNameButton.Enabled = isEnabled;
            this.ChangeGroupIconButton.Enabled = isEnabled;

            this.prefNotification.SwitchTitle.Enabled = isEnabled;
            this.prefNotification.SwitchDescription.Enabled = isEnabled;
            this.prefNotification.SwitchWidget.Enabled = isEnabled;
            // The time button also needs the notification switch checked, so turning on editing
            // for an admin does not enable it while quiet hours are off.
            this.GroupDNDSetTime.Enabled = isEnabled && this.prefNotification.SwitchWidget.Checked;

            this.prefMute.SwitchTitle.Enabled = isEnabled;
            this.prefMute.SwitchDescription.Enabled = isEnabled;
            this.prefMute.SwitchWidget.Enabled = isEnabled;

            this.prefInviteOnly.SwitchTitle.Enabled = isEnabled;
            this.prefInviteOnly.SwitchDescription.Enabled = isEnabled;
            this.prefInviteOnly.SwitchWidget.Enabled = isEnabled;

            this.GroupAdminNote.Visibility = isEnabled ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// The action-bar up arrow acts like the back button; other items go to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                this.OnBackPressed();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Called twice per quiet-hours edit. The first call only stores the start time and shows a
        /// new picker for the end time; the second call does the work.
        /// </summary>
        public void OnTimeSet(ViewGroup dialog, int hourOfDay, int minute)
        {
            if (!this.pendingTime.HasValue)
            {
                this.pendingTime = new TimeSpan(hourOfDay, minute, 0);
                this.picker = GridTimePickerDialog.NewInstance(this, 0, 0, true);
                this.picker.Show(this.SupportFragmentManager, "EndTimePicker");
                return;
            }

            this.GroupDNDSetTime.Enabled = false;
            Task.Run(() =>
            {
                try
                {
                    var startTime = this.pendingTime.Value;
                    var endTime = new TimeSpan(hourOfDay, minute, 0);
                    // An end of 00:00 becomes 24:00, so a range of 22:00 to 00:00 runs to the end
                    // of that day instead of being empty.
                    if (endTime.Hours == 0 && endTime.Minutes == 0)
                    {
                        endTime = new TimeSpan(24, 0, 0);
                    }

                    // Converts the local start and end into the UTC range format that the mute API
                    // takes.
                    var utcRange = TimeSpanToUtc(startTime, endTime);
                    // Cleared before the server call, so the next picker session starts again from
                    // the start time even if the call fails.
                    this.pendingTime = null;
                    WebApis.ChatGroupSetMuted(
                        this.group.GID,
                        this.prefNotification.SwitchWidget.Checked,
                        utcRange,
                        Main.Client.Uid,
                        Main.Client.SessionKey);

                    this.RunOnUiThread(() =>
                    {
                        // The title shows the local times the user picked, for example 22, 0, 24,
                        // 0 for the range above.
                        this.prefNotification.SwitchTitle.Text = this.GetString(
                            Resource.String.chat_group_push_setting_title,
                            this.GetString(Resource.String.chat_group_push_disabled_time_setting_subtitle,
                                startTime.Hours,
                                startTime.Minutes,
                                endTime.Hours,
                                endTime.Minutes));
                    });
                }
                catch (ChatClientException ex)
                {
                    this.RunOnUiThread(() =>
                    {
                        Snackbar.Make(this.GroupDNDSetTime, ex.Message, Snackbar.LengthLong).Show();
                    });
                }
                catch (System.Exception ex)
                {
                    SentrySdk.CaptureException(ex);
                    this.RunOnUiThread(() =>
                    {
                        Snackbar.Make(this.GroupDNDSetTime, Resource.String.communication_error, Snackbar.LengthLong).Show();
                    });
                }

                this.RunOnUiThread(() =>
                {
                    // Re-enabled only if quiet hours are still switched on, which matches the rule
                    // used in ToggleControls.
                    this.GroupDNDSetTime.Enabled = this.prefNotification.SwitchWidget.Checked;
                });
            });
        }
    }

}
