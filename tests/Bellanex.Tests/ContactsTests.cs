/*
 * Drives the Android client through a simulated device in xUnit facts. Each test logs a user in
 * with AppTestBase helpers, taps and types on the screen, then checks what the screen shows or
 * what the server holds. Server state is checked through WebApis and through second library
 * clients made by OtherUser. Rows and TextOf read the screen back, while ChatTests.MakeFriends and
 * ChatTests.WaitFor set up friendships and wait on asynchronous changes. Each test picks its own
 * mobile numbers for its users.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AccessPoint.API.Models;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using Xunit;

namespace Bellanex.Tests
{
    /// <summary>
    /// As a user does them: QR codes and links, contacts, friend requests and search, a user's profile
    /// </summary>
    public class ContactsTests : AppTestBase
    {
        /// <summary>The rows of the list on the screen, as the screen shows them</summary>
        string[] Rows() => Regex.Matches(_device.Screen(), @"^ +\d+: (.*)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// The found view is cast to TextView, so an id that names a view of another kind throws
        /// InvalidCastException instead of failing an assert.
        /// </summary>
        string TextOf(string id) => ((TextView)_device.Find(id)).Text;

        /// <summary>
        /// Three users take part. The image cached for user 31's code is copied to a second phone's
        /// Download folder and scanned there. A link to a group made by a third user through the
        /// library is then opened directly.
        /// </summary>
        [Fact]
        public void ScanAndLinks_AScannedUserCodeOpensTheUser_AndAGroupLinkJoinsTheGroup()
        {
            LoggedIn("13800000031"); // the other user's phone shows her code
            _device.Menu("DashboardNavMe");
            _device.Tap("ContactCard");
            // The QR image is read from the app's cache file after the contact card is opened, so
            // the card must have written it there first.
            var code = File.ReadAllBytes(Path.Combine(_device.DataDir, "cache", "barcode.png"));

            // A launch under another phone name and a fresh registration, so the scanning user is
            // not the one whose code was saved.
            Launch("my phone");
            Register("13800000032", "secret");
            LogIn("13800000032", "secret");
            // The Download folder may not exist on a fresh phone, so it is made before the image
            // is written; CreateDirectory does nothing if it already exists.
            Directory.CreateDirectory(Path.Combine(_device.DataDir, "sdcard", "Download"));
            File.WriteAllBytes(Path.Combine(_device.DataDir, "sdcard", "Download", "her code.png"), code);
            _device.Menu("menuScan");
            // The scan menu offers files by their path under sdcard, and tapping that path picks
            // the image.
            _device.Tap("Download/her code.png");
            Assert.IsType<UserInfo>(_device.CurrentActivity);
            Assert.Equal("13800000031", TextOf("ProfileUsername")); // the user name is the mobile number

            var bob = OtherUser("13800000033");
            var group = bob.CreateGeneralGroup("Tennis club", new List<APICreateGroupChatItem>());
            // Item1 of the barcode result is the link that is opened. The group was created with
            // an empty member list.
            _device.Open(bob.GenerateGroupBarcode(group.GID).Result.Item1);
            Assert.Equal("Tennis club", TextOf("GroupName"));
            _device.Tap("JoinGroup");
            var chat = Assert.IsType<Client.AndroidClient.Activities.Chat>(_device.CurrentActivity);
            Assert.Equal("Tennis club", chat.SupportActionBar.Title);
            // Membership is confirmed on the server through bob's session, not only on the screen.
            Assert.Contains(WebApis.GetChatGroupUsersInfo(group.GID, bob.Uid, bob.SessionKey), u => u.Uid == Main.Client.Uid);
        }

        [Fact]
        public void ShowQrCode_TheCodeDecodesToTheLinkTheServerIssued()
        {
            LoggedIn("13800000041");
            _device.Menu("DashboardNavMe");
            _device.Tap("ContactCard");

            Assert.IsType<Transponder>(_device.CurrentActivity);
            // The tip must begin with "Valid until ", which shows the code is issued with an
            // expiry.
            Assert.StartsWith("Valid until ", TextOf("Tip"));
            // read as the plain, upright code the screen shows: ZXing's finder misses about one code in a hundred of them
            var link = new ZXing.BarcodeReader { Options = { PureBarcode = true } }.Decode(((ImageView)_device.Find("Barcode")).ImageBitmap).Text;
            // DecodeLink resolves the link. Its Item2 is turned back into user info, whose uid
            // must be the logged-in user's own.
            var data = Main.Client.DecodeLink(new System.Uri(link)).Result;
            Assert.Equal(Main.Client.Uid, Main.Client.BarcodeLinkToUserInfo(data.Item2).Uid);
        }

        [Fact]
        public void Contacts_AreSortedWithTheirIndex_AndOneIsUnfriended()
        {
            LoggedIn("13800000051");
            // Zoe is befriended before Amy, so the alphabetical rows checked below come from
            // sorting, not from the order of friending.
            foreach (var (mobile, name) in new[] { ("13800000052", "Zoe"), ("13800000053", "Amy") })
            {
                var other = OtherUser(mobile);
                WebApis.UpdateUserDisplayName(name, other.Uid, other.SessionKey);
                ChatTests.MakeFriends(other, Main.Client, "13800000051");
            }
            _device.Menu("DashboardNavContacts");

            // The two fixed entries come before the contacts. WaitFor retries because the list may
            // fill in after the tab opens.
            Assert.True(_device.WaitFor(() => Rows().SequenceEqual(new[] { "Friend requests", "My schools", "Amy", "Zoe" })));
            // The index shows one letter per row: F and M for the fixed entries, A and Z for Amy
            // and Zoe.
            Assert.Contains("index: F M A Z", _device.Screen());

            // Index 2 counts from zero past the two fixed entries, so it is Amy's row.
            _device.LongTapItem("ReloadableTable", 2);
            _device.Menu("ContactActionDelete");
            _device.Tap("Confirm");
            // Snackbar may be null; ?. turns a missing message into a failed comparison instead of
            // an exception.
            Assert.Equal("Amy was removed from your contacts.", _device.Snackbar?.Text);
            // This is read without WaitFor, so the row must already be gone when Confirm returns.
            Assert.Equal(new[] { "Friend requests", "My schools", "Zoe" }, Rows());
        }

        [Fact]
        public void SearchPeople_FindsNobodyForAnUnknownNumber_AndARequestAcceptedMakesBothContacts()
        {
            LoggedIn("13800000061");
            var amy = OtherUser("13800000062");
            _device.Menu("DashboardNavContacts");
            _device.Menu("menuAdd");
            // A number with no account gives a zero count, not an error.
            _device.Type("SearchKeyword", "13900000000");
            Assert.Equal("Found: 0", TextOf("SearchResultHeader"));

            _device.Type("SearchKeyword", "13800000062");
            // A user with no display name is listed as "User " followed by the mobile number.
            Assert.Equal(new[] { "User 13800000062" }, Rows());
            _device.TapItem("SearchResults", 0);
            _device.TapItem("SessionOptionsList", 0); // Add to my contacts
            _device.Type("Editor", "Hi Amy, it's me");
            _device.Tap("Yes");
            // The request reaches amy asynchronously, so the test polls her pending list for one
            // carrying the typed introduction.
            ChatTests.WaitFor(() => amy.GetPendingFriendRequestsList().Any(r => r.Introduce == "Hi Amy, it's me"));
            // Single fails if more than one request is pending.
            var request = amy.GetPendingFriendRequestsList().Single();
            // Amy accepts through the web API, using the request's uid and receive time.
            WebApis.AgreeAddContact(request.Uid, request.InstanceReceiveTime, amy.Uid, amy.SessionKey);

            ChatTests.WaitFor(() => amy.IsUserInContactsList(Main.Client.Uid));
            // Two back steps leave the profile and the search screen, returning to the contacts
            // list.
            _device.Back();
            _device.Back();
            Assert.True(_device.WaitFor(() => Rows().Contains("User 13800000062")));
        }

        [Fact]
        public void Profile_ARemarkNameIsSetAndShown()
        {
            LoggedIn("13800000071");
            ChatTests.MakeFriends(OtherUser("13800000072"), Main.Client, "13800000071");
            _device.Menu("DashboardNavContacts");
            Assert.True(_device.WaitFor(() => Rows().Contains("User 13800000072")));

            // Index 2 is the friend, past the two fixed entries.
            _device.TapItem("ReloadableTable", 2);
            _device.TapItem("SessionOptionsList", 0); // Nickname
            _device.Type("Editor", "Coach Amy");
            _device.Tap("Yes");
            // The profile shows the remark followed by the display name in parentheses.
            Assert.Equal("Coach Amy (User 13800000072)", TextOf("ProfileNickname"));

            _server.Dispose(); // the server unreachable: the nickname stays as it was
            _device.TapItem("SessionOptionsList", 0);
            _device.Type("Editor", "Coach Bob");
            _device.Tap("Yes");
            // The snackbar is awaited as the sign that the failed save was reported. The nickname
            // must then still be the earlier one.
            Assert.True(_device.WaitFor(() => _device.Snackbar != null));
            Assert.Equal("Coach Amy (User 13800000072)", TextOf("ProfileNickname"));

            _device.Back();
            // The contacts row shows the remark alone, without the display name.
            Assert.True(_device.WaitFor(() => Rows().Contains("Coach Amy")));
        }
    }
}
