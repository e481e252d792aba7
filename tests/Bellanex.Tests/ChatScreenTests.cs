/*
 * Drives the app's chat screens on the test device while friends act through ViewModelClient and
 * the stub server. Each test logs the app's user in, makes the other users its friends through
 * ChatTests.MakeFriends, and has a message arrive so that a conversation row exists to tap. Screen
 * text is polled with the device's WaitFor, and library state with ChatTests.WaitFor, since posts
 * are delivered asynchronously. Idle is called before reading or tapping rows that were just
 * updated.
 */
using System.Collections.Generic;
using System.Linq;
using AccessPoint.API.Models;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Interfaces;
using Xunit;
using ChatActivity = Bellanex.Client.AndroidClient.Activities.Chat;

namespace Bellanex.Tests
{
    /// <summary>
    /// As a user does them: the conversation list, one-to-one and group chat, message actions; the other party through the library
    /// </summary>
    public class ChatScreenTests : AppTestBase
    {
        /// <summary>The app's user logged in on the dashboard, and a friend of theirs through the library</summary>
        ViewModelClient LoggedInWithFriend(string mobile, string friendMobile)
        {
            LoggedIn(mobile);
            var friend = OtherUser(friendMobile);
            ChatTests.MakeFriends(friend, Main.Client, mobile);
            return friend;
        }

        /// <summary>
        /// Matches on the exact content, so surrounding spaces count.
        /// </summary>
        static bool HasMessage(ViewModelClient client, long session, UidType type, string text) =>
            client.GetSessionMessages(session, type).Any(m => m.Content == text);

        [Fact]
        public void ConversationList_ShowsTheLastMessageAndTheBadge_AndOpeningTheChatClearsIt()
        {
            var bob = LoggedInWithFriend("13800000051", "13800000052");
            bob.PostMessageAsync(bob.PreparePostMessage("first", Main.Client.Uid));
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("first"))); // each post goes on its own task: the order is the test's
            bob.PostMessageAsync(bob.PreparePostMessage("second", Main.Client.Uid));

            Assert.True(_device.WaitFor(() => _device.Screen().Contains("second")));
            // Lets the list settle, so the row read below carries the badge for both messages.
            _device.Idle();
            var line = _device.Screen().Split('\n').First(l => l.Contains("second"));
            // The row reads badge, name, last message and then further fields: two unread messages
            // give "2 |" in front.
            Assert.Contains("2 | User 13800000052 | second | ", line);

