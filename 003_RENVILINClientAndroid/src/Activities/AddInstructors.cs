/*
 * Lets the user build a list of people to add as instructors to one school and submits them all at
 * once. OnCreate looks up the school from the intent and wires two lists: a fixed header list of
 * three import options and an initially empty invite list. Tapping a header option starts another
 * activity, and OnActivityResult turns what comes back into invite items, whether app contacts, a
 * picked phone contact or typed numbers. Refresh updates the note text and rebuilds the options
 * menu after each change. Tapping done disables both lists and sends the invites on a background
 * task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Utilities;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;
using Newtonsoft.Json;
using Sentry;
using Sentry.Protocol;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Snackbar = Android.Support.Design.Widget.Snackbar;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Name = "com.bellanex.android.AddInstructorsActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class AddInstructors : AppCompatActivity, FlexibleAdapter.IOnItemClickListener
        , FlexibleAdapter.IOnItemLongClickListener
    {
        /// <summary>
        /// The first three values are the callback codes carried by the header items and matched in
        /// OnItemClick; the other three are request codes passed to StartActivityForResult and
        /// matched in OnActivityResult.
        /// </summary>
        private const int ChooseAccountContacts = 0, ChoosePhoneContacts = 1, EnterMobileNumber = 2,
            ChooseAccountContactsCallback = 5, PickContactRequest = 8, EnterMobileNumberCallback = 9;

        public const string ExtraSchoolId = "ID";
        /// <summary>
        /// invitesAdapter holds the pending invites; headersAdapter holds the three fixed import
        /// options.
        /// </summary>
        private FlexibleAdapter invitesAdapter, headersAdapter;
        private ChatClient.VM.School school;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.create_group);

            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.add_instructors_title);

            SentrySdk.AddBreadcrumb("Add Instructors activity created.", level: BreadcrumbLevel.Info);

            // GetLongExtra returns -1 when the extra is missing; if no school is found, an error
            // is reported and OnCreate stops before any list is set up.
            if ((school = Main.Client.GetSchool(Intent.GetLongExtra(ExtraSchoolId, -1))) == null)
            {
                UIHelpers.ReportUnrecoverableError(this, "Cannot add instructor to school null.");
                return;
            }

                // Starts with no items; items are added only from OnActivityResult and removed by
                // long-click.
                invitesAdapter = new FlexibleAdapter(null)
                {
                    MItemLongClickListener = this
                };

                CreateGroupOptionsList.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));

                headersAdapter = new FlexibleAdapter(new List<IFlexible>
                {
                    new ExtraItem(Resource.Drawable.Contacts, Resource.Color.item_icon_colour_3, GetString(Resource.String.create_group_add_from_contacts_list), ChooseAccountContacts),
                    new ExtraItem(Resource.Drawable.Phone_book, Resource.Color.item_icon_colour_3, GetString(Resource.String.create_group_add_from_phone_list), ChoosePhoneContacts),
                    new ExtraItem(Resource.Drawable.Dial_Pad, Resource.Color.item_icon_colour_3, GetString(Resource.String.create_group_add_from_keypad), EnterMobileNumber)
                })
                {
                    MItemClickListener = this
                };
                CreateGroupOptionsList.SetAdapter(headersAdapter);
                CreateGroupOptionsList.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());

                // A cache size of zero keeps no off-screen rows in the cache, so rows scrolled
                // back into view are bound again.
                CreateGroupInvitationsList.SetItemViewCacheSize(0);
                CreateGroupInvitationsList.SetLayoutManager(new SmoothScrollLinearLayoutManager(this));
                CreateGroupInvitationsList.SetAdapter(invitesAdapter);
                CreateGroupInvitationsList.AddItemDecoration(new FlexibleItemDecoration(this).WithDefaultDivider());

                if (school == null) return;

                CreateGroupNameEditor.Hint = GetString(Resource.String.add_instructors_subtitle);
                CreateGroupNameEditor.EditText.Text = school.DisplayName;
                CreateGroupNameEditor.Enabled = false;
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb("Add Instructors activity destroyed.", level: BreadcrumbLevel.Info);
            base.OnDestroy();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The menu is inflated only when there is at least one invite and the list is still
            // enabled, so after done is tapped the menu empties on the next rebuild and cannot be
            // used again.
            if (invitesAdapter.CurrentItems.Count > 0 && CreateGroupInvitationsList.Enabled)
            {
                MenuInflater.Inflate(Resource.Menu.action_mode_next, menu);
                menu.FindItem(Resource.Id.nextStep).SetVisible(false);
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
                case Resource.Id.done:
                    // The enabled flag on the invite list marks whether a submission has already
                    // started; a second tap does nothing.
                    if (!CreateGroupInvitationsList.Enabled) return true;
                    CreateGroupOptionsList.Enabled = false;
                    CreateGroupInvitationsList.Enabled = false;
                    // InvalidateOptionsMenu makes OnCreateOptionsMenu run again, and it now sees
                    // the disabled list and inflates no menu.
                    InvalidateOptionsMenu();
                Snackbar.Make(CreateGroupInvitationsList, Resource.String.create_group_inviting, Snackbar.LengthIndefinite).Show();
                    // The network call runs off the UI thread; the result snackbar is posted back
                    // with RunOnUiThread, and the activity closes only when the user taps its
                    // action.
                    Task.Run(async () =>
                    {
                    int count = await Utilities.ClientHelpers.AddInstructors(AndroidClient.Main.Client, school.SchooldID,
                            invitesAdapter.CurrentItems.Cast<IFlexible>().Select(x =>
                        {
                            // ImportedUser items are invited by mobile number and name, and
                            // Recipient items by id and voucher; any other item type throws inside
                            // the task.
                            if (x is ImportedUser i)
                                return new Models.Invitation(i.Mobile, i.Name);
                            else if (x is Client.AndroidClient.FlexibleAdapterItems.Recipient r)
                                return new Models.Invitation(r.Id, r.VoucherType, r.Voucher);
                            else throw new InvalidOperationException();
                        }).ToArray());

                        RunOnUiThread(() => Snackbar.Make(CreateGroupInvitationsList, GetString(Resource.String.create_group_successfully, count), Snackbar.LengthIndefinite)
                            .SetAction(Resource.String.got_it, delegate { Finish(); }).Show());
                    });
                    return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                // The when guard makes a cancelled result, null data or a missing extra fall
                // through the switch with no effect.
                case ChooseAccountContactsCallback when resultCode == Result.Ok && (data?.HasExtra("Recipients") ?? false):
                    RunOnUiThread(() =>
                    {
                        // The extra holds a JSON list of recipients; a null result from
                        // deserialization shows the failure snackbar instead.
                        List<Models.Recipient> recipients = JsonConvert.DeserializeObject<List<Models.Recipient>>(data.GetStringExtra("Recipients"));
                        if (recipients != null)
                        {
                            foreach (Models.Recipient recipient in recipients)
                            {
                                Client.AndroidClient.FlexibleAdapterItems.Recipient item = new Client.AndroidClient.FlexibleAdapterItems.Recipient(recipient);
                                // Contains skips a recipient that is already in the invite list,
                                // so picking the same contact twice adds one row.
                                if (!invitesAdapter.Contains(item)) invitesAdapter.AddItem(item);
                            }

                            Refresh();
                        }
                        else
                            Snackbar.Make(CreateGroupOptionsList, Resource.String.fail_to_verify_member, Snackbar.LengthShort).Show();
                    });
                    break;
                case PickContactRequest:
                    if (resultCode != Result.Ok) break;

                    ContentResolver cr = ContentResolver;
                    var details = data?.Data;

                    if (details == null) break;

                    // Queries the single contact row returned by the picker; the cursor is closed
                    // on each path below.
                    ICursor mobileCursor = cr.Query(details, null, null, null, null);

                    // An empty cursor ends handling with nothing added.
                    if (mobileCursor == null || !mobileCursor.MoveToFirst()) { mobileCursor?.Close(); return; }

                    var name = mobileCursor.GetString(mobileCursor.GetColumnIndex(ContactsContract.Contacts.InterfaceConsts.DisplayName));
                    var number = mobileCursor.GetString(mobileCursor.GetColumnIndex(ContactsContract.CommonDataKinds.Phone.NormalizedNumber));
                    mobileCursor.Close();

                    // For example, "+86 138-0000-0000" becomes "13800000000", which is 11 digits
                    // and starts with "1", so it is accepted.
                    string s = SanitizeNumber(number);

                    // A null number, a length other than 11 or a first character other than "1"
                    // shows a warning and adds nothing.
                    if (s == null || s.Length != 11 || !s.StartsWith("1", StringComparison.OrdinalIgnoreCase))
                        Snackbar.Make(CreateGroupInvitationsList, Resource.String.cannot_invite_non_chinese_user, Snackbar.LengthLong).Show();
                    else
                    {
                        invitesAdapter.AddItem(new ImportedUser(s, name));
                        Refresh();
                    }

                    break;
                // The dialer returns its text in the "Contacts" extra; each number extracted from
                // it becomes an invite without a name.
                case EnterMobileNumberCallback when resultCode == Result.Ok && (data?.HasExtra("Contacts") ?? false):
                    RunOnUiThread(() =>
                    {
                        int count = 0;
                        foreach (string phoneNumber in ChatClient.Helpers.PhoneNumbersFromText(data.GetStringExtra("Contacts")))
                        {
                            invitesAdapter.AddItem(new ImportedUser(phoneNumber));
                            count++;
                        }

                        // The dialog reports how many numbers were added from the text.
                        new AlertDialog.Builder(this).SetIcon(Resource.Mipmap.icon_launcher).SetTitle(GetString(Resource.String.messages_imported_invites_title, count)).SetMessage(Resource.String.messages_will_be_sent)
                            .SetPositiveButton(Resource.String.confirm, delegate { })
                            .Show();

                        Refresh();
                    });
                    break;
            }
        }

        private void Refresh()
        {
            // Shows one note while the invite list is empty and another once it has items.
            CreateGroupNote.Text = invitesAdapter.CurrentItems.Count == 0 ? GetString(Resource.String.create_group_note1) : GetString(Resource.String.create_group_note2);
            InvalidateOptionsMenu();
        }

        /// <summary>
        /// Removes dashes, the "+86" text and spaces; a null input stays null through the
        /// null-conditional call.
        /// </summary>
        string SanitizeNumber(string mobile) => mobile?.Replace("-", string.Empty)
                .Replace("+86", string.Empty).Replace(" ", string.Empty);

        /// <summary>
        /// Only header items act on a click; every branch returns false.
        /// </summary>
        public bool OnItemClick(View view, int position)
        {
            if (!(headersAdapter.GetItem(position) is ExtraItem item)) return false;

            switch (item.CallbackCode)
            {
                case AddInstructors.ChooseAccountContacts:
                    // The ContactsOnly extra is passed to SelectRecipients, whose result comes
                    // back with the ChooseAccountContactsCallback request code.
                    StartActivityForResult(new Intent(this, typeof(SelectRecipients)).PutExtra("ContactsOnly", true), ChooseAccountContactsCallback);
                    return false;
                case ChoosePhoneContacts:
                    // This MIME type asks the picker for a phone number entry, whose URI
                    // OnActivityResult then queries.
                    Intent intent = new Intent(Intent.ActionPick).SetType("vnd.android.cursor.dir/phone_v2");
                    ActivityHelpers.SafeStartActivityForResult(this, intent, PickContactRequest, GetString(Resource.String.no_contacts_app));
                    return false;
                case EnterMobileNumber:
                    StartActivityForResult(new Intent(this, typeof(Dialer)), EnterMobileNumberCallback);
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Each invite type gets a confirmation dialog with its own message; the confirm action
        /// removes the item at the position captured at long-click time and refreshes.
        /// </summary>
        public void OnItemLongClick(int position)
        {
            var o = invitesAdapter.GetItem(position);

            if (o is ImportedUser importedUser)
            {
                new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Mipmap.icon_launcher)
                    .SetTitle(Resource.String.create_group_remove_invite_title)
                    .SetMessage(GetString(Resource.String.create_group_remove_invite_content, importedUser.Name))
                    .SetPositiveButton(Resource.String.confirm, (delegate { invitesAdapter.RemoveItem(position); Refresh(); }))
                    .SetNegativeButton(Resource.String.cancel, (delegate { })).Show();
            }
            else if (o is Client.AndroidClient.FlexibleAdapterItems.Recipient recipient)
            {
                new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Mipmap.icon_launcher)
                    .SetTitle(Resource.String.create_group_remove_invite_title)
                    .SetMessage(GetString(Resource.String.create_group_remove_member_content, recipient.Name))
                    .SetPositiveButton(Resource.String.confirm, (delegate { invitesAdapter.RemoveItem(position); Refresh(); }))
                    .SetNegativeButton(Resource.String.cancel, (delegate { })).Show();
            }
        }
    }
}
