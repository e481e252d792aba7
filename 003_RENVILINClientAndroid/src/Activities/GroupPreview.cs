/*
 * Previews a group reached through a group link and lets the user join it. OnCreate reads the link
 * ID, group ID, name and avatar from intent extras, along with an optional school, and stops with
 * an error if the link ID or group ID is missing. The school section is hidden when no school ID
 * is given. OnJoinGroup calls Main.Client.JoinGroupByBarcode on a background task. On success it
 * opens Chat for the returned group and closes this screen; on failure it enables the button again
 * and shows a message.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Interfaces;
using System;
using System.Threading.Tasks;

namespace Bellanex.Client.AndroidClient.Activities
{
    /// <summary>
    /// Shows the group (and its school) of a group link, and joins it.
    /// </summary>
    [Activity(Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Name = "com.bellanex.android.GroupPreviewActivity")]
    public class GroupPreview : AppCompatActivity
    {
        /// <summary>
        /// Intent extra keys. The group and school IDs are read as longs, with -1 meaning the extra
        /// is absent.
        /// </summary>
        public const string ExtraLinkID = "LinkID";
        public const string ExtraGroupID = "GroupID";
        public const string ExtraGroupName = "GroupName";
        public const string ExtraGroupAvatar = "GroupAvatar";
        public const string ExtraSchoolID = "SchoolID";
        public const string ExtraSchoolName = "SchoolName";

        private string linkId;
        private long groupId;
        private Binding.group_class_preview layoutBinding;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.group_class_preview);
            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.join_group_note);

            linkId = Intent.GetStringExtra(ExtraLinkID);
            groupId = Intent.GetLongExtra(ExtraGroupID, -1);
            // The join call needs both values, so without them the error is reported and the join
            // button is never wired.
            if (linkId == null || groupId == -1)
            {
                UIHelpers.ReportUnrecoverableError(this, "Group preview without a group link.");
                return;
            }

            GroupName.Text = Intent.GetStringExtra(ExtraGroupName);
            UIHelpers.SetProfileInfo(UidType.ChatGroup, Intent.GetStringExtra(ExtraGroupAvatar), GroupIcon);
            // The school ID is only checked for presence; its value is not used further.
            if (Intent.GetLongExtra(ExtraSchoolID, -1) == -1)
            {
                SchoolSectionHeader.Visibility = ViewStates.Gone;
                SchoolIcon.Visibility = ViewStates.Gone;
                SchoolName.Visibility = ViewStates.Gone;
            }
            else
            {
                SchoolName.Text = Intent.GetStringExtra(ExtraSchoolName);
                // There is no avatar extra for the school, so null is passed.
                UIHelpers.SetProfileInfo(UidType.School, null, SchoolIcon);
            }

            JoinGroup.Click += OnJoinGroup;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        private void OnJoinGroup(object sender, EventArgs e)
        {
            // The button stays disabled until a failure re-enables it, so taps during the request
            // cannot start a second join. On success the activity finishes instead.
            JoinGroup.Enabled = false;
            // Task.Run keeps the network call off the UI thread. Because of ConfigureAwait(false)
            // the code after it may run on a pool thread, so all view work goes through
            // RunOnUiThread.
            Task.Run(async () =>
            {
                try
                {
                    var group = await Main.Client.JoinGroupByBarcode(groupId, linkId).ConfigureAwait(false);
                    RunOnUiThread(() =>
                    {
                        // Chat is opened for the group ID returned by the join, with the session
                        // type passed as an int.
                        StartActivity(new Intent(this, typeof(Chat))
                            .PutExtra(Chat.ExtraSessionId, group.GID)
                            .PutExtra(Chat.ExtraSessionType, (int)UidType.ChatGroup));
                        Finish();
                    });
                }
                catch (ChatClientException exception)
                {
                    RunOnUiThread(() =>
                    {
                        JoinGroup.Enabled = true;
                        Snackbar.Make(JoinGroup, exception.Message, Snackbar.LengthLong).Show();
                    });
                }
                catch (Exception exception)
                {
                    Sentry.SentrySdk.CaptureException(exception);
                    RunOnUiThread(() =>
                    {
                        JoinGroup.Enabled = true;
                        Snackbar.Make(JoinGroup, Resource.String.lbl_unknown_error, Snackbar.LengthLong).Show();
                    });
                }
            });
        }

        #region Layout

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.group_class_preview(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.group_class_preview(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            // No view exists yet when only a resource ID is given, so the binding is built on the
            // activity itself.
            layoutBinding = new Binding.group_class_preview(this, null);
            base.SetContentView(layoutResID);
        }

        /// <summary>
        /// These properties return null until a SetContentView overload has set layoutBinding.
        /// </summary>
        public AppCompatImageView GroupIcon => layoutBinding?.GroupIcon;

        public AppCompatTextView GroupName => layoutBinding?.GroupName;

        public AppCompatTextView SchoolSectionHeader => layoutBinding?.SchoolSectionHeader;

        public AppCompatImageView SchoolIcon => layoutBinding?.SchoolIcon;

        public AppCompatTextView SchoolName => layoutBinding?.SchoolName;

        public AppCompatButton JoinGroup => layoutBinding?.JoinGroup;

        #endregion
    }
}