            _device.TapItem("ReloadableTable", 0);
            Assert.IsType<ChatActivity>(_device.CurrentActivity);
            _device.Back();
            // Opening the chat and coming back clears the unread count from the row.
            Assert.DoesNotContain("| 2 |", _device.Screen().Split('\n').First(l => l.Contains("second")));
        }

        [Fact]
        public void OneToOneChat_SendsAndReceivesText_AndRefusesAnEmptyOne()
        {
            var bob = LoggedInWithFriend("13800000061", "13800000062");
            bob.PostMessageAsync(bob.PreparePostMessage("hi there", Main.Client.Uid));
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("hi there")));
            _device.TapItem("ReloadableTable", 0);
            Assert.Equal("User 13800000062", ((ChatActivity)_device.CurrentActivity).SupportActionBar.Title);
            Assert.Contains("hi there", _device.Screen());

            // A text of spaces only is refused: an error is set on the editor.
            _device.Type("ReplyEditor", "   ");
            _device.Tap("ReplySend");
            Assert.NotNull(((TextView)_device.Find("ReplyEditor")).Error);

            _device.Type("ReplyEditor", "hello bob");
            _device.Tap("ReplySend");
            // Waits until the friend's client holds the reply in its one-to-one session with the
            // app's user.
            ChatTests.WaitFor(() => HasMessage(bob, Main.Client.Uid, UidType.User, "hello bob"));
            Assert.Contains("hello bob", _device.Screen());
        }

        [Fact]
        public void GroupChat_MentionsAMember_AndAMutedGroupBlocksPosting()
        {
            var bob = LoggedInWithFriend("13800000071", "13800000072");
            var carol = OtherUser("13800000073");
            // Bob creates the group with the app's user and Carol; the creator is not in the
            // member list.
            var group = bob.CreateGeneralGroup("Team", new List<APICreateGroupChatItem> { new APICreateGroupChatItem { Uid = Main.Client.Uid }, new APICreateGroupChatItem { Uid = carol.Uid } });
            bob.PostMessageAsync(bob.PreparePostMessage("welcome", group.GID, UidType.ChatGroup));
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("welcome")));
            _device.TapItem("ReloadableTable", 0);

            // Two members mentioned side by side keep their order, in the sender's chat and for the others
            _device.Type("ReplyEditor", "Read this @");
            // Typing "@" opens the member picker.
            Assert.IsType<SelectGroupMember>(_device.CurrentActivity);
            _device.Tap("User 13800000072");
            _device.Tap("User 13800000073");
            _device.Menu("SelectionConfirm");
            // Each picked member is inserted as "@Name " in the order tapped, after the typed
            // text.
            const string text = "Read this @User 13800000072 @User 13800000073 ";
            Assert.Equal(text, ((TextView)_device.Find("ReplyEditor")).Text);
            _device.Tap("ReplySend");
            // Carol gets a message tagged MessagePlainTextWithAt rather than plain text.
            ChatTests.WaitFor(() => carol.GetSessionMessages(group.GID, UidType.ChatGroup).Any(m => m.CompositedContent == (byte)CompositedMessageType.MessagePlainTextWithAt));
            var mention = carol.GetSessionMessages(group.GID, UidType.ChatGroup).First(m => m.CompositedContent == (byte)CompositedMessageType.MessagePlainTextWithAt);
            // ExpandAtMessage rebuilds the mention text from the message's JSON; it must equal
            // what the sender typed.
            Assert.Equal(text, carol.MyHomePage.ExpandAtMessage(Newtonsoft.Json.JsonConvert.DeserializeObject<MessagePlainTextWithAt>(mention.Content)));
            Assert.Contains(text, _device.Screen());

            // Bob, the creator, restricts messaging in the group through the web API with his own
            // session.
            WebApis.ChatGroupSetReject(group.GID, true, bob.Uid, bob.SessionKey);
            _device.Back();
            // The app's local cache of the group has to show the restriction before the chat is
            // opened again.
            ChatTests.WaitFor(() => Main.Client.GetChatGroupInfoFromLocalCache(group.GID).IsMessagingRestricted);
            _device.TapItem("ReloadableTable", 0);
            // A restricted group shows a blocked note instead of the editor.
            Assert.Null(_device.Find("ReplyEditor"));
            Assert.NotNull(_device.Find("ChatBlockedNote"));
        }

        [Fact]
        public void MessageActions_ForwardToAContact_AndRecallOwnMessage()
        {
            var bob = LoggedInWithFriend("13800000081", "13800000082");
            var carol = OtherUser("13800000083");
            // Carol is also a friend, so she is listed under contacts when forwarding.
            ChatTests.MakeFriends(carol, Main.Client, "13800000081");
            bob.PostMessageAsync(bob.PreparePostMessage("pass it on", Main.Client.Uid));
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("pass it on")));
            _device.TapItem("ReloadableTable", 0);

            // A long tap on a message opens its actions.
            _device.LongTap("pass it on");
            _device.Menu("ActionForward");
            Assert.IsType<SelectRecipients>(_device.CurrentActivity);
            _device.Menu("RecipientsNavContacts");
            _device.Tap("User 13800000083");
            _device.Menu("SelectionConfirm");
            // The forwarded copy reaches Carol from the app's user, so her session is keyed by the
            // app user's uid.
            ChatTests.WaitFor(() => HasMessage(carol, Main.Client.Uid, UidType.User, "pass it on"));

            _device.Type("ReplyEditor", "oops");
            _device.Tap("ReplySend");
            ChatTests.WaitFor(() => HasMessage(bob, Main.Client.Uid, UidType.User, "oops"));
            // Lets the chat show the sent message before it is long-tapped.
            _device.Idle();
            _device.LongTap("oops");
            _device.Menu("ActionUndo");
            _device.Tap(_device.Resources.String(Resource.String.lbl_confirm));
            // Confirming the recall removes the message from the friend's session as well as from
            // the screen.
            ChatTests.WaitFor(() => !HasMessage(bob, Main.Client.Uid, UidType.User, "oops"));
            Assert.DoesNotContain("oops", _device.Screen());
        }
    }
}
