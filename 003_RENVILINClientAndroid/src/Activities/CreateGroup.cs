/*
 * Builds the screen for creating a chat group, or for adding members to an existing group when the
 * intent asks for add-only mode with a cached group id. A tappable options list starts other
 * activities for a result. OnActivityResult merges each returned contact, teacher or typed number
 * into the shared members list, which is guarded by a lock on itself because most merges run on
 * background tasks. Refresh then rebuilds the invitations list from a snapshot and re-evaluates
 * the menu. The Done menu item sends the snapshot to the client either to create the group and
 * open its chat, or to add the members and close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.ChatClient.VM;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;
using Newtonsoft.Json;
using Sentry;
using AccessPoint.API.Models;
using Bellanex.ChatClient;
using AccessPoint.API.V1.Models;
using Bellanex.Interfaces;
using System.Text;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Recipient = Bellanex.Client.AndroidClient.Models.Recipient;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(
        Label = "@string/app_name"
        , Name = "com.bellanex.android.CreateGroupActivity"
        , ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait
    )]
    public class CreateGroup : AppCompatActivity, FlexibleAdapter.IOnItemClickListener,
        FlexibleAdapter.IOnItemLongClickListener
    {
        /// <summary>
        /// OnItemClick switches on the tapped row's position, so these values must match the order
        /// of the four rows built in OnCreate.
        /// </summary>
        private const int ChooseAccountContacts = 0;
        private const int ChooseTeachers = 1;
        private const int ChoosePhoneContacts = 2;
        private const int EnterMobileNumber = 3;

        /// <summary>
        /// Request codes passed to StartActivityForResult and matched in OnActivityResult.
        /// </summary>
        private const int ChooseAccountContactsCallback = 5;
        private const int ChooseSchoolCallback = 6;
        private const int ChooseTeacherCallback = 7;
        private const int PickContactRequest = 8;
        private const int EnterMobileNumberCallback = 9;

        /// <summary>
        /// Intent extra keys read in OnCreate: a true boolean under AddOnly, together with a long
        /// group id, selects add-members mode.
        /// </summary>
        public const string ExtraAddMembersOnly = "AddOnly";
        public const string ExtraGroupId = "ID";

        private FlexibleAdapter adapter;
        /// <summary>
        /// Pending invitees in the same order as the invitations list rows, which OnItemLongClick
        /// relies on. Every read or write locks on this list.
        /// </summary>
        private List<Recipient> members;
        /// <summary>
        /// Null means create mode. It is set in OnCreate for add-only mode, or by
        /// CreateGeneralGroup once the group exists.
        /// </summary>
        private ChatGroupInfo group;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.create_group);

            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.CreateGroupTitle);

            SentrySdk.AddBreadcrumb("Create Group activity created.");

            // The inner if belongs to this condition, so a missing group is only an error in
            // add-only mode. An id absent from the intent reads as -1.
            if (Intent.GetBooleanExtra(ExtraAddMembersOnly, false))
                if ((group = Main.Client.GetChatGroupInfoFromLocalCache(Intent.GetLongExtra(ExtraGroupId, -1))) ==
                    null)
                {
                    // Returning here skips the adapters and list wiring below, leaving the screen
                    // unset.
                    UIHelpers.ReportUnrecoverableError(this, "Cannot add member to group null.");
                    return;
                }

            // Starts empty; Refresh fills it. Only this adapter gets the long-click listener, so
            // long-press removal applies to invitees and not to the options rows.
            adapter = new FlexibleAdapter(null)
            {
                MItemLongClickListener = this
            };
            members = new List<Recipient>();

            CreateGroupOptionsList.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
            // The fourth constructor argument of each ExtraItem is not consulted by OnItemClick,
            // which uses the row position instead.
            var optionsAdapter = new FlexibleAdapter(new List<IFlexible>
            {
                new ExtraItem(Resource.Drawable.ContactPhone, Resource.Color.label,
                    GetString(Resource.String.ContactOnAccount), ChooseAccountContacts),
                new ExtraItem(Resource.Drawable.Teacher, Resource.Color.label,
                    GetString(Resource.String.TeachersOnAccount), ChooseSchoolCallback),
                new ExtraItem(Resource.Drawable.Star, Resource.Color.label,
                    GetString(Resource.String.ContactFromPhone), ChoosePhoneContacts),
                new ExtraItem(Resource.Drawable.Contact, Resource.Color.label,
                    GetString(Resource.String.EnterMobileNumber), EnterMobileNumber)
            })
            {
                // Only the options adapter reports taps to OnItemClick.
                MItemClickListener = this
            };
            CreateGroupOptionsList.SetAdapter(optionsAdapter);
            CreateGroupOptionsList.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());

            // With no cached off-screen views, rows that scroll back into view are rebound from
            // the adapter's current data.
            CreateGroupInvitationsList.SetItemViewCacheSize(0);
            CreateGroupInvitationsList.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
            CreateGroupInvitationsList.SetAdapter(adapter);
            CreateGroupInvitationsList.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());


            // In add-only mode the group name is shown but locked, since members are added to an
            // existing group.
            if (group == null) return;
            CreateGroupNameEditor.EditText.Text = group.Name;
            CreateGroupNameEditor.Enabled = false;
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb("Create Group activity destroyed.");
            base.OnDestroy();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // In create mode the menu appears only once there are at least two invitees, for
            // example 1 gives no menu and 2 shows it. In add mode the threshold is 0, so the menu
            // always shows. Refresh calls InvalidateOptionsMenu so this is re-run after each
            // change.
            if (CreateGroupInvitationsList.GetAdapter().ItemCount >= (group == null ? 2 : 0))
            {
                MenuInflater.Inflate(Resource.Menu.CreateGroup, menu);
                // The menu resource also holds an add-member item, which this screen never shows.
                menu.FindItem(Resource.Id.CreateGroup_AddMember).SetVisible(false);
            }

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    OnBackPressed();
                    return true;
                // The same Done item creates a new group or adds members, depending on whether a
                // group was resolved.
                case Resource.Id.CreateGroup_Done:
                    if (group == null)
                        CreateGeneralGroup();
                    else
                        AddGroupMembers();

                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        private void AddGroupMembers()
        {
            // The spinner cannot be cancelled by the user. Every outcome of the task below
            // dismisses it on the UI thread.
            var progress = new ProgressDialog(this);
            progress.SetProgressStyle(ProgressDialogStyle.Spinner);
            progress.SetCancelable(false);
            progress.SetCanceledOnTouchOutside(false);
            progress.SetMessage(GetString(Resource.String.Processing));
            progress.Show();

            Task.Run(async () =>
                {
                    try
                    {
                        // Uses a snapshot so background merges cannot change the list while it is
                        // being mapped to requests.
                        await Main.Client.AddGroupMembers(group.GID,
                            SnapshotMembers().Select(Recipient.ToAddMemberRequest).ToList());

                        RunOnUiThread(() =>
                        {
                            progress.Dismiss();
                            // On success the activity closes without opening the chat.
                            Finish();
                        });
                    }
                    catch (AggregateException ae)
                    {
                        // Builds one line per non-null inner exception, naming the member at the
                        // same index in members. For example, if exceptions[1] is the only
                        // non-null entry, only members[1].Name appears in the message.
                        var exceptions = ae.InnerExceptions;

                        var details = new StringBuilder();
                        for (var index = 0; index < exceptions.Count; index++)
                        {
                            var e = exceptions[index];
                            if (e == null) continue;
                            details.Append(GetString(Resource.String.FailToAddMemberDetailsFormat,
                                members[index].Name,
                                e.Message));
                        }

                        RunOnUiThread(() =>
                        {
                            progress.Dismiss();
                            new AlertDialog.Builder(this)
                                .SetCancelable(false)
                                .SetIcon(Resource.Mipmap.icon_launcher_round)
                                .SetTitle(Resource.String.FailToAddMemberTitle)
                                .SetMessage($"{details}".TrimEnd())
                                .SetPositiveButton(Resource.String.OK,
                                    (e, i) => { Finish(); })
                                .Show();
                        });
                    }
                    catch (Exception e)
                    {
                        // Unexpected failures are sent to Sentry, and the screen stays open so the
                        // user can try again.
                        SentrySdk.CaptureException(e);

                        RunOnUiThread(() =>
                        {
                            progress.Dismiss();
                            Snackbar.Make(CreateGroupInvitationsList, Resource.String.UnknownError,
                                    Snackbar.LengthShort)
                                .Show();
                        });
                    }
                }
            );
        }

        private void CreateGeneralGroup()
        {
            // A blank or whitespace-only name stops here with a field error, before any progress
            // dialog is shown.
            if (string.IsNullOrWhiteSpace(CreateGroupNameEditor.EditText.Text))
            {
                CreateGroupNameEditor.EditText.Error = GetString(Resource.String.CreateGroupNameIllegal);
                return;
            }

            var progress = new ProgressDialog(this);
            progress.SetProgressStyle(ProgressDialogStyle.Spinner);
            progress.SetCancelable(false);
            progress.SetCanceledOnTouchOutside(false);
            progress.SetMessage(GetString(Resource.String.Processing));
            progress.Show();

            Task.Run(() =>
                {
                    // Read inside the task, so the name sent is the one present when the task
                    // starts.
                    var groupName = CreateGroupNameEditor.EditText.Text;
                    try
                    {
                        // This call is synchronous. Assigning group here makes later Done taps
                        // take the add-members path if the activity is still alive.
                        group = Main.Client.CreateGeneralGroup(groupName,
                            SnapshotMembers().Select(Recipient.ToCreateGroupRequest).ToList());
                        RunOnUiThread(() =>
                        {
                            progress.Dismiss();

                            // Opens the new group's chat, passing the group id as the session id
                            // and the group type under the Type key, then closes this screen.
                            StartActivity(new Intent(this, typeof(Chat))
                                .PutExtra(Chat.ExtraSessionId, group.GID)
                                .PutExtra("Type", (int)UidType.ChatGroup));
                            Finish();
                        });
                    }
                    catch (AggregateException ae)
                    {
                        var exceptions = ae.InnerExceptions;

                        var details = new StringBuilder();
                        for (var index = 0; index < exceptions.Count; index++)
                        {
                            var e = exceptions[index];
                            if (e == null) continue;
                            // Same index pairing of exceptions to members as in AddGroupMembers.
                            details.Append(GetString(Resource.String.FailToAddMemberDetailsFormat, members[index].Name,
                                e.Message));
                        }

                        RunOnUiThread(() =>
                        {
                            progress.Dismiss();
                            new AlertDialog.Builder(this)
                                .SetCancelable(false)
                                .SetIcon(Resource.Mipmap.icon_launcher_round)
                                .SetTitle(Resource.String.FailToAddMemberTitle)
                                .SetMessage($"{details}".TrimEnd())
                                .SetPositiveButton(Resource.String.OK,
                                    (e, i) => { Finish(); })
                                .Show();
                        });
                    }
                    catch (Exception e)
                    {
                        SentrySdk.CaptureException(e);

                        RunOnUiThread(() =>
                        {
                            progress.Dismiss();
                            Snackbar.Make(CreateGroupInvitationsList, Resource.String.UnknownError,
                                    Snackbar.LengthShort)
                                .Show();
                        });
                    }
                }
            );
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                case ChooseAccountContactsCallback:
                    // Deserialization and merging run off the UI thread. Refresh marshals the list
                    // update back to the UI thread itself.
                    if (resultCode == Result.Ok && data != null && data.HasExtra("Recipients"))
                        Task.Run(() =>
                        {
                            var li = JsonConvert.DeserializeObject<List<Recipient>>(data.GetStringExtra("Recipients"));
                            if (li != null)
                            {
                                // Contains relies on Recipient equality, so a recipient equal to
                                // one already listed is skipped rather than added twice.
                                lock (members)
                                    foreach (var r in li)
                                        if (!members.Contains(r))
                                            members.Add(r);
                                Refresh();
                            }
                            else
                            {
                                RunOnUiThread(() =>
                                {
                                    // An indefinite snackbar stays until dismissed, because an
                                    // unparsable result adds nobody.
                                    Snackbar.Make(CreateGroupOptionsList, Resource.String.FailedToParseResult,
                                            Snackbar.LengthIndefinite)
                                        .Show();
                                });
                            }
                        });
                    break;
                case ChooseSchoolCallback:
                    // Choosing a school is only the first step: its id is forwarded to a directory
                    // chooser, and the actual teacher arrives under ChooseTeacherCallback.
                    if (resultCode == Result.Ok &&
                        data?.HasExtra("SelectedID") == true)
                        StartActivityForResult(new Intent(this, typeof(SearchDirectory))
                                .PutExtra("Chooser", true)
                                .PutExtra("SchoolID", data.GetLongExtra("SelectedID", -1)),
                            ChooseTeacherCallback);
                    break;
                case ChooseTeacherCallback:
                    if (resultCode == Result.Ok &&
                        data != null &&
                        data.HasExtra(SearchDirectory.ResultUserId) &&
                        data.HasExtra("SchoolID"))
                        Task.Run(() =>
                        {
                            // -1 is the default returned for a missing extra, and it is treated as
                            // no selection.
                            var userId = data.GetLongExtra(SearchDirectory.ResultUserId, -1);
                            var schoolId = data.GetLongExtra("SchoolID", -1);

                            if (userId == -1 || schoolId == -1) return;
                            // The school id is kept as the voucher, and PartnerContact makes
                            // Refresh show this entry from the user cache rather than as an
                            // imported number.
                            var recipient = new Recipient
                            {
                                Id = userId,
                                Name = Main.Client.GetUserDisplayName(userId, -1, false),
                                Type = UidType.User,
                                Voucher = schoolId,
                                VoucherType = APIRelationshipVia.PartnerContact,
                                IsAdmin = false
                            };

                            lock (members)
                                if (!members.Contains(recipient))
                                    members.Add(recipient);

                            Refresh();
                        });
                    break;

                // Unlike the other cases, this runs on the UI thread and returns directly on
                // cancel or on a missing Uri.
                case PickContactRequest:
                    Android.Net.Uri contactData;
                    // The inline assignment keeps contactData set only when data and its Data Uri
                    // are both non-null.
                    if (resultCode != Result.Ok || (contactData = data?.Data) == null) return;

                    var contact = ContentResolver.Query(contactData, null, null, null, null);
                    // A cursor with no rows is closed before returning.
                    if (contact == null || !contact.MoveToFirst())
                    {
                        contact?.Close();
                        return;
                    }

                    // The display name is read but its value is not kept.
                    contact.GetString(contact.GetColumnIndex(ContactsContract.Contacts.InterfaceConsts.DisplayName));
                    // The picker was launched with the phone_v2 type, so the Uri points at a phone
                    // data row. Data4 in that row is the contact's normalized number, which is
                    // then stripped of dashes, +86 and spaces.
                    var mNumber = SanitizeNumber(contact.GetString(
                        contact.GetColumnIndex(
                            ContactsContract.CommonDataKinds.Phone.InterfaceConsts.Data4)));
                    contact.Close();

                    // Accepts only 11-character values starting with 1. For example, "+86
                    // 138-0013-8000" sanitizes to "13800138000" and passes, while "010-1234-5678"
                    // becomes "01012345678" and fails.
                    if (mNumber == null || mNumber.Length != 11 || !mNumber.StartsWith("1", StringComparison.OrdinalIgnoreCase))
                    {
                        Snackbar.Make(CreateGroupInvitationsList, Resource.String.IncorrectMobileNumber,
                                Snackbar.LengthShort)
                            .Show();
                        return;
                    }

                    // No Contains check is made here, so the same picked number can be added more
                    // than once.
                    lock (members)
                    members.Add(new Recipient
                    {
                        Name = mNumber,
                        VoucherType = APIRelationshipVia.Unknown,
                        IsAdmin = false
                    });

                    Refresh();
                    break;

                case EnterMobileNumberCallback:

                    if (resultCode == Result.Ok && data?.HasExtra("Contacts") == true)
                    {
                        Task.Run(() =>
                        {
                            // Counts only numbers that were actually new, so duplicates already in
                            // the list are excluded from the count shown.
                            var numbersAdded = 0;
                            lock (members)
                            foreach (var input in Helpers.PhoneNumbersFromText(data.GetStringExtra("Contacts")))
                            {
                                var r = new Recipient
                                {
                                    VoucherType = APIRelationshipVia.Unknown,
                                    Name = input,
                                    IsAdmin = false
                                };

                                if (!members.Contains(r))
                                {
                                    members.Add(r);
                                    ++numbersAdded;
                                }
                            }

                            // The dialog only reports the count. Its OK button does nothing more.
                            RunOnUiThread(() =>
                            {
                                new AlertDialog.Builder(this)
                                    .SetIcon(Resource.Mipmap.icon_launcher_round)
                                    .SetTitle(GetString(Resource.String.DialerCallback_EntriesAdded, numbersAdded))
                                    .SetMessage(Resource.String.DialerCallback_EntriesInstruction)
                                    .SetPositiveButton(Resource.String.OK,
                                        (e, i) => { })
                                    .Show();
                            });
                            Refresh();
                        });
                    }

                    break;
            }
        }

        private void Refresh()
        {
            // Maps the snapshot in order, so row i always corresponds to members[i]. Entries with
            // a known voucher are looked up in the client's local user cache by Id.
            var items = SnapshotMembers().Select(x =>
                    x.VoucherType == APIRelationshipVia.Unknown
                        ? new ImportedUser(x.Name, null, null)
                        : new User(Main.Client.GetUserInfoFromLocalCache(x.Id), false) as IFlexible)
                .ToList();

            // Safe to call from background tasks, because the adapter, note text and menu are only
            // touched inside RunOnUiThread.
            RunOnUiThread(() =>
            {
                adapter.UpdateDataSet(items);
                // The note switches between a no-members message and a reminder about the member
                // requirement.
                CreateGroupNote.Text = items.Count == 0
                    ? GetString(Resource.String.CreateGroupNoMembers)
                    : GetString(Resource.String.AtLeastOneGroupMembers);

                // Forces OnCreateOptionsMenu to run again so the Done item appears or disappears
                // as the count crosses the threshold.
                InvalidateOptionsMenu();
            });
        }

        private static string SanitizeNumber(string mobile)
        {
            // Null input gives null through the null-conditional chain. The caller treats that as
            // an invalid number.
            return mobile?
                .Replace("-", string.Empty, StringComparison.Ordinal)
                .Replace("+86", string.Empty, StringComparison.Ordinal)
                .Replace(" ", string.Empty, StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate or map it without holding
        /// the lock while other tasks modify members.
        /// </summary>
        private List<Recipient> SnapshotMembers()
        {
            lock (members)
                return members.ToList();
        }

        // FlexibleAdapter.IOnItemClickListener
        public bool OnItemClick(View view, int position)
        {
            switch (position)
            {
                case ChooseAccountContacts:
                    StartActivityForResult(new Intent(this, typeof(SelectRecipients))
                        .PutExtra("ContactsOnly", true), ChooseAccountContactsCallback);
                    return true;
                case ChooseTeachers:
                    StartActivityForResult(new Intent(this, typeof(Schools))
                        .PutExtra("AsChooser", true), ChooseSchoolCallback);
                    return true;
                case ChoosePhoneContacts:
                    // Picking from the phone-number MIME type returns a phone data row instead of
                    // a whole contact, which the PickContactRequest handler depends on.
                    var intent = new Intent(Intent.ActionPick).SetType("vnd.android.cursor.dir/phone_v2");
                    // The helper is given a message to show if the pick cannot be started.
                    ActivityHelpers.SafeStartActivityForResult(this, intent
                        , PickContactRequest, GetString(Resource.String.FailedToLoadContracts));
                    return true;
                case EnterMobileNumber:
                    StartActivityForResult(new Intent(this, typeof(Dialer)), EnterMobileNumberCallback);
                    return true;
            }

            return false;
        }

        public void OnItemLongClick(int position)
        {
            Recipient recipient;
            // The position comes from the invitations adapter and is used directly as an index
            // into members, relying on Refresh keeping both in the same order.
            lock (members)
                recipient = members[position];
            if (recipient == null) return;

            string text;
            // Parent and PartnerContact entries are named through the client's display-name
            // lookup, Unknown entries use the stored number, and any other type shows the raw
            // name.
            switch (recipient.VoucherType)
            {
                case APIRelationshipVia.Parent:
                    text = GetString(Resource.String.RemoveItemText,
                        Main.Client.GetUserDisplayName(recipient.Id, -1, false));
                    break;
                case APIRelationshipVia.PartnerContact:
                    text = GetString(Resource.String.RemoveItemText,
                        Main.Client.GetUserDisplayName(recipient.Id, -1, false));
                    break;
                case APIRelationshipVia.Unknown:
                    text = GetString(Resource.String.RemoveImportedItemText, recipient.Name);
                    break;
                default:
                    text = recipient.Name;
                    break;
            }

            new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetIcon(Resource.Mipmap.icon_launcher_round)
                .SetTitle(Resource.String.RemoveItemTitle)
                .SetMessage(text)
                .SetPositiveButton(Resource.String.OK, (e, i) =>
                {
                    // Removes by the position captured when the dialog opened, then rebuilds the
                    // list and menu.
                    lock (members)
                        members.RemoveAt(position);
                    Refresh();
                })
                .SetNegativeButton(Resource.String.Cancel, (e, i) =>
                {
                    // Do nothing.
                })
                .Show();
        }

        // UI references
        public TextInputLayout CreateGroupNameEditor =>
            FindViewById<TextInputLayout>(Resource.Id.CreateGroupNameEditor);

        public RecyclerView CreateGroupOptionsList =>
            FindViewById<RecyclerView>(Resource.Id.CreateGroupOptionsList);

        public AppCompatTextView CreateGroupNote =>
            FindViewById<AppCompatTextView>(Resource.Id.CreateGroupNote);

        public RecyclerView CreateGroupInvitationsList =>
            FindViewById<RecyclerView>(Resource.Id.CreateGroupInvitationsList);
    }
}
