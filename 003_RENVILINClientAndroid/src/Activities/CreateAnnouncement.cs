/*
 * Lets the user compose an announcement for a one-to-one or group chat session, post it through
 * the shared chat client, and return the outcome to the calling activity. OnCreate reads the
 * session type and id from the launching intent, builds the recipient list and writes it back into
 * that same intent as JSON, then hosts an AnnouncementEditor fragment. When the send action is
 * chosen, the recipients are read back from the intent and combined with the editor's fields into
 * a request model. The request is posted on a background task, and the activity finishes with a
 * result only when the post succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Views;
using Bellanex.Client.AndroidClient.Fragments;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.ChatClient;
using Newtonsoft.Json;
using Sentry;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Name = "com.bellanex.android.CreateAnnouncementActivity")]
    public class CreateAnnouncement : AppCompatActivity
    {
        /// <summary>
        /// Intent extra keys the caller supplies; the Members extra is also rewritten by OnCreate
        /// for the one-to-one and group cases.
        /// </summary>
        public const string ExtraSessionId = "ID",
                            ExtraSessionType = "Type",
                            ExtraRecipients = "Members";

        /// <summary>
        /// Keys of the result intent set after a successful post; ResultAnnouncement shares the
        /// value "ID" with ExtraSessionId.
        /// </summary>
        public const string ResultTitle = "Title",
                            ResultBody = "Body",
                            ResultAnnouncement = "ID",
                            ResultGroupChat = "GroupID";

        private AnnouncementEditor editor;
        /// <summary>
        /// Set only in the group branch, so it stays 0 for one-to-one sessions; the request model
        /// then sends 0 for RelationshipVia and ChatGroup_ID.
        /// </summary>
        private long sessionId;
        private int sessionType;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_content);
            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.announcement_editor_title);
            SentrySdk.AddBreadcrumb("Announcement Editor activity created.");

            // A missing type yields -1 and matches neither case, so the Members extra must then
            // already come from the caller for sending to work.
            switch (sessionType = Intent.GetIntExtra(ExtraSessionType, -1))
            {
                case ChatSessionViewModel.TypeOTO:
                    // Builds the single recipient from the locally cached user entry for the
                    // session id; an uncached user ends the setup with an error.
                    var session = Main.Client.GetUserInfoFromLocalCache(Intent.GetLongExtra(ExtraSessionId, -1));
                    if(session == null)
                    {
                        UIHelpers.ReportUnrecoverableError(this, "Session is null.");
                        return;
                    }
                    Intent.PutExtra(ExtraRecipients, JsonConvert.SerializeObject(new List<Recipient> { new Recipient(session) }));
                    break;
                case ChatSessionViewModel.TypeGroup:
                    sessionId = Intent.GetLongExtra(ExtraSessionId, -1);
                    var members = ClientHelpers.GetOtherGroupMembers(Main.Client, sessionId);
                    if (members == null)
                    {
                        UIHelpers.ReportUnrecoverableError(this, "Session is null.");
                        return;
                    }
                    // Drops the current user's own Uid so the sender is not among the receivers.
                    Intent.PutExtra(ExtraRecipients, JsonConvert.SerializeObject(members.Where(x => x.Uid != Main.Client.Uid).Select(x => new Recipient(x)).ToList()));
                    break;
            }

            editor = new AnnouncementEditor();
            // CommitNow attaches the editor synchronously, so it is in place before the send
            // action reads its fields.
            SupportFragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content, editor).CommitNow();
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb("Announcement Editor activity destroyed.");
            base.OnDestroy();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.action_actionbar_donebtn, menu);
            // Hides the done item, leaving the send action handled below as the way to submit.
            menu.FindItem(Resource.Id.action_done).SetVisible(false);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;

                case Resource.Id.action_send:
                    UIHelpers.HideKeyboard(this);
                    var title = editor.Title;
                    var body = editor.Body;
                    // Only the title is required; an empty body is accepted. On this warning the
                    // switch breaks and falls through to the base handler.
                    if (string.IsNullOrWhiteSpace(title))
                    {
                        Snackbar.Make(FindViewById(Android.Resource.Id.Content), Resource.String.editor_noTitleWarning, Snackbar.LengthShort).Show();
                        break;
                    }
                    // A non-cancelable spinner blocks further taps until the background task
                    // dismisses it on the UI thread.
                    var progress = new ProgressDialog(this);
                    progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                    progress.SetCancelable(false);
                    progress.SetCanceledOnTouchOutside(false);
                    progress.SetMessage(GetString(Resource.String.editor_creatingAnnouncement));
                    progress.Show();
                    // The post runs off the UI thread, and the editor's schedule and receipt
                    // fields are read inside the task.
                    Task.Run(() =>
                    {
                        var pushTime = editor.PushDateTime;
                        var smsTime = editor.SMSDateTime;
                        var callTime = editor.VoiceDateTime;
                        bool requiresReceipt = editor.RequiresReceipt;
                        // Each recipient becomes a receiver item whose relationship depends on the
                        // session type; for a group session with id 42, Relationship is
                        // ViaChatGroup and RelationshipVia is 42, while a one-to-one session gives
                        // Announcement and 0. The Select is lazy and runs at the ToList below.
                        var announcementReceivers = JsonConvert.DeserializeObject<List<Recipient>>(Intent.GetStringExtra(ExtraRecipients)).Select(x => new global::AccessPoint.API.Models.APICreateGroupChatItem
                        {
                            Uid = x.Id,
                            UidType = (byte)x.Type,
                            IsAdmin = x.IsAdmin,
                            Relationship = sessionType == ChatSessionViewModel.TypeOTO ? global::AccessPoint.API.Models.APIRelationshipVia.Announcement : global::AccessPoint.API.Models.APIRelationshipVia.ViaChatGroup,
                            RelationshipVia = sessionType == ChatSessionViewModel.TypeOTO ? 0 : sessionId
                        });
                        // ContentType is fixed at 0, and RequireConfirm turns the receipt flag
                        // into 1 or 0.
                        var announcementCreateModel = new global::AccessPoint.API.Models.APISendNotification
                        {
                            Title = title,
                            Content = body,
                            ContentType = 0,
                            Receivers = announcementReceivers.ToList(),
                            RequireConfirm = (byte)(requiresReceipt ? 1 : 0),
                            ExpectingInAppPromtTime = pushTime,
                            ExpectingSMSPromtTime = smsTime,
                            ExpectingPhoneCallTime = callTime,
                            ChatGroup_ID = sessionType == ChatSessionViewModel.TypeGroup ? sessionId : 0
                        };
                        try
                        {
                            var response = Main.Client.PostAnnouncement(announcementCreateModel);
                            // When the response asks for confirmation, the client acknowledges the
                            // new announcement at once using the returned id.
                            if (response.RequiresConfirmation)
                            {
                                Main.Client.AcknowledgeAnnouncement(response.ZhihuiID);
                            }
                            RunOnUiThread(() =>
                            {
                                progress.Dismiss();
                                // Returns the title, body, announcement id and chat id so the
                                // caller can show the new announcement without fetching it.
                                SetResult(Result.Ok, new Intent().PutExtra(ResultTitle, title)
                                    .PutExtra(ResultBody, body)
                                    .PutExtra(ResultAnnouncement, response.ZhihuiID)
                                    .PutExtra(ResultGroupChat, response.ChatId));
                                Finish();
                            });
                        }
                        catch (ChatClientException exception)
                        {
                            // Chat client errors show their own message to the user and are not
                            // sent to Sentry.
                            RunOnUiThread(() =>
                            {
                                progress.Dismiss();
                                Snackbar.Make(FindViewById(Android.Resource.Id.Content), exception.Message, Snackbar.LengthShort).Show();
                            });
                        }
                        catch (Exception exception)
                        {
                            // Any other failure is reported to Sentry and the user sees only a
                            // generic error string.
                            SentrySdk.CaptureException(exception);
                            RunOnUiThread(() =>
                            {
                                progress.Dismiss();
                                Snackbar.Make(FindViewById(Android.Resource.Id.Content), Resource.String.error_unknown, Snackbar.LengthShort).Show();
                            });
                        }
                    });
                    // Returns as soon as the task is started; the outcome arrives later through
                    // RunOnUiThread.
                    return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
