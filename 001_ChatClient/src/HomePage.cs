/*
 * Keeps the home-page session rows in memory, loaded once from the HomePageItem table, and updates
 * their preview text, time, unread score and folder totals as messages and settings change. Every
 * mutation runs under a lock on _items and records the touched rows in _changed, and Save writes
 * only those rows in one transaction. Some methods save at once; OnNewMessage, CleanSession,
 * ResetItemBadgeAndRead and the priority and title setters only mark rows, leaving ShouldSave and
 * Save to the caller. Nested rows point to a folder row through ParentType and ParentID, and
 * UpdateFolder recomputes that folder from its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using SQLite;
using Bellanex.ChatClient.VM;

namespace Bellanex.ChatClient
{
    /// <summary>
    /// 首页会话列表，每个会话一项，保存在HomePage表中。
    /// </summary>
    public class HomePage
    {
        // 内容优先级：新内容的优先级不低于当前内容时才替换。草稿优先于消息。
        private const short MyMessagePriority = 500;
        /// <summary>
        /// A preview is replaced only while the current priority is at most 1000. An own message
        /// stores 500, so the next message still replaces it. A row at 1200, for example, keeps its
        /// content through any number of messages.
        /// </summary>
        private const short MessagePriority = 1000;

        private readonly SQLiteConnection _sqliteConnection;
        private readonly List<HomePageItem> _items;
        /// <summary>
        /// Rows modified since the last successful Save. Rows removed from _items are also dropped
        /// from here so they are not written back.
        /// </summary>
        private readonly HashSet<HomePageItem> _changed = new HashSet<HomePageItem>();

        public long MyUid { get; set; }

        public HomePage(SQLiteConnection connection)
        {
            _sqliteConnection = connection;
            // After construction the list is the source of truth; the table is written only by
            // Save and DeleteHomePageItem.
            _items = connection.Table<HomePageItem>().ToList();
        }

        public bool ShouldSave
        {
            get
            {
                lock (_items)
                    return _changed.Count > 0;
            }
        }

        public void Save()
        {
            lock (_items)
            {
                _sqliteConnection.RunInTransaction(() =>
                {
                    // Each changed row is inserted or replaced inside one transaction. If the
                    // transaction throws, Clear is skipped and the rows stay pending for the next
                    // Save.
                    foreach (var item in _changed)
                        _sqliteConnection.InsertOrReplace(item);
                });
                _changed.Clear();
            }
        }

        /// <summary>
        /// 首页显示的项目，最近更新的在前。
        /// </summary>
        public IEnumerable<HomePageItem> GetHomePageItems()
        {
            // Top-level rows are the ones whose ParentType is HomeItemType.None.
            return GetNestedItems(HomeItemType.None);
        }

        /// <summary>
        /// 收在某个文件夹项目下的项目，最近更新的在前。
        /// </summary>
        public IEnumerable<HomePageItem> GetNestedItems(HomeItemType folder)
        {
            lock (_items)
                return _items.Where(x => x.ParentType == (int)folder).OrderByDescending(x => x.UpdateTime).ToList();
        }

        public HomePageItem GetHomePageItem(long id, byte type, out int index)
        {
            lock (_items)
            {
                var item = Find(id, type);
                // The index is the position among rows with the same parent in newest-first order,
                // or -1 when the row is missing; the nested lock is reentrant.
                index = item == null ? -1 : GetNestedItems((HomeItemType)item.ParentType).ToList().IndexOf(item);
                return item;
            }
        }

        public HomePageItem NewHomePageItem(SQLiteChatMessage m)
        {
            lock (_items)
            {
                // A new row starts highlighted, with an empty preview and a title looked up by
                // session type. It has no parent and is only marked, not saved.
                var item = new HomePageItem
                {
                    Type = m.SessionType,
                    TypedID = m.SessionID,
                    Title = GetTitle(m.SessionID, m.SessionType),
                    Content = string.Empty,
                    IsScoreHighlight = true,
                    UpdateTime = m.TimeStamp
                };
                _items.Add(item);
                _changed.Add(item);
                return item;
            }
        }

        public void SetHomePageItem(HomePageItem item)
        {
            lock (_items)
            {
                var old = Find(item.TypedID, item.Type);
                // When a different instance is passed in, the old one, possibly null, is removed
                // from both collections and the new one takes its place. The row is saved at once.
                if (old != item)
                {
                    _items.Remove(old);
                    _changed.Remove(old);
                    _items.Add(item);
                }
                _changed.Add(item);
                UpdateFolder(item);
                Save();
            }
        }

        public void DeleteHomePageItem(long id, int type)
        {
            lock (_items)
            {
                var item = Find(id, type);
                if (item == null)
                    return;
                _items.Remove(item);
                _changed.Remove(item);
                // Deleted straight from the table because Save only upserts. UpdateFolder runs
                // after the removal so the folder total no longer counts this row.
                _sqliteConnection.Table<HomePageItem>().Delete(x => x.Type == type && x.TypedID == id);
                UpdateFolder(item);
                Save();
            }
        }

        /// <summary>
        /// 会话收到或发出一条消息：没有项目时新建，按优先级替换预览内容，更新时间并累计未读数。
        /// </summary>
        public void OnNewMessage(long sessionId, byte sessionType, string content, SQLiteChatMessage m, bool countAsUnread = true)
        {
            lock (_items)
            {
                // A missing session is created from a stub message whose TimeStamp is 0, so
                // UpdateTime starts at 0 and takes m.TimeStamp on the Max below.
                var item = Find(sessionId, sessionType) ?? NewHomePageItem(new SQLiteChatMessage
                {
                    SessionID = sessionId,
                    SessionType = sessionType
                });
                bool mine = m.SenderID == MyUid;
                // Example: a row at 500 or 1000 takes the new content. Sending it yourself sets
                // 500, otherwise 1000.
                if (item.ContentPriority <= MessagePriority)
                {
                    item.Content = content;
                    item.ContentPriority = mine ? MyMessagePriority : MessagePriority;
                }
                // Max keeps the time from moving backward when an older message arrives late.
                item.UpdateTime = Math.Max(item.UpdateTime, m.TimeStamp);
                // Messages sent by MyUid never raise the unread count.
                if (countAsUnread && !mine)
                    item.Score++;
                _changed.Add(item);
                UpdateFolder(item);
            }
        }

        public void SetHomePageItemContentPriority(long id, byte type, short priority)
        {
            lock (_items)
            {
                var item = Find(id, type);
                if (item == null)
                    return;
                // Only marked: the row is neither saved nor re-aggregated into its folder.
                item.ContentPriority = priority;
                _changed.Add(item);
            }
        }

        /// <summary>
        /// 在其他设备上已读：清除未读数。
        /// </summary>
        public void ResetItemBadgeAndRead(long id, int type, SQLiteChatMessage m)
        {
            lock (_items)
            {
                var item = Find(id, type);
                // Nothing is marked when the row is missing or already has no unread messages.
                if (item == null || item.Score == 0)
                    return;
                item.Score = 0;
                _changed.Add(item);
                UpdateFolder(item);
            }
        }

        /// <summary>
        /// 清除未读数，有未读时返回true。
        /// </summary>
        public bool ClearHomePageItemScore(long id, HomeItemType type)
        {
            lock (_items)
            {
                var item = Find(id, (int)type);
                // Returns false without saving when there is nothing to clear.
                if (item == null || item.Score == 0)
                    return false;
                item.Score = 0;
                _changed.Add(item);
                UpdateFolder(item);
                Save();
                return true;
            }
        }

        /// <summary>
        /// 未读数是否醒目显示并计入总数（会话静音时不醒目）。
        /// </summary>
        public HomePageItem SetHighlight(long id, int type, bool highlight)
        {
            lock (_items)
            {
                var item = Find(id, type);
                if (item == null)
                    return null;
                // A muted row stops counting toward its folder total and toward GetTotalUnread.
                // The change is saved immediately.
                item.IsScoreHighlight = highlight;
                _changed.Add(item);
                UpdateFolder(item);
                Save();
                return item;
            }
        }

        public int GetTotalUnread()
        {
            lock (_items)
                return _items.Where(x => x.IsScoreHighlight && x.Type < (int)HomeItemType.FolderGeneral).Sum(x => x.Score);
        }

        /// <summary>
        /// 本地消息记录被清除：清除预览和未读数，保留草稿。
        /// </summary>
        public void CleanSession(long id, byte type)
        {
            lock (_items)
            {
                var item = Find(id, type);
                if (item == null)
                    return;
                // Content above message priority (a draft) is kept. Message previews are cleared
                // and the priority reset to 0, so the next message shows again.
                if (item.ContentPriority <= MessagePriority)
                {
                    item.Content = string.Empty;
                    item.ContentPriority = 0;
                }
                item.Score = 0;
                _changed.Add(item);
                UpdateFolder(item);
            }
        }

        public void RemarkNameChanged(long id, byte type)
        {
            lock (_items)
            {
                var item = Find(id, type);
                if (item == null)
                    return;
                // GetTitle returns null for types other than user, group and school, so the title
                // of such rows becomes null.
                item.Title = GetTitle(id, type);
                _changed.Add(item);
            }
        }

        /// <summary>
        /// 知会的讨论群收到知会文件夹下。
        /// </summary>
        public void CreateAnnouncementEntry(ZhihuiInfo z)
        {
            lock (_items)
            {
                var item = Find(z.ChatId, (int)HomeItemType.GroupChat) ?? NewHomePageItem(new SQLiteChatMessage
                {
                    SessionID = z.ChatId,
                    SessionType = (byte)HomeItemType.GroupChat
                });
                // Moves the group under the announcement folder row, found by Find(-1,
                // FolderAnnouncements); whatever parent it had before is replaced.
                item.ParentType = (int)HomeItemType.FolderAnnouncements;
                item.ParentID = -1;
                item.Title = z.Title;
                if (item.ContentPriority <= MessagePriority)
                    item.Content = z.RequiresConfirmation ? "(因知会要求反馈,预览已隐藏)" : z.Content;
                item.UpdateTime = Math.Max(item.UpdateTime, z.Timestamp);
                _changed.Add(item);
                UpdateFolder(item);
                Save();
            }
        }

        /// <summary>
        /// 消息在首页上的预览文字。
        /// </summary>
        public string GetContentFromMessage(SQLiteChatMessage m)
        {
            try
            {
                // Any non-plain message is read as a system notification whose Prompt is the
                // preview. A null result gives an empty string.
                if (m.Type != (byte)SQLiteChatMessage.DavyType.PLAIN_MESSAGE)
                    return JsonConvert.DeserializeObject<Interfaces.SystemNotificationMessage>(m.Content)?.Prompt ?? string.Empty;

                // Unknown composited types fall through to the unsupported-format text, the same
                // as JSON that fails to parse.
                switch (m.CompositedContent)
                {
                    case (byte)Interfaces.CompositedMessageType.PlainText:
                        return m.Content;
                    case (byte)Interfaces.CompositedMessageType.MessageImage:
                        return "[图片]";
                    case (byte)Interfaces.CompositedMessageType.Announcement:
                        return "[知会]" + JsonConvert.DeserializeObject<Interfaces.MessageZhihui>(m.Content)?.Title;
                    case (byte)Interfaces.CompositedMessageType.MessagePlainTextWithAt:
                        return ExpandAtMessage(JsonConvert.DeserializeObject<Interfaces.MessagePlainTextWithAt>(m.Content));
                    case (byte)Interfaces.CompositedMessageType.MessageMediaBundle:
                        var media = JsonConvert.DeserializeObject<MessageMediaBundle>(m.Content)?.Media;
                        // "[视频]" appears if any item is a video. "[图片]" is used otherwise,
                        // including when the media list is missing.
                        return media != null && media.Any(x => x.Type == MediaType.Video) ? "[视频]" : "[图片]";
                    case (byte)Interfaces.CompositedMessageType.MessageFileBundle:
                        // Only the first file's name is shown; with no files the result is just
                        // the tag.
                        return "[文件]" + JsonConvert.DeserializeObject<MessageFileBundle>(m.Content)?.Files?.FirstOrDefault()?.Name;
                    case (byte)Interfaces.CompositedMessageType.MessageVoice:
                        return "[语音]";
                }
            }
            catch (JsonException)
            {
            }
            return "[当前版本不支持此消息格式]";
        }

        /// <summary>
        /// 把@的人按位置插回文字中。
        /// </summary>
        public string ExpandAtMessage(Interfaces.MessagePlainTextWithAt m)
        {
            // A null text or a null mention list is treated as empty.
            var text = new StringBuilder(m.PlainText ?? string.Empty);
            // 相邻的@共用一个位置：后面的先插入
            foreach (var at in Enumerable.Reverse(m.Uids ?? new List<Interfaces.MentionAtLocation>()).OrderByDescending(x => x.Position))
                text.Insert(at.Position, "@" + at.DispName + " ");
            return text.ToString();
        }

        private HomePageItem Find(long id, int type)
        {
            // Returns the first match only; any further row with the same id and type is ignored.
            return _items.FirstOrDefault(x => x.TypedID == id && x.Type == type);
        }

        private string GetTitle(long id, int type)
        {
            // Only user, group and school sessions have titles looked up; every other type gets
            // null.
            switch ((HomeItemType)type)
            {
                case HomeItemType.User:
                    return _sqliteConnection.Find<UserInfo>(id)?.DisplayName;
                case HomeItemType.GroupChat:
                    return _sqliteConnection.Find<ChatGroupInfo>(id)?.Name;
                case HomeItemType.School:
                    return _sqliteConnection.Find<School>(id)?.DisplayName;
            }
            return null;
        }

        /// <summary>
        /// 文件夹项目显示其下项目的未读总数和最近的一项。
        /// </summary>
        private void UpdateFolder(HomePageItem item)
        {
            // Rows whose parent is not a row in the list, such as top-level rows, leave no folder
            // to update.
            var folder = Find(item.ParentID, item.ParentType);
            if (folder == null)
                return;
            // Children are matched on both the parent type and the parent id.
            var nested = _items.Where(x => x.ParentType == folder.Type && x.ParentID == folder.TypedID).ToList();
            // Muted children are excluded; children with 2 (highlighted) and 5 (muted) give the
            // folder 2.
            folder.Score = nested.Where(x => x.IsScoreHighlight).Sum(x => x.Score);
            var latest = nested.OrderByDescending(x => x.UpdateTime).FirstOrDefault();
            if (latest != null)
            {
                folder.Content = latest.Title;
                // Max keeps the folder time from moving backward, even after its newest child is
                // deleted.
                folder.UpdateTime = Math.Max(folder.UpdateTime, latest.UpdateTime);
            }
            _changed.Add(folder);
        }
    }
}
