/*
 * Unit tests of HomePage, the list of conversation entries, over a real SQLite file in a temp
 * folder, without the app or server. The constructor creates the tables and the announcements
 * folder row. Receive passes each message through GetContentFromMessage and OnNewMessage, and Save
 * writes pending changes. Item reads back through a new HomePage on the same connection, so its
 * assertions show what was stored, not only what _home holds in memory. Session type 0 is used for
 * the friend and 1 for groups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Newtonsoft.Json;
using SQLite;
using Xunit;

namespace Bellanex.Tests
{
    public class HomePageTests : IDisposable
    {
        /// <summary>
        /// Uids and a group id; uid 3 is used inline as another group member.
        /// </summary>
        const long Me = 1, Friend = 2, Group = 30;

        readonly string _folder = Path.Combine(Path.GetTempPath(), "homepage-" + Guid.NewGuid().ToString("N"));
        readonly SQLiteConnection _db;
        readonly HomePage _home;

        public HomePageTests()
        {
            Directory.CreateDirectory(_folder);
            _db = new SQLiteConnection(Path.Combine(_folder, "vm.db"));
            // The tables and the announcements folder as ViewModelClient.InitTables makes them.
            _db.CreateTable<HomePageItem>();
            _db.CreateTable<UserInfo>();
            _db.CreateTable<ChatGroupInfo>();
            _db.CreateTable<School>();
            // The announcements folder row exists from the start with TypedID -1, which is how
            // Item later finds it.
            _db.Insert(new HomePageItem { Type = (int)HomeItemType.FolderAnnouncements, TypedID = -1, Title = "知会", IsScoreHighlight = true, UpdateTime = 1 });
            // Ann supplies the friend's title; no group info row is inserted.
            _db.Insert(new UserInfo { Uid = Friend, OriginalDisplayName = "Ann" });
            _home = new HomePage(_db) { MyUid = Me };
        }

        public void Dispose()
        {
            _db.Dispose();
            // An IOException while deleting is ignored, so cleanup never fails a test.
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Builds a text message whose session defaults to the friend with session type 0.
        /// </summary>
        static SQLiteChatMessage Text(long sender, long time, string text, long session = Friend, byte sessionType = 0)
        {
            return new SQLiteChatMessage { SenderID = sender, SessionID = session, SessionType = sessionType, TimeStamp = time, Content = text };
        }

        void Receive(SQLiteChatMessage m, bool countAsUnread = true)
        {
            // The preview text comes from the message first; the message then counts as unread
            // unless countAsUnread is false.
            _home.OnNewMessage(m.SessionID, m.SessionType, _home.GetContentFromMessage(m), m, countAsUnread);
        }

        HomePageItem Item(long id, int type = 0)
        {
            // A new HomePage sees only saved rows. The folder's nested items are added because
            // announcement groups live there rather than at the top.
            return new HomePage(_db).GetHomePageItems().Concat(new HomePage(_db).GetNestedItems(HomeItemType.FolderAnnouncements))
                .Single(x => x.TypedID == id && x.Type == type);
        }

        /// <summary>
        /// Two unread messages give a score of 2 with preview "there" at time 200. The user's own
        /// message at 300 updates the preview and time but leaves the score at 2.
        /// </summary>
        [Fact]
        public void MessagesCreateAndUpdateTheirConversation()
        {
            Receive(Text(Friend, 100, "hi"));
            Receive(Text(Friend, 200, "there"));
            // ShouldSave turns true after changes and false again after Save.
            Assert.True(_home.ShouldSave);
            _home.Save();
            var item = Item(Friend);
            Assert.Equal(("Ann", "there", 200L, 2), (item.Title, item.Content, item.UpdateTime, item.Score));

            // My own message replaces the preview but is not unread.
            Receive(Text(Me, 300, "bye"), false);
            _home.Save();
            item = Item(Friend);
            Assert.Equal(("bye", 300L, 2), (item.Content, item.UpdateTime, item.Score));
            Assert.Equal(2, _home.GetTotalUnread());
            Assert.False(_home.ShouldSave);
        }

        /// <summary>
        /// The friend's 1 unread plus the group's 2 makes 3. Turning off the group's highlight
        /// drops its 2 from the total, leaving 1.
        /// </summary>
        [Fact]
        public void ReadingResetsTheBadgeAndMutedSessionsAreNotCounted()
        {
            Receive(Text(Friend, 100, "a"));
            Receive(Text(3, 110, "b", Group, 1));
            Receive(Text(3, 120, "c", Group, 1));
            Assert.Equal(3, _home.GetTotalUnread());

            _home.SetHighlight(Group, 1, false);
            Assert.Equal(1, _home.GetTotalUnread());

            // Reading the friend's session, with the user's message at 130, resets its badge.
            _home.ResetItemBadgeAndRead(Friend, 0, Text(Me, 130, null));
            _home.Save();
            Assert.Equal(0, Item(Friend).Score);
            // ClearHomePageItemScore returns true the first time and false when called again on
            // the same cleared item.
            Assert.True(_home.ClearHomePageItemScore(Group, HomeItemType.GroupChat));
            Assert.False(_home.ClearHomePageItemScore(Group, HomeItemType.GroupChat));
            Assert.Equal(0, Item(Group, 1).Score);
        }

        [Fact]
        public void DraftKeepsItsPreviewOverMessagesAndTheListIsNewestFirst()
        {
            Receive(Text(Friend, 100, "hi"));
            // Priority 500 does not protect the friend's preview: "news" still replaces it.
            _home.SetHomePageItemContentPriority(Friend, 0, 500);
            Receive(Text(Friend, 150, "news"));
            Assert.Equal("news", _home.GetHomePageItem(Friend, 0, out _).Content);

            var draft = _home.NewHomePageItem(new SQLiteChatMessage { SessionID = Group, SessionType = 1 });
            draft.Content = "草稿:x";
            // A draft at priority 2000 keeps its text when a group message arrives at 300. The
            // entry's time still moves to 300, and the entry is first in the list at index 0.
            draft.ContentPriority = 2000;
            draft.UpdateTime = 200;
            _home.SetHomePageItem(draft);
            Receive(Text(3, 300, "later", Group, 1));
            Assert.Equal(("草稿:x", 300L), (Item(Group, 1).Content, _home.GetHomePageItem(Group, 1, out var index).UpdateTime));
            Assert.Equal(0, index);

            // CleanSession empties the friend's preview but leaves the draft. The list is newest
            // first, so the group at 300 precedes the friend at 150.
            _home.CleanSession(Group, 1);
            _home.CleanSession(Friend, 0);
            _home.Save();
            // The Type filter leaves the announcements folder row out of the comparison.
            Assert.Equal(new[] { (Group, "草稿:x"), (Friend, "") }, new HomePage(_db).GetHomePageItems()
                .Where(x => x.Type < 256).Select(x => (x.TypedID, x.Content)));
        }

        [Fact]
        public void DeletedItemLeavesTheListAndTheTable()
        {
            Receive(Text(Friend, 100, "hi"));
            _home.Save();
            // Deletion takes the item out of memory and out of the table without another Save.
            _home.DeleteHomePageItem(Friend, 0);
            Assert.DoesNotContain(_home.GetHomePageItems(), x => x.TypedID == Friend);
            Assert.DoesNotContain(new HomePage(_db).GetHomePageItems(), x => x.TypedID == Friend);
        }

        [Fact]
        public void AnnouncementGroupsLiveInTheFolder()
        {
            Receive(Text(3, 100, "x", Group, 1));
            // An announcement entry moves the group into the folder. Because RequiresConfirmation
            // is set, the expected preview is a fixed text instead of "secret".
            _home.CreateAnnouncementEntry(new ZhihuiInfo { ChatId = Group, Title = "Trip", Content = "secret", Timestamp = 100, RequiresConfirmation = true });
            Receive(Text(3, 200, "y", 31, 1));
            _home.CreateAnnouncementEntry(new ZhihuiInfo { ChatId = 31, Title = "Exam", Content = "Monday", Timestamp = 200 });

            // Nested items are newest first, so 31 at 200 comes before the group at 100. Each has
            // score 1 from its one message.
            Assert.Equal(new[] { (31L, "Exam", "Monday", 1), (Group, "Trip", "(因知会要求反馈,预览已隐藏)", 1) },
                new HomePage(_db).GetNestedItems(HomeItemType.FolderAnnouncements).Select(x => (x.TypedID, x.Title, x.Content, x.Score)));
            // Only the folder remains at the top. It carries score 2, the sum of both groups, and
            // the newest entry's preview and time.
            var folder = Assert.Single(_home.GetHomePageItems());
            Assert.Equal(((int)HomeItemType.FolderAnnouncements, 2, "Exam", 200L), (folder.Type, folder.Score, folder.Content, folder.UpdateTime));
            Assert.Equal(2, _home.GetTotalUnread());

            _home.DeleteHomePageItem(31, 1);
            // Deleting group 31 lowers the folder's score from 2 to 1.
            Assert.Equal(1, Item(-1, (int)HomeItemType.FolderAnnouncements).Score);
        }

        [Fact]
        public void PreviewTextOfEachKindOfMessage()
        {
            // Mentions are inserted at their positions: Ann at 0 and Bob at 4, just after "hi, ",
            // give "@Ann hi, @Bob see you".
            var at = new Interfaces.MessagePlainTextWithAt
            {
                PlainText = "hi, see you",
                Uids = new List<Interfaces.MentionAtLocation>
                {
                    new Interfaces.MentionAtLocation { Position = 0, DispName = "Ann", Uid = Friend },
                    new Interfaces.MentionAtLocation { Position = 4, DispName = "Bob", Uid = 3 },
                }
            };
            // A message of Type 2 is previewed by its Prompt.
            var system = new SQLiteChatMessage { Type = 2, Content = JsonConvert.SerializeObject(new Interfaces.SystemNotificationMessage { Prompt = "Ann joined" }) };
            var file = new MessageFileBundle { Files = new List<UserFile> { new UserFile { Name = "a.pdf" } } };

            // Each kind gets its own preview. Content that is not valid JSON yields a fixed
            // fallback text instead of an exception.
            Assert.Equal(new[] { "@Ann hi, @Bob see you", "Ann joined", "[图片]", "[文件]a.pdf", "[当前版本不支持此消息格式]" }, new[]
            {
                new SQLiteChatMessage { CompositedContent = (byte)Interfaces.CompositedMessageType.MessagePlainTextWithAt, Content = JsonConvert.SerializeObject(at) },
                system,
                new SQLiteChatMessage { CompositedContent = (byte)Interfaces.CompositedMessageType.MessageImage, Content = "{}" },
                new SQLiteChatMessage { CompositedContent = (byte)Interfaces.CompositedMessageType.MessageFileBundle, Content = JsonConvert.SerializeObject(file) },
                new SQLiteChatMessage { CompositedContent = (byte)Interfaces.CompositedMessageType.MessageFileBundle, Content = "not json" },
            }.Select(_home.GetContentFromMessage));
        }
    }
}
