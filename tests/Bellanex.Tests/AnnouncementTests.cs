/*
 * Drives the app's announcement screens on the test device while other users act through
 * ViewModelClient against the stub server. Each test logs the app's user in and builds a group or
 * friendship first, then one side posts an announcement with Announce. Announce makes two calls in
 * order: PostAnnouncement creates the announcement record, then a chat message carrying that
 * record's ids is posted to the session. Checks read the device's rendered screen text and the
 * other clients' local data, and poll with WaitFor because delivery is asynchronous.
 */
using System.Collections.Generic;
using System.Linq;
using AccessPoint.API.Models;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Interfaces;
using Newtonsoft.Json;
using Xunit;
using ChatActivity = Bellanex.Client.AndroidClient.Activities.Chat;

namespace Bellanex.Tests
{
    /// <summary>
    /// As a user does them: create an announcement in a group; read, confirm and hide one; its responses; the other members through the library
    /// </summary>
    public class AnnouncementTests : AppTestBase
    {
        /// <summary>The app's user logged in, in a group that a friend of theirs (the first other user) made through the library with the others</summary>
        ViewModelClient[] InGroup(string mobile, out long group, params string[] otherMobiles)
        {
            // LoggedIn runs first so that Main.Client exists before its Uid is read below.
            LoggedIn(mobile);
            var others = otherMobiles.Select(OtherUser).ToArray();
            // Only the first other user becomes the app user's friend; any further users are
            // reached only through the group.
            ChatTests.MakeFriends(others[0], Main.Client, mobile);
            // The creator is left out of its own member list. With two others, for example, the
            // list holds the second other's Uid and Main.Client.Uid.
            var members = others.Skip(1).Select(x => x.Uid).Append(Main.Client.Uid).Select(uid => new APICreateGroupChatItem { Uid = uid }).ToList();
            group = others[0].CreateGeneralGroup("Team", members).GID;
            // The welcome message puts the group on the app's conversation list, and the wait
            // below makes sure the row is shown before a test taps it.
            others[0].PostMessageAsync(others[0].PreparePostMessage("welcome", group, UidType.ChatGroup));
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("welcome")));
            // Index 0 is the group's creator, the app user's friend.
            return others;
        }

        /// <summary>An announcement asking for confirmation posted to the chat's other members, as the chat screen posts it</summary>
        static ZhihuiInfo Announce(ViewModelClient sender, long session, UidType type, string title, params long[] receivers)
        {
            // ChatGroup_ID is the session only for a group chat and 0 for a one-to-one chat;
            // RequireConfirm is 1, so receivers are asked to confirm.
            var z = sender.PostAnnouncement(new APISendNotification
            {
                Title = title, Content = "Bring your books", RequireConfirm = 1, ChatGroup_ID = type == UidType.ChatGroup ? session : 0, ExpectingSMSPromtTime = -1, ExpectingPhoneCallTime = -1,
                Receivers = receivers.Select(uid => new APICreateGroupChatItem { Uid = uid }).ToList(),
            });
            // The chat message's content is the JSON of a MessageZhihui built from the returned
            // record, tagged Announcement. Its GroupChatID is the announcement's own chat, which
            // is what receivers open.
            sender.PostMessageAsync(sender.PreparePostMessage(JsonConvert.SerializeObject(new MessageZhihui { Title = z.Title, Content = z.Content, ZhihuiId = z.ZhihuiID, GroupChatID = z.ChatId }),
                session, type, CompositedMessageType.Announcement));
            return z;
        }

        /// <summary>
        /// First throws when the user has no response entry, so this is called only with a
        /// receiver's uid.
        /// </summary>
        static ResponseType ResponseOf(ViewModelClient client, long announcement, long uid) =>
            client.GetAnnouncementResponses(announcement).First(x => x.UserId == uid).ResponseType;

        [Fact]
        public void CreateAnnouncement_ReachesAMember_AndOneWithoutATitleIsRefused()
        {
            var bob = InGroup("13800000211", out long group, "13800000212")[0];
            // Opens the first conversation row, the group that has just received the welcome
            // message.
            _device.TapItem("ReloadableTable", 0);
            _device.Tap("ReplyAttachment");
            _device.Menu("AttachmentAnnounce");
            // Only the body is typed, so the first send has no title.
            _device.Type("AnnouncementBody", "Bring your books");
            _device.Menu("action_send");
            // A send without a title shows the warning string and stays on the editor.
            Assert.Contains(_device.Resources.String(Resource.String.editor_noTitleWarning), _device.Screen());
            Assert.IsType<CreateAnnouncement>(_device.CurrentActivity);

            _device.Type("AnnouncementTitle", "Trip");
            // Checking the box makes the announcement require confirmation, which is asserted for
            // the receiver further down.
            _device.Tap("ConfirmationCheckbox");
            _device.Menu("action_send");
            MessageZhihui posted = null;
            // Polls the member's group messages for the first one tagged Announcement and parses
            // its JSON. The assignment inside the lambda keeps the parsed value for the later
            // asserts.
            ChatTests.WaitFor(() => (posted = bob.GetSessionMessages(group, UidType.ChatGroup).Where(m => m.CompositedContent == (byte)CompositedMessageType.Announcement)
                .Select(m => JsonConvert.DeserializeObject<MessageZhihui>(m.Content)).FirstOrDefault()) != null);
            // The announcement has a group of its own, which the member files under the announcements folder
            Assert.NotEqual(group, posted.GroupChatID);
            // The announcement's chat has to appear in the member's announcements folder on the
            // home page.
            ChatTests.WaitFor(() => bob.MyHomePage.GetNestedItems(HomeItemType.FolderAnnouncements).Any(x => x.TypedID == posted.GroupChatID));
            Assert.Equal("Trip", bob.GetAnnouncementByChatId(posted.GroupChatID).Title);
            Assert.True(bob.GetAnnouncementByChatId(posted.GroupChatID).RequiresConfirmation);
            // After a successful send the app is back in the group chat, where the row shows title
            // and body.
            Assert.IsType<ChatActivity>(_device.CurrentActivity);
            Assert.Contains("Trip | Bring your books", _device.Screen());
        }

        [Fact]
        public void ReceivedAnnouncement_IsReadAndConfirmed_ThenHidden()
        {
            var bob = InGroup("13800000221", out long group, "13800000222")[0];
            // The member announces to the app's user alone.
            var z = Announce(bob, group, UidType.ChatGroup, "Trip", Main.Client.Uid);
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("| Trip |")));
            // The home row shows the group's name followed by the marked title.
            Assert.Contains("Team | [知会]Trip", _device.Screen());
            _device.Tap("知会");
            Assert.IsType<Announcements>(_device.CurrentActivity);
            // The first item in the announcements list opens the announcement's chat, which warns
            // that it is not yet confirmed.
            _device.TapItem("ReloadableTable", 0);
            Assert.IsType<ChatActivity>(_device.CurrentActivity);
            Assert.Contains(_device.Resources.String(Resource.String.announcement_warning_unconfirmed), _device.Screen());
            // Just opening it records a Read response, which the sender's client sees.
            ChatTests.WaitFor(() => ResponseOf(bob, z.ZhihuiID, Main.Client.Uid) == ResponseType.Read);

            // Replying turns the response into Acknowledged.
            _device.Tap("ReplyButton");
            ChatTests.WaitFor(() => ResponseOf(bob, z.ZhihuiID, Main.Client.Uid) == ResponseType.Acknowledged);
            // Hiding removes the card. The chat stays open, and its title is the announcement's,
            // so this is the announcement's own chat and not the group's.
            _device.Tap("HideButton");
            Assert.Null(_device.Find("AnnouncementCard"));
            Assert.Equal("Trip", ((ChatActivity)_device.CurrentActivity).SupportActionBar.Title);
        }

        [Fact]
        public void AnnouncementInAOneToOneChat_OpensFromTheChat()
        {
            LoggedIn("13800000241");
            var bob = OtherUser("13800000242");
            ChatTests.MakeFriends(bob, Main.Client, "13800000241");
            // In a one-to-one chat the session is the receiver's uid with UidType.User, so
            // ChatGroup_ID is 0.
            Announce(bob, Main.Client.Uid, UidType.User, "Trip", Main.Client.Uid);
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("User 13800000242 | [知会]Trip")));
            _device.Tap("User 13800000242");
            _device.Tap("Trip");
            Assert.IsType<ChatActivity>(_device.CurrentActivity);
            // The opened chat shows the announcement's card with its title and a reply button.
            Assert.Equal("Trip", ((Android.Widget.TextView)_device.Find("AnnouncementTitle")).Text);
            Assert.NotNull(_device.Find("ReplyButton"));

            // One posted here but sent to somebody else is not the user's: tapping it keeps the chat
            _device.Back();
            // This one's receiver is a third user, so the app's user has no announcement to open.
            Announce(bob, Main.Client.Uid, UidType.User, "Outing", OtherUser("13800000243").Uid);
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("Outing")));
            _device.Tap("Outing");
            // The title is still the sender's name, so the app stayed in the one-to-one chat.
            Assert.Equal("User 13800000242", ((ChatActivity)_device.CurrentActivity).SupportActionBar.Title);
        }

        [Fact]
        public void Responses_ShowWhoConfirmed_AndWhoDidNot()
        {
            var others = InGroup("13800000231", out long group, "13800000232", "13800000233");
            var (bob, carol) = (others[0], others[1]);
            // The app's user announces to both members.
            var z = Announce(Main.Client, group, UidType.ChatGroup, "Trip", bob.Uid, carol.Uid);
            // Bob's client must hold the announcement before it can acknowledge it.
            ChatTests.WaitFor(() => bob.GetAnnouncementById(z.ZhihuiID) != null);
            // Only Bob confirms, so Carol stays unanswered.
            bob.AcknowledgeAnnouncement(z.ZhihuiID);
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("| Trip |")));
            _device.Tap("知会");
            _device.TapItem("ReloadableTable", 0);
            // ViewResponses opens the list of each receiver's response.
            _device.Tap("ViewResponses");
            Assert.IsType<AnnouncementResponses>(_device.CurrentActivity);
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("User 13800000232 | Confirmed")));
            Assert.Contains("User 13800000233 | No answer yet", _device.Screen());

            // Tapping a receiver in the list opens that user's profile.
            _device.Tap("User 13800000233");
            Assert.IsType<Bellanex.Client.AndroidClient.Activities.UserInfo>(_device.CurrentActivity);
            Assert.Contains("User 13800000233", _device.Screen());
        }
    }
}
