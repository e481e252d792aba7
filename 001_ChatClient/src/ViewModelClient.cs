using System;
using System.Collections;
using SQLite;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Bellanex.Chat.Common.Protocol;
using System.IO;
using AccessPoint.API;
using AccessPoint.API.Models;
using AccessPoint.API.V1.Models;
using System.Net.Sockets;
using System.Threading.Tasks.Dataflow;
using System.Linq;
using Bellanex.ChatClient.VM;
using System.Diagnostics;
using System.Net.Http;
using Bellanex.ChatClient.SQLite;

namespace Bellanex.ChatClient
{
    /// <summary>
    /// Also acts as the credential provider for the HTTP API client built on login: it passes
    /// itself to DYHAuthenticationCredentials, so each request reads the current id and session key
    /// from the two explicit interface members below.
    /// </summary>
    public class ViewModelClient : IDisposable, AccessPoint.WebAPI.IDYHCredentialProvider
	{
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();		

        /// <summary>
        /// Coarse state for the UI: FireEvent maps the socket client status onto it for
        /// ConnectionChanged, and the login paths set LoginFailed or LoginFailedWithMessage, the
        /// latter paired with StatusMessage.
        /// </summary>
        public ViewModelClientStatus Status;
        public string StatusMessage;

        /// <summary>
        /// Reads Uid, which throws InvalidOperationException while no id has been learned yet; the
        /// id is passed on as decimal text.
        /// </summary>
        string AccessPoint.WebAPI.IDYHCredentialProvider.UserID => Uid != 0 ? $"{Uid}" : null;

        /// <summary>
        /// Session key bytes held by the socket client, Base64-encoded for the HTTP credentials;
        /// null while the client holds no key.
        /// </summary>
        string AccessPoint.WebAPI.IDYHCredentialProvider.SessionKey => SessionKey != null ? Convert.ToBase64String(SessionKey) : null;

        public AccessPoint.WebAPI.AccessPointAPI AccessPointClient { get; private set; }

        /// <summary>
        /// Largest InstanceReceiveTime seen from the server, mirrored in ts.txt by
        /// SetLastMessageTimestamp. Connect reads it back and passes it to the socket client, and
        /// OnNewMessages marks non-system messages newer than it as Delivered.
        /// </summary>
        public long CurrentTimestamp;
        /// <summary>
        /// Name of the per-user folder under &lt;root&gt;/UD that holds vm.db, ts.txt and
        /// login.data. When blank it is read lazily from UserDataDir.txt; GetUserDataDirectory
        /// throws if that file is absent or empty, so this getter can throw before any login has
        /// saved a directory.
        /// </summary>
        public string CurrentUserDataDirectory
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_CurrentUserDataDirectory))
                {
                    _CurrentUserDataDirectory = GetUserDataDirectory();
                }
                return _CurrentUserDataDirectory;
            }
            set
            {
                _CurrentUserDataDirectory = value;
            }
        }
        public string _CurrentUserDataDirectory;
        /// <summary>
        /// Signature of NewEvent. The arg varies per event type, e.g. the new ViewModelClientStatus
        /// for ConnectionChanged, the list of stored messages for SessionUpdate, or an ObjectID
        /// naming the affected session for MessageDeleted and MessageRejected.
        /// </summary>
        public delegate void EventNotification(ViewModelClient client, ViewModelEventType eventtype, object arg);
        public event EventNotification NewEvent;
        /// <summary>
        /// Delivery pipeline: an ActionBlock with default options runs _PostMessage for one queued
        /// message at a time, so a message that is still retrying delays every message queued
        /// behind it.
        /// </summary>
        private ActionBlock<SendingQueue> _SendingQueue;
        /// <summary>
        /// Signalled by UpdateMyMessage when the server echoes one of our messages back;
        /// _PostMessage resets it before each send attempt and waits up to 2 seconds on it.
        /// </summary>
        private ManualResetEvent MyMessageSent;

        /// <summary>
        /// Socket-level client that owns the connection, the server-assigned Uid and the session
        /// key; Dispose sets it to null.
        /// </summary>
        public ChatClient _chatClient;

        //0 for not connected, else is the FileTime of the last connection.
        public long LastConnectTime;
        /// <summary>
        /// Ids of messages marked read and not yet reported. MessageRead appends under a lock on
        /// the list and SendMessageReadStatus drains it, so ids read in a burst reach the server in
        /// one request.
        /// </summary>
        private List<long> MessageReadList;
        private ActionBlock<long> MessageReadTaskQueue;

        /// <summary>
        /// Created by OpenSQLite on the same connection and null until then, so every method that
        /// touches the home page needs the database opened first.
        /// </summary>
        public HomePage MyHomePage;
        IPlatformInfo _platformInfo;
        long _Uid;
        /// <summary>
        /// Count of consecutive connection trouble: the ShouldDisconnected handler stops scheduling
        /// reconnects once it reaches 5, the server-requested disconnect only reconnects while it
        /// is below 3, and a successful login resets it to 0.
        /// </summary>
        private int CumulativeConnectFail;
        /// <summary>
        /// Local User ID. Throws if not yet known.
        /// </summary>
        public long Uid
        {
            // Caches the id from the socket client on the first non-zero read and throws while
            // both are 0. Connect seeds _Uid from the saved login, so the id is known before the
            // server confirms it.
            get
            {
                if (_Uid == 0)
                {
                    if (_chatClient.Uid == 0)
                        throw new InvalidOperationException("Uid==0");
                    _Uid = _chatClient.Uid;
                }

                return _Uid;
            }
        }
        public byte[] SessionKey => _chatClient.SessionKey;
        SQLiteConnection _sqliteConnection;        

        /// <summary>
        /// Builds the socket client from the platform's device info and wires its events. The
        /// database is not opened here: OpenSQLite runs during Connect, and the methods using
        /// _sqliteConnection or MyHomePage depend on that having happened.
        /// </summary>
        public ViewModelClient(IPlatformInfo info)
        {
            _platformInfo = info;            
            _chatClient = new ChatClient(_platformInfo.GetClientDeviceInfo());
            _chatClient.OnNewEvent += _chatClient_OnNewEvent;            
            _SendingQueue = new ActionBlock<SendingQueue>(_PostMessage);
            MyMessageSent = new ManualResetEvent(false);
            MessageReadList = new List<long>();
            MessageReadTaskQueue = new ActionBlock<long>(SendMessageReadStatus);
        }

        /// <summary>
        /// Opens or creates &lt;root&gt;/UD/&lt;user dir&gt;/vm.db while holding the lock on this
        /// object. A second call returns at once when a connection already exists, which is why
        /// Connect can call it on every reconnect.
        /// </summary>
        public void OpenSQLite()
        {
            lock (this)
            {
                if (_sqliteConnection != null)
                    return ;

                var dbFile = System.IO.Path.Combine(
                _platformInfo.GetRootFolder(),
                    "UD",
                    CurrentUserDataDirectory,
                    @"vm.db");

                // The existence check decides between creating the schema and migrating an
                // existing file; it has to happen before the connection is opened, because the
                // Create flag makes the file appear.
                bool fresh = !File.Exists(dbFile);
                if (fresh)
                {
                    //Make sure the end folder is created (hierarchically).
                    Directory.CreateDirectory(System.IO.Path.Combine(_platformInfo.GetRootFolder(), "UD", CurrentUserDataDirectory));                    
                }                
                // FullMutex opens SQLite in serialized mode so this one connection can be shared
                // by the event, queue and thread pool threads used here; the trailing true is
                // sqlite-net's store-DateTime-as-ticks option.
                _sqliteConnection = new SQLiteConnection(dbFile, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex, true);

                if (fresh)
                    InitTables();
                else
                {
                    var migration = new SQLite.DatabaseMigration(_sqliteConnection.DatabasePath);
                    // Existing files are brought to the current schema; a false result aborts the
                    // open with an exception before the home page is built.
                    if (!migration.Migrate())
                        throw new Exception("Database migration failed.");
                }
                MyHomePage = new HomePage(_sqliteConnection);
            }
        }

        /// <summary>
        /// Same path OpenSQLite uses; reading CurrentUserDataDirectory can throw when no directory
        /// has been saved yet.
        /// </summary>
        public string GetDBFilePath()
        {
            var dbFile = System.IO.Path.Combine(
                    _platformInfo.GetRootFolder(),
                    "UD",
                    CurrentUserDataDirectory,
                    @"vm.db");

            return dbFile;
        }

        /// <summary>
        /// Closes the connection first so the file is not held open, then deletes vm.db. Errors in
        /// both steps are swallowed, so a caller cannot tell from this method whether the file is
        /// gone.
        /// </summary>
        public void DeleteDBfile()
        {
            try
            {
                _sqliteConnection?.Dispose();
                _sqliteConnection = null;
            }
            catch { }

            try
            {
                var dbFile = System.IO.Path.Combine(
                        _platformInfo.GetRootFolder(),
                        "UD",
                        CurrentUserDataDirectory,
                        @"vm.db");
                File.Delete(dbFile);
            }
            catch { }
        }

        /// <summary>
        /// Creates the schema for a brand-new database. The user_version is set to the latest
        /// migration version first, so that OpenSQLite's migration step treats this file as current
        /// the next time it is opened.
        /// </summary>
        void InitTables()
        {
            try
            {
                lock (_sqliteConnection)
                {
                    _sqliteConnection.SetUserVersion(SQLite.DatabaseMigration.LatestVersion);

                    _sqliteConnection.CreateTable<HomePageItem>();
                    _sqliteConnection.CreateTable<SQLiteChatMessage>();
                    _sqliteConnection.CreateTable<ContactItem>();
                    _sqliteConnection.CreateTable<PromptNum>();
                    _sqliteConnection.CreateTable<AddFriendsRequest>();
                    _sqliteConnection.CreateTable<UserInfo>();
                    _sqliteConnection.CreateTable<MessageSequence>();

                    _sqliteConnection.CreateTable<SendingQueue>();
                    _sqliteConnection.CreateTable<School>();
                    _sqliteConnection.CreateTable<ChatGroupInfo>();
                    _sqliteConnection.CreateTable<Draft>();

                    _sqliteConnection.CreateTable<ZhihuiInfo>();
                    _sqliteConnection.CreateTable<AnnouncementUserResponse>();

                    _sqliteConnection.CreateTable<GroupMember>();
                    _sqliteConnection.CreateTable<Version>();

                    // Seeds the fixed home page entry for the virtual announcement session,
                    // identified by TypedID -1 and starting with IsScoreHighlight on.
                    _sqliteConnection.Insert(new HomePageItem
                    {
                        Type = (int)HomePageItem.DavyType.VIRTUAL_SESSION_ANNOUNCEMENT,
                        TypedID = -1,
                        Title = "知会",
                        Content = "您收到的知会将被收集到这里",
                        IsScoreHighlight = true,
                        UpdateTime = DateTime.Now.ToFileTimeUtc()
                    });

                    // Initial sync stamps: Contacts and Schools start at 0, so
                    // UpdateContactsListStatus and UpdateSchoolListStatus refresh on their first
                    // call with any positive request time. Those methods look this row up by the
                    // database user_version.
                    _sqliteConnection.Insert(new Version
                    {
                        Release = 6,
                        Database = DateTime.Now.ToFileTimeUtc(),
                        Contacts = 0,
                        Groups = 0,
                        Schools = 0
                    });
                }
            }
            catch (Exception ex)
            {
                // On any failure the half-built file is removed, so the next OpenSQLite sees no
                // file and runs a fresh init rather than migrating an incomplete one; the
                // exception text is carried into the new message.
                DeleteDBfile();
                throw new InvalidOperationException("Failed to initialize SQLite. " + ex.Message);
            }
        }
        
        #region Client communitcation
        /// <summary>
        /// Releases the socket client and the database and flushes NLog's buffered entries; both
        /// fields are nulled after disposal.
        /// </summary>
        public void Dispose()
        {
            _chatClient?.Dispose();
            _chatClient = null;
            _sqliteConnection?.Dispose();
            _sqliteConnection = null;

            NLog.LogManager.Flush();
        }

        /// <summary>
        /// Translates socket client events into local state and ViewModel events. Exceptions are
        /// logged rather than thrown back into the client, and the reconnects for Error and
        /// ShouldDisconnected run on the thread pool so this handler does not wait for them.
        /// </summary>
        private void _chatClient_OnNewEvent(ChatClient client, ClientEventType eventtype, object arg)
        {
            try
            {
                switch (eventtype)
                {
                    case ClientEventType.Loggedin:
                        {
                            // Builds the HTTP API base address from the connected server and the
                            // configured API port, choosing https when APIUseTls is set.
                            int apiport = _chatClient.cfg.APIPort;
                            string protocal = null;
                            if (!_chatClient.cfg.APIUseTls) //Default
                            {
                                protocal = "http";
                                WebApis.ServerAddr = $"http://{_chatClient.ConnectedServer}:{apiport}";
                            }
                            else
                            {
                                protocal = "https";
                            }
                            string ip = null;
                            if (_chatClient.ConnectedServer.AddressFamily == AddressFamily.InterNetworkV6)
                            {
                                ip = "[" + _chatClient.ConnectedServer.ToString() + "]";
                            }
                            else
                            {
                                ip = _chatClient.ConnectedServer.ToString();
                            }
                            WebApis.ServerAddr = $"{protocal}://{ip}:{apiport}";
                            // Rebuilt on every login so the API client targets the server actually
                            // connected to; it reads the id and key through this class's
                            // credential provider members.
                            AccessPointClient = new AccessPoint.WebAPI.AccessPointAPI(
                                new Uri(WebApis.ServerAddr), new AccessPoint.WebAPI.DYHAuthenticationCredentials(this));
                            CumulativeConnectFail = 0;

                            // Re-registers the push token saved by SetDeviceToken with the server
                            // for this new session, when a non-blank token exists.
                            var dpi = GetDeviceToken();
                            if (dpi != null && !string.IsNullOrWhiteSpace(dpi.DeviceToken))
                                WebApis.UpdatePushInfo(_chatClient.DeviceID, dpi.Provider, dpi.DeviceToken, dpi.Platform, _chatClient.Uid, _chatClient.SessionKey);

                            MyHomePage.MyUid = Uid;
                        }
                        break;
                    case ClientEventType.ClientStatusChanged:
                        FireEvent(this, ViewModelEventType.ConnectionChanged, arg);
                        break;
                    case ClientEventType.NewMessage:
                        var msg = arg as SyncResponseMessage;
                        OnNewMessages(msg);
                        break;
                    case ClientEventType.Error:
                        var emsg = arg as ErrorProtocolMessage;
                        // Error code 7 triggers a background forced reconnect while fewer than 3
                        // failures have accumulated, and the error is not reported; otherwise the
                        // error's text becomes StatusMessage and listeners get an Error event.
                        if (emsg.ErrCode == 7 && CumulativeConnectFail < 3) //Server asked to disconnect. Reconnect.
                        {
                            Task.Run(() => { ReConnect(true); });
                            return;
                        }
                        StatusMessage = emsg.ErrorMessageInSimpleChinese;
                        Status = ViewModelClientStatus.LoginFailedWithMessage;
                        FireEvent(this, ViewModelEventType.Error, arg);
                        break;
                    case ClientEventType.ShouldDisconnected:
                        // Backs off linearly before reconnecting: on the 1st to 4th consecutive
                        // request the delays are 200, 400, 600 and 800 ms; from the 5th on nothing
                        // is scheduled until the counter is reset, e.g. by a successful login or
                        // by CheckConnection.
                        CumulativeConnectFail++;
                        if (CumulativeConnectFail < 5)
                        {
                            Task.Run(async () =>
                            {
                                await Task.Delay(CumulativeConnectFail * 200);
                                ReConnect(true);
                            });
                        }
                        break;
                    // Drops the cached server list in connection.data; a boolean false argument
                    // also forces an immediate reconnect on this thread, which then falls back to
                    // the bundled config.
                    case ClientEventType.ShouldCleanIPCache:
                        DeleteCachedClientConfig();
                        if (arg != null && !(bool)arg)
                            ReConnect(true);
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, @"Error handling ChatClient event.");
            }
        }

        /// <summary>
        /// Resends a stored message: its queue row is removed, it gets a fresh ClientTrackID and
        /// TimeStamp equal to the current UTC file time, and it is queued again. The new id
        /// restarts _PostMessage's ten-minute retry window, which is measured from ClientTrackID,
        /// and the new TimeStamp moves it to the newest position in TimeStamp order.
        /// </summary>
        public void RePostMessage(long ClientTrackID, long routeby = 0)
        {
            SQLiteChatMessage msg = null;
            lock(_sqliteConnection)
                msg = _sqliteConnection.Table<SQLiteChatMessage>().Where(x => x.ClientTrackID == ClientTrackID).Take(1).FirstOrDefault();
            if (msg != null)
            {
                _sqliteConnection.Delete<SendingQueue>(msg.ClientTrackID);
                msg.ClientTrackID = msg.TimeStamp = DateTime.UtcNow.ToFileTime();
                _sqliteConnection.Update(msg);
                PostMessageAsync(msg, routeby);
            }
        }

        /// <summary>
        /// Tracks gaps in the server message history as MessageSequence rows keyed by LowerBound
        /// and requests the next range. A response covers LowerBound..UpperBound; if it carried
        /// messages up to time L, the gap starting at LowerBound is closed up to L and
        /// L..UpperBound stays pending. E.g. response 100..1000 with last message 400 and a stored
        /// gap 100..1000: the gap becomes 400..1000, PersistMessageSequenceGap returns it
        /// unchanged, and SyncStatus(400, 1000) asks for the rest.
        /// </summary>
        private void ProcessMessageSequence(SyncResponseMessage syncResponseMessage)
        {
            MessageSequence seq = null;

            // A response without messages but with LowerBound below UpperBound means that whole
            // range held nothing, so the gap it covered is closed instead.
            if (syncResponseMessage != null)
            {
                if (syncResponseMessage.Messages != null && syncResponseMessage.Messages.Count > 0)
                {
                    var last = syncResponseMessage.Messages.Last();
                    // CurrentTimestamp only moves forward, and it is written to ts.txt so the next
                    // Connect resumes from it.
                    if (last.InstanceReceiveTime > CurrentTimestamp)
                    {
                        SetLastMessageTimestamp(last.InstanceReceiveTime);
                        CurrentTimestamp = last.InstanceReceiveTime;
                    }

                    seq = RemovePersistMessageSequenceGap(
                            syncResponseMessage.LowerBound, 
                            last.InstanceReceiveTime);

                    if (seq != null)
                    {
                        seq = PersistMessageSequenceGap(last.InstanceReceiveTime, syncResponseMessage.UpperBound);
                    }
                    else if (last.InstanceReceiveTime < syncResponseMessage.UpperBound)
                        seq = PersistMessageSequenceGap(last.InstanceReceiveTime, syncResponseMessage.UpperBound);
                }
                else if (syncResponseMessage.LowerBound < syncResponseMessage.UpperBound)
                    seq = RemovePersistMessageSequenceGap(syncResponseMessage.LowerBound, syncResponseMessage.UpperBound);
            }

            if (seq != null)
            {
                _chatClient.SyncStatus(seq.LowerBound, seq.UpperBound, 0, 0);
                return;
            }
            // With nothing pending from this response, the first remaining gap row is requested;
            // each response then triggers the next request until no gap rows remain.
            seq = GetMessageSequence();
            if (seq != null)
            {
                _chatClient.SyncStatus(seq.LowerBound, seq.UpperBound, 0, 0);
                return;
            }
        }

        /// <summary>
        /// Refreshes user, routing and group info for a session from its newest stored message, on
        /// the thread pool; a session without messages is left alone.
        /// </summary>
        public void RealoadIDInfo(long id, byte idtype)
        {
            var msg = GetSessionMessages(id,(UidType)idtype,0,1);
            if (msg == null || msg.Count <= 0)
                return;
            Task.Run(() => {
                PrefetchIDInfo(msg[0]);
            });
        }

        /// <summary>
        /// Makes sure the local cache knows the people and group referenced by a message. It runs
        /// synchronously inside OnNewMessages for each incoming message, so its web calls delay
        /// message processing; errors are logged and swallowed so one failed lookup does not stop
        /// the batch.
        /// </summary>
        private void PrefetchIDInfo(SQLiteChatMessage msg)
        {
            try
            {
                UserInfo normalUser_s = null, normalUser_r = null;
                if (msg.SenderType == (byte)UidType.NormalUser)
                    normalUser_s = GetUserInfoFromLocalCache(msg.SenderID);

                if (msg.ReceiverType == (byte)UidType.NormalUser)
                    normalUser_r = GetUserInfoFromLocalCache(msg.ReceiverID);

                //Cache miss
                if ((msg.SenderType == (byte)UidType.NormalUser && string.IsNullOrEmpty(normalUser_s?.Name)) ||
                    (msg.ReceiverType == (byte)UidType.NormalUser && string.IsNullOrEmpty(normalUser_r?.Name)))
                {
                    // A blank Name on either normal-user side fetches all users tied to this
                    // message id from the server and caches them, so one request covers both
                    // sender and receiver.
                    var infos = WebApis.GetUsersInfoByMsgID(msg.InstanceReceiveTime, Uid, _chatClient.SessionKey);
                    foreach (var u in infos)
                    {
                        SaveUserInfo(u);
                    }
                }

                // For one-to-one sessions the partner is the receiver when the session id equals
                // it, else the sender. The copies read before the fetch above can be null, so a
                // null partner is re-read from the cache before its routing is resolved.
                if (msg.SessionType == (byte) UidType.NormalUser)
                {
                    UserInfo user = null;
                    if (msg.SessionID == msg.ReceiverID)
                        user = normalUser_r;
                    else
                        user = normalUser_s;

                    if (user == null)
                    {
                        user = GetUserInfoFromLocalCache(msg.SessionID);
                        if (user != null)
                            UpdateRouteBy(user);
                    }
                    else
                        UpdateRouteBy(user);
                }

                // Group messages refresh the group only when its cached Version is older than this
                // message; see FetchGroup.
                if (msg.ReceiverType == (byte)UidType.ChatGroup)
                    FetchGroup(msg.ReceiverID, msg.InstanceReceiveTime);
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error prefetching user info.");
            }
        }

        /// <summary>
        /// Fills in RouteBy for a user whose value is 0, taking the first school returned by the
        /// routing lookup. Contacts carry -1 from SaveUserInfo and routed users a school id, so
        /// they are left alone; a null user also skips, since the lifted comparison yields false.
        /// The call blocks on the async API through .Result.
        /// </summary>
        public void UpdateRouteBy(UserInfo tui)
        {
            if (tui?.RouteBy == 0)
            {
                var req = new APIGetSchoolsForRouting() {
                    Username = tui.Name
                };
                var r = AccessPointClient.User.GetSchoolsForRoutingAsync(req).Result;

                if (r.Success)
                    if (r.Result?.Length > 0)
                    {
                        tui.RouteBy = r.Result[0].School_ID;
                        SaveUserInfo(tui);
                    }
            }
        }

        /// <summary>
        /// Converts the protocol messages to table rows; a null response or one without messages
        /// yields an empty list.
        /// </summary>
        List<SQLiteChatMessage> GetSQLiteChatMessageFromSyncResponseMessage(SyncResponseMessage syncResponseMessage)
        {
            if (syncResponseMessage != null)
            {
                if (syncResponseMessage.Messages != null && syncResponseMessage.Messages.Count > 0)
                {
                    return new List<SQLiteChatMessage>(syncResponseMessage.Messages.Select(SQLiteChatMessage.FromClientMessage));
                }
            }
            return new List<SQLiteChatMessage>();
        }

        /// <summary>
        /// Delegates to the ref overload. The list object is modified in place, so the caller's
        /// list sees replaced entries even without ref.
        /// </summary>
        public void GetNewMessageDelta(List<SQLiteChatMessage> original, List<SQLiteChatMessage> updated,
            out List<int> updatedIndexes, out List<SQLiteChatMessage> addedMessages)
        {
            GetNewMessageDelta(ref original, updated, out updatedIndexes, out addedMessages);
        }

        /// <summary>
        /// Calculate the delta between 2 list of messages. 
        /// New messages are appended to the end of the original array.
        /// </summary>
        /// <param name="old">Original message array on which the comparison will be based.</param>
        /// <param name="newmsg">New message array which will be compared.</param>
        /// <param name="updates">Indexes of messages in the original array index.</param>
        /// <param name="added">New messages appended to the end of the original array.</param>
        public void GetNewMessageDelta(ref List<SQLiteChatMessage> old, List<SQLiteChatMessage> newmsg, 
            out List<int> updates, out List<SQLiteChatMessage> added)
        {
            // Our own sent messages with a non-zero ClientTrackID replace the local entry with the
            // same track id in place and record its index; any other message goes into added
            // unless one with the same InstanceReceiveTime is already present. Nothing is inserted
            // into old here; GetMergedMessageAndIndexes does that. E.g. our entry with track id 5
            // at index 2 and a server copy with track id 5 give old[2] = server copy and updates
            // [2].
            added = new List<SQLiteChatMessage>();
            updates = new List<int>();

            for (int i = 0; i < newmsg.Count; i++)
            {
                var m = newmsg[i]; //Should use the new message, since it would contain the statuses

                //This would only combine the messages by matching the client track ID used when the the messages are sent by this user.
                if (m.SenderID == Uid && m.SenderType == (byte)UidType.NormalUser && m.ClientTrackID != 0)
                {
                    int idx = old.FindIndex(x => x.ClientTrackID == m.ClientTrackID);
                    if (idx != -1)
                    {
                        old[idx] = m;
                        updates.Add(idx);
                        continue;
                    }
                }

                if (old.FindIndex(x => x.InstanceReceiveTime == m.InstanceReceiveTime) == -1)
                {
                    added.Add(m);
                }
            }
        }

        /// <summary>
        /// Delegates to the ref overload; insertions and appends happen on the caller's list
        /// object, so they are visible without ref.
        /// </summary>
        public List<int> GetMergedMessageAndIndexes(List<SQLiteChatMessage> original, List<SQLiteChatMessage> added)
        {
            return GetMergedMessageAndIndexes(ref original, added);
        }

        /// <summary>
        /// Merge _all_ items from added into the old list, and return the indexes in original array.
        /// </summary>
        /// <param name="old">The old array, which will get the value in added merged inside.</param>
        /// <param name="added">The added array.</param>
        /// <returns>Indexes to the new increment inside the old array.</returns>
        public List<int> GetMergedMessageAndIndexes(ref List<SQLiteChatMessage> old, List<SQLiteChatMessage> added)
        {
            // Merges two lists sorted newest first by TimeStamp, the order GetSessionMessages
            // returns. Trace: old [50, 30, 10], added [40, 5]: 40 passes 50 and is inserted before
            // 30 at index 1; 5 passes 30 and 10 and reaches the end, so it is appended at index 4.
            // Result [50, 40, 30, 10, 5], indexes [1, 4].
            var indexes = new List<int>();
            int old_idx = 0, added_idx = 0;

            while (true)
            {
                if (old_idx == old.Count)
                {
                    //Append all remaining added message to the end.
                    var rest = added.GetRange(added_idx, added.Count - added_idx);
                    for (int i = 0; i < rest.Count; i++)
                        indexes.Add(old.Count + i);
                    old.AddRange(rest);
                    break;
                }

                if (added_idx == added.Count)
                {
                    break;
                }

                //both in range
                var oldm = old[old_idx];
                var addm = added[added_idx];

                // A newer added message belongs before the current old one; an equal TimeStamp
                // counts as the message already being present, so both lists advance; an older one
                // keeps scanning old with the same added message.
                if (addm.TimeStamp > oldm.TimeStamp)
                {
                    //reached the insert spot
                    //insert here and advance
                    old.Insert(old_idx, addm);
                    indexes.Add(old_idx);
                    old_idx++;
                    added_idx++;
                }
                else if (addm.TimeStamp == oldm.TimeStamp)
                {
                    //ignore and advanced both indexes
                    Debug.Assert(addm.InstanceReceiveTime == oldm.InstanceReceiveTime);
                    old_idx++;
                    added_idx++;
                }
                else // addm.TimeStamp < oldm.TimeStamp
                     //go to next message, same added message
                    old_idx++;
            }

            return indexes;
        }

        /// <summary>
        /// Handles one sync response. Each message gets its session, cached profile info and a link
        /// to the previous message; newer non-system messages are marked Delivered, and system
        /// notifications are interpreted and may be dropped. Stored messages update the home page;
        /// afterwards the home page is saved once, the unread prompt count refreshed and listeners
        /// notified, and ProcessMessageSequence requests the next gap. An exception anywhere is
        /// logged and stops the rest of the batch, including that request.
        /// </summary>
        private void OnNewMessages(SyncResponseMessage syncResponseMessage)
        {
            try
            {
                var sqmsg = GetSQLiteChatMessageFromSyncResponseMessage(syncResponseMessage);
                var newmsg = new List<SQLiteChatMessage>();

                // PreviousMessage chains the batch: the first message points at the response's
                // LowerBound, each later one at the InstanceReceiveTime of the message before it.
                var lastInsertTime = syncResponseMessage.LowerBound;
                
                //Below handles some system interceptions.
                foreach (SQLiteChatMessage m in sqmsg)
                {
                    GenerateSessionID(m);
                    PrefetchIDInfo(m);
                    m.PreviousMessage = lastInsertTime;
                    lastInsertTime = m.InstanceReceiveTime;

                    if (m.Type == (int)SQLiteChatMessage.DavyType.SYSTEM_NOTIFICATION)
                    {
                        // OnSystemMessage returns whether the notification should be stored and
                        // shown; false skips storing, the home page update and the composite
                        // handling below.
                        if (!OnSystemMessage(m, MyHomePage))
                            continue;
                    }
                    else if (m.InstanceReceiveTime > CurrentTimestamp) {
#pragma warning disable CS0612
                        // CurrentTimestamp is advanced at the end of the batch in
                        // ProcessMessageSequence, so this compares against the value from before
                        // this response.
                        m.Status = (int)MessageStatus.Delivered;
#pragma warning restore CS0612
                    }
                    bool skip = false;
                    try
                    {
                        // Insert fails e.g. when a row with the same InstanceReceiveTime already
                        // exists, and MoveSendingMessage then decides whether to keep the incoming
                        // copy. The variable skip ends up true when the message was stored and
                        // should be shown.
                        _sqliteConnection.Insert(m);
                        skip = true;
                    }
                    catch (Exception ex)
                    {
                        skip = MoveSendingMessage(m);
                    }
                    if (skip)
                    {
                        string content = MyHomePage.GetContentFromMessage(m);
                        // Our own messages are passed with false as the last argument, as
                        // PostMessageAsync does for sent messages; messages from others use the
                        // default.
                        if (IsMessageSentByMe(m))
                            MyHomePage.OnNewMessage(m.SessionID, m.SessionType, content, m, false);
                        else
                            MyHomePage.OnNewMessage(m.SessionID, m.SessionType, content, m);
                        // Inserted at the front so the SessionUpdate list is newest first.
                        newmsg.Insert(0, m);
                    }

                    // Composite content such as announcements and media bundles gets its follow-up
                    // handling even when the message was not stored.
                    if (m.CompositedContent > 0)
                        DoJobForCompositedMessage(m);
                }

                // The home page is saved once per batch, and only when ShouldSave reports a
                // change, followed by the Sessions prompt count and one HomePageItem event.
                if (MyHomePage.ShouldSave)
                {
                    MyHomePage.Save();
                    var total = MyHomePage.GetTotalUnread();
                    SetPromtNumber(PromptsCatalog.Sessions, total);
                    FireEvent(this, ViewModelEventType.HomePageItem, null);
                }

                if (newmsg.Count > 0)
                    FireEvent(this, ViewModelEventType.SessionUpdate, newmsg);

                ProcessMessageSequence(syncResponseMessage);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, @"Error handling vmclient OnNewMessages.");
            }
        }

        private bool IsMessageSentByMe(SQLiteChatMessage sqLiteChatMessage)
        {
            return sqLiteChatMessage.SenderType == (byte)UidType.NormalUser && sqLiteChatMessage.SenderID == Uid;
        }

        /// <summary>
        /// Follow-up work for composite messages: an announcement reference fetches and caches the
        /// announcement when its id is non-zero, and a media bundle is announced to listeners;
        /// other kinds need nothing. Failures are logged per message.
        /// </summary>
        private void DoJobForCompositedMessage(SQLiteChatMessage sqLiteChatMessage)
        {
            switch (sqLiteChatMessage.CompositedContent)
            {
                case (byte)Interfaces.CompositedMessageType.Announcement:
                    try
                    {
                        var z = JsonConvert.DeserializeObject<Interfaces.MessageZhihui>(sqLiteChatMessage.Content);
                        if (z.ZhihuiId != 0)
                        {
                            FetchAnnouncement(z.ZhihuiId);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                    break;

                case (byte)Interfaces.CompositedMessageType.MessageMediaBundle:
                    try
                    {                        
                        FireEvent(this, ViewModelEventType.MediaFileReceived, sqLiteChatMessage);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                    break;
            }
        }

        /// <summary>
        /// Downloads to &lt;filename&gt;.tmp first and only then replaces the target, so a failed
        /// or partial download leaves the previous file in place and never sits under the final
        /// name.
        /// </summary>
        public static void DownloadFile(string url, string filename)
        {
            System.Net.WebClient c = new System.Net.WebClient();
            if (File.Exists(filename + ".tmp"))
                File.Delete(filename + ".tmp");
            c.DownloadFile(url.Trim(), filename + ".tmp");
            if (File.Exists(filename))
                File.Delete(filename);
            File.Move(filename + ".tmp", filename);
        }

        public void UpdateSQLiteChatMessage(SQLiteChatMessage msg)
        {
            _sqliteConnection.InsertOrReplace(msg);
        }

        /// <summary>
        /// Reads ts.txt as an 8-byte Int64 in the machine's byte order. Any failure, e.g. no file
        /// after a first login, writes -1 and returns -1.
        /// </summary>
        public long GetLastMessageTimestamp()
        {
            try
            {
                return BitConverter.ToInt64(File.ReadAllBytes(
                    System.IO.Path.Combine(
                        _platformInfo.GetRootFolder(),
                        "UD",
                        CurrentUserDataDirectory,
                        @"ts.txt")), 0);
            }
            catch (Exception) { SetLastMessageTimestamp(-1); return -1; }
        }

        /// <summary>
        /// Writes the timestamp as 8 raw bytes; if writing fails the file is deleted, so a later
        /// read falls back to -1 instead of reading partial bytes.
        /// </summary>
        private void SetLastMessageTimestamp(long ts)
        {
            var f = System.IO.Path.Combine(
                       _platformInfo.GetRootFolder(),
                           "UD",
                           CurrentUserDataDirectory,
                           @"ts.txt");
            try
            {
                File.WriteAllBytes(f, BitConverter.GetBytes(ts));
            }
            catch(Exception)
            {
                File.Delete(f);
            }
        }

        /// <summary>
        /// Closes the part of the gap starting exactly at lowerBound, up to upperbound. Gaps are
        /// found by their LowerBound key, so a response whose LowerBound is not a stored gap start
        /// changes nothing and returns null. Covering the whole gap deletes it and returns null;
        /// covering part replaces it with upperbound..old UpperBound and returns that remainder,
        /// e.g. gap 100..1000 closed up to 400 becomes 400..1000.
        /// </summary>
        MessageSequence RemovePersistMessageSequenceGap(long lowerBound, long upperbound)
        {
            var ms = _sqliteConnection.Find<MessageSequence>(lowerBound);
            if (ms == null)
                return null;

            //mark ms.begintime as done                
            if (upperbound >= ms.UpperBound)
            {
                //remove entire section
                lock (_sqliteConnection)
                {
                    _sqliteConnection.Delete(ms);
                }
            }
            else
            {
                //remove lower part
                var newsec = new MessageSequence()
                {
                    UpperBound = ms.UpperBound,
                    LowerBound = upperbound
                };
                _sqliteConnection.Delete(ms);
                _sqliteConnection.Insert(newsec);
                return newsec;
            }
            return null;
        }
        /// <summary>
        /// Records a pending range; empty or inverted ranges are ignored. An existing gap starting
        /// at lowerBound keeps the larger upper bound: a stored 100..1000 and a request for
        /// 100..500 stays 100..1000, while 100..1500 widens it.
        /// </summary>
        MessageSequence PersistMessageSequenceGap(long lowerBound, long upperbound)
        {
            ///Sequence never go backward. See the following cases:
            ///          <------
            /// (min)100------------   1000 ( max )
            ///           1 5                50
            ///Result is always = (100,1000)
            if (lowerBound >= upperbound)
                return null;

            var ms = _sqliteConnection.Find<MessageSequence>(lowerBound);
            if (ms != null)
            {
                //Prefix match.
                if (upperbound > ms.UpperBound)
                {
                    ms.UpperBound = upperbound;
                    _sqliteConnection.InsertOrReplace(ms);
                }
                return ms;
            }

            var ms2 = new MessageSequence() { LowerBound = lowerBound, UpperBound = upperbound };
            _sqliteConnection.Insert(ms2);
            return ms2;
        }
        /// <summary>
        /// Returns one remaining gap row, or null when no gaps remain; no ordering is applied, so
        /// the row comes in the table's natural order.
        /// </summary>
        MessageSequence GetMessageSequence()
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Table<MessageSequence>().Take(1).FirstOrDefault();
            }
        }

        /// <summary>
        /// Resolves an InstanceReceiveTime collision after Insert failed. If the existing row is
        /// our own sent message, the incoming server copy takes that key and the old row is
        /// re-inserted at the next free tick, e.g. both at T gives incoming at T and the old row at
        /// T+1; returns true. A collision with someone else's message returns false and the
        /// incoming copy is not shown. Without an existing row the insert is retried and true
        /// returned.
        /// </summary>
        private bool MoveSendingMessage(SQLiteChatMessage sqLiteChatMessage)
        {
            var search = _sqliteConnection.Find<SQLiteChatMessage>(sqLiteChatMessage.InstanceReceiveTime);
            if (search != null)
            {
                if (search.SenderID == Uid && search.SenderType == (byte)UidType.NormalUser && search.ClientTrackID != 0)
                {
                    _sqliteConnection.Delete<SQLiteChatMessage>(sqLiteChatMessage.InstanceReceiveTime);

                    // We might receive a delivery report even though we're not waiting for any. We assume the user is a Davy user and the 
                    // confirmation report has been initiated by Davy on another platform. However the InstanceRecieveTime might be conflicting
                    // in rare cases.
                    try { _sqliteConnection.InsertOrReplace(sqLiteChatMessage); }
                    catch (Exception) { } //If it failed, try swapping.

                    while (search != null)
                    {
                        search.InstanceReceiveTime++;
                        if (_sqliteConnection.Find<SQLiteChatMessage>(search.InstanceReceiveTime) == null)
                        {
                            try { _sqliteConnection.Insert(search); break; }
                            catch (Exception) { }
                        }
                    }

                    return true;
                }

                return false;                    
            }
            else
            {
                _sqliteConnection.Insert(sqLiteChatMessage);
                return true;
            }
        }

        private void GenerateSessionID(SQLiteChatMessage sqLiteChatMessage)
        {
            CalculateSessionInfo(sqLiteChatMessage.SenderID, sqLiteChatMessage.SenderType, sqLiteChatMessage.ReceiverID, sqLiteChatMessage.ReceiverType, out long sid, out byte stype);
            sqLiteChatMessage.SessionID = sid;
            sqLiteChatMessage.SessionType = stype;
        }

        /// <summary>
        /// Derives which conversation a message belongs to: a group receiver makes the group the
        /// session, a message addressed to us makes the sender the session, and otherwise it is our
        /// outgoing message and the receiver is the session. E.g. with Uid 7: 42 to 7 gives session
        /// 42, 7 to 42 gives 42, 42 to group 900 gives group 900.
        /// </summary>
        public void CalculateSessionInfo(long sender_id, byte sender_type, 
            long receiver_id, byte receiver_type,
            out long session_id, out byte session_type)
        {
            if (receiver_type == (byte)Interfaces.UidType.ChatGroup)
            {
                session_id = receiver_id;
                session_type = receiver_type;
                return;
            }
            if (receiver_id == Uid && receiver_type == (byte)UidType.NormalUser)
            {
                session_id = sender_id;
                session_type = sender_type;
                return;
            }
            session_id = receiver_id;
            session_type = receiver_type;
        }

        /// <summary>
        /// Parses the notification JSON and dispatches by type. The result tells OnNewMessages
        /// whether to store and show the notification: read-status updates are not shown, echoed
        /// own messages are unless handling throws, and unknown types or parse errors are dropped.
        /// </summary>
        private bool OnSystemMessage(SQLiteChatMessage sqLiteChatMessage, HomePage hp)
        {
            try
            {
                var sysmsg = JsonConvert.DeserializeObject<Interfaces.SystemNotificationMessage>(sqLiteChatMessage.Content);
                switch ((Interfaces.SystemNotificationType)sysmsg.Type)
                {
                    case Interfaces.SystemNotificationType.AddFriend: return AddFriendsRequest(sysmsg, sqLiteChatMessage);
                    case Interfaces.SystemNotificationType.UpdateStatus: return UpdateUserStatus(sysmsg, sqLiteChatMessage);
                    case Interfaces.SystemNotificationType.MessageStatusUpdate: UpdateReadStatus(sysmsg, sqLiteChatMessage, hp); return false;
                    case Interfaces.SystemNotificationType.MyMessageBackUpdate: UpdateMyMessage(sysmsg, sqLiteChatMessage, hp); return true;
                    case Interfaces.SystemNotificationType.Prompt: return ProcessSystemPrompt(sysmsg, sqLiteChatMessage);
                    case Interfaces.SystemNotificationType.Reject: return ProcessReject(sysmsg, sqLiteChatMessage);
                    case Interfaces.SystemNotificationType.DeleteMessage: return DeleteLocalMessage(sysmsg, sqLiteChatMessage, hp);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error processing system message.");
            }
            return false;
        }

        /// <summary>
        /// Handles group-chat prompts addressed to the group in ReceiverID. Creation refreshes the
        /// group without showing anything; info changes refresh it and show the prompt. Member
        /// changes refresh the group or member list and rewrite Prompt into display text built from
        /// member display names, using class wording when the group has a School_Class_ID; the
        /// rewritten JSON replaces the message content before it is stored.
        /// </summary>
        private bool ProcessSystemPrompt(Interfaces.SystemNotificationMessage prompt, SQLiteChatMessage message)
        {
            var groupId = message.ReceiverID;
            switch((APIGroupChatSysMsg.APIGroupChatSysSubType)prompt.SubType)
            {
                case APIGroupChatSysMsg.APIGroupChatSysSubType.CreateChatForGeneralGroup:
                    FetchGroup(groupId, message.InstanceReceiveTime);
                    break;
                case APIGroupChatSysMsg.APIGroupChatSysSubType.GroupInfoChange:
                    FetchGroup(groupId, message.InstanceReceiveTime);
                    return true;
                case APIGroupChatSysMsg.APIGroupChatSysSubType.GroupMemberChange:
                    {
                        var osm = JsonConvert.DeserializeObject<APIChatGroupMemberChangeInfo>(prompt.Prompt);
                        if (osm != null)
                        {
                            switch (osm.Type)
                            {
                                case Interfaces.ChatGroupMemberChangeType.AddUser:
                                    {
                                        // When we are among the added users the whole group, info
                                        // and members, is fetched; otherwise only the member list
                                        // is refreshed.
                                        if (osm.Users.Contains(Uid))
                                            FetchGroup(groupId, message.InstanceReceiveTime);
                                        else
                                            UpdateChatMemberList(groupId, message.InstanceReceiveTime);

                                        var gi = GetChatGroupInfoFromLocalCache(groupId);
                                        // A single added user who is also the requester joined on
                                        // their own, so the text names one person; otherwise it
                                        // names the requester and the quoted list of added users.
                                        if (osm.Users.Count == 1 && osm.Users[0] == osm.RequestBy)
                                        {
                                            string un = GetUserDisplayName(osm.RequestBy, groupId);
                                            if (gi != null && gi.School_Class_ID > 0)
                                                prompt.Prompt = $"\"{un}\"已加入班级";
                                            else
                                                prompt.Prompt = $"\"{un}\"已加入群聊";
                                        }
                                        else
                                        {
                                            string un = GetUserDisplayName(osm.RequestBy, groupId);

                                            string uns = string.Join(",", osm.Users.Select(x => "\"" + GetUserDisplayName(x, groupId) + "\""));

                                            if (gi != null && gi.School_Class_ID > 0)
                                                prompt.Prompt = $"\"{un}\"将{uns}加入班级";
                                            else
                                                prompt.Prompt = $"\"{un}\"将{uns}加入群聊";
                                        }
                                        message.Content = JsonConvert.SerializeObject(prompt);

                                        // Joining a group linked to an announcement (ZhihuiId set)
                                        // does not show the join prompt to a user who is among
                                        // those added.
                                        if (GetChatGroupInfoFromLocalCache(groupId)?.ZhihuiId != null)
                                        {
                                            if (osm.Users.Contains(Uid))
                                                return false;
                                        }
                                    }
                                    break;
                                case Interfaces.ChatGroupMemberChangeType.MemberQuit:
                                    {
                                        UpdateChatMemberList(groupId, message.InstanceReceiveTime);
                                        var gi = GetChatGroupInfoFromLocalCache(groupId);
                                        var gm = GetGroupMemberInfo(groupId, Uid);
                                        // Quit and kick prompts are shown to group admins only;
                                        // for other members they are dropped after the member list
                                        // refresh.
                                        if (gm?.IsAdmin != true)
                                            return false; //Do not send notice to normal users.

                                        string uns = string.Join("、", osm.Users.Select(x => "\"" + GetUserDisplayName(x, groupId) + "\""));
                                        if (gi != null && gi.School_Class_ID > 0)
                                            prompt.Prompt = $"{uns}已退出班级";
                                        else
                                            prompt.Prompt = $"{uns}已退出群聊";
                                        message.Content = JsonConvert.SerializeObject(prompt);
                                    }
                                    break;
                                case Interfaces.ChatGroupMemberChangeType.KickUser:
                                    {
                                        UpdateChatMemberList(groupId, message.InstanceReceiveTime);
                                        var gm = GetGroupMemberInfo(groupId, Uid);
                                        if (gm?.IsAdmin != true)
                                            return false; //Do not send notice to normal users.

                                        var gi = GetChatGroupInfoFromLocalCache(groupId);
                                        string un = GetUserDisplayName(osm.RequestBy, groupId);
                                        string uns = string.Join(",", osm.Users.Select(x => "\"" + GetUserDisplayName(x, groupId) + "\""));

                                        if (gi != null && gi.School_Class_ID > 0)
                                            prompt.Prompt = $"\"{un}\"将{uns}移出班级";
                                        else
                                            prompt.Prompt = $"\"{un}\"将{uns}移出群聊";
                                        message.Content = JsonConvert.SerializeObject(prompt);
                                    }
                                    break;
                            }
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Handles a server rejection of one of our messages. Prompt holds two decimal ids
        /// separated by a space, the ClientTrackID and then the server id, e.g. "5 9"; malformed
        /// text or a zero id is logged and dropped. The local message is found by track id, else by
        /// InstanceReceiveTime, marked Rejected, and the notification text is replaced by a reason
        /// chosen from the subtype before it is stored in the session.
        /// </summary>
        private bool ProcessReject(Interfaces.SystemNotificationMessage sysmsg, SQLiteChatMessage sqLiteChatMessage)
        {
            var dat = sysmsg.Prompt.Split(' ');
            if (dat.Length < 2 || !long.TryParse(dat[0], out var clientId) || !long.TryParse(dat[1], out var serverId))
            {
                Logger.Error("Sever rejected message but returned unrecognized feedback.");
                return false;
            }

            if (clientId == 0 || serverId == 0)
            {
                Logger.Error("Server wanted to delete message 0.");
                return false;
            }

            SQLiteChatMessage msg;
            lock (_sqliteConnection)
            {
                msg = _sqliteConnection.Find<SQLiteChatMessage>(x => x.ClientTrackID == clientId);
                if (msg == null)
                    msg = _sqliteConnection.Find<SQLiteChatMessage>(x => x.InstanceReceiveTime == serverId);

                if (msg == null)
                    return false;
            }

            msg.Status = (int)MessageStatus.Rejected;
            _sqliteConnection.Update(msg);

            switch ((Interfaces.SystemNotificationSubTypes.ReceiverReject)sysmsg.SubType)
            {
                case Interfaces.SystemNotificationSubTypes.ReceiverReject.GroupInMuteMode:
                    sysmsg.Prompt = "群聊已开启禁言,只有管理员可以发送消息";
                    break;
                case Interfaces.SystemNotificationSubTypes.ReceiverReject.UserNotInGroup:
                    sysmsg.Prompt = "您已退出或被移出群聊,不能发送消息";
                    break;
                case Interfaces.SystemNotificationSubTypes.ReceiverReject.IAmNotReceiverFriend:
                    sysmsg.Prompt = "您不是对方的好友,不能发送消息";
                    break;
                default:
                    sysmsg.Prompt = "消息因未知原因被服务器退回";
                    break;
            }
            sqLiteChatMessage.Content = JsonConvert.SerializeObject(sysmsg);

            var oo = new Interfaces.ObjectID();
            oo.Uid = msg.SessionID;
            oo.UidType = msg.SessionType;
            // The ObjectID names the rejected message's session so listeners can refresh that
            // conversation.
            FireEvent(this, ViewModelEventType.MessageRejected, oo);
            return true;
        }

        /// <summary>
        /// Applies remote deletions. For DeleteByClient, Prompt is the deleted message's
        /// InstanceReceiveTime; for DeleteByAdmin it is three ids joined by ';' with the message id
        /// second, e.g. "900;123;42". The stored message stays as a MESSAGE_REMOVED placeholder
        /// whose content is the notification JSON with replacement text, the home page shows that
        /// text, and the notification itself is not stored. A third subtype keeps the notification
        /// with a fixed text. Unparsable ids throw, and OnSystemMessage drops the message.
        /// </summary>
        private bool DeleteLocalMessage(Interfaces.SystemNotificationMessage sysmsg, SQLiteChatMessage sqLiteChatMessage, HomePage hp)
        {
            if (sysmsg.SubType == (long)Interfaces.SystemNotificationSubTypes.DeleteMessage.DeleteByClient)
            {
                long deletedMessgaeId = long.Parse(sysmsg.Prompt);
                if (deletedMessgaeId == 0)
                {
                    Logger.Error("Server want to delete message 0.");
                    return false;
                }

                SQLiteChatMessage dmsg = _sqliteConnection.Find<SQLiteChatMessage>(deletedMessgaeId);
                if (dmsg == null)
                    return false; //In many cases where we deleted the message when sending it, 
                    //we might receive the deletion message sent by the same user. We should simply ignore those.
                dmsg.Type = (int)SQLiteChatMessage.DavyType.MESSAGE_REMOVED;
                if (sqLiteChatMessage.SenderType == (byte)UidType.NormalUser
                    && sqLiteChatMessage.SenderID == Uid)
                {
                    // When we sent the deletion, removing our own message reads as a recall and
                    // removing someone else's as a delete.
                    sysmsg.Prompt = dmsg.SenderID == sqLiteChatMessage.SenderID ? "您撤回了一条消息" : "您删除了一条消息";
                }
                else
                {
                    var senderUser = GetUserInfoFromLocalCache(sqLiteChatMessage.SenderID);
                    sysmsg.Prompt = senderUser != null ? $"此消息已经被{senderUser.DisplayName}撤回" : "此消息已经被发送者撤回";
                }

                dmsg.Content = JsonConvert.SerializeObject(sysmsg);
                _sqliteConnection.InsertOrReplace(dmsg);
                hp.OnNewMessage(sqLiteChatMessage.SessionID, sqLiteChatMessage.SessionType, sysmsg.Prompt, sqLiteChatMessage, false);

                var oo = new Interfaces.ObjectID();
                oo.Uid = dmsg.SessionID;
                oo.UidType = dmsg.SessionType;
                FireEvent(this, ViewModelEventType.MessageDeleted, oo);
                return false;
            }
            else if (sysmsg.SubType == (long)Interfaces.SystemNotificationSubTypes.DeleteMessage.DeleteByAdmin)
            {
                var vals = sysmsg.Prompt.Split(';');
                long gid = long.Parse(vals[0]);
                long deletedMessgaeId = long.Parse(vals[1]);
                long aid = long.Parse(vals[2]);
                if (deletedMessgaeId == 0)
                {
                    Logger.Error("Server want to delete message 0.");
                    return false;
                }

                SQLiteChatMessage dmsg = _sqliteConnection.Find<SQLiteChatMessage>(deletedMessgaeId);
                if (dmsg == null)
                    return false; //In many cases where we deleted the message when sending it, 
                    //we might receive the deletion message sent by the same user. We should simply ignore those.
                dmsg.Type = (int)SQLiteChatMessage.DavyType.MESSAGE_REMOVED;

                sysmsg.Prompt = "此消息已经被管理员删除";

                dmsg.Content = JsonConvert.SerializeObject(sysmsg);
                _sqliteConnection.InsertOrReplace(dmsg);
                hp.OnNewMessage(sqLiteChatMessage.SessionID, sqLiteChatMessage.SessionType, sysmsg.Prompt, sqLiteChatMessage, false);

                var oo = new Interfaces.ObjectID();
                oo.Uid = dmsg.SessionID;
                oo.UidType = dmsg.SessionType;
                FireEvent(this, ViewModelEventType.MessageDeleted, oo);
                return false;
            }
            else if (sysmsg.SubType == (long)Interfaces.SystemNotificationSubTypes.DeleteMessage.DeleteBecauseCompositedEntryDeleted)
            {
                sysmsg.Prompt = "此消息已经被删除";
                sqLiteChatMessage.Content = JsonConvert.SerializeObject(sysmsg);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Our own message came back from the server: SubType carries its ClientTrackID and Prompt
        /// its content. The incoming copy becomes a plain message and inherits the local entry's
        /// TimeStamp so it keeps its position; the local entry and the queue row are removed, and
        /// OnNewMessages then stores the server copy under its server InstanceReceiveTime. The
        /// removed queue row is what _PostMessage treats as delivery, and MyMessageSent wakes it.
        /// </summary>
        private void UpdateMyMessage(Interfaces.SystemNotificationMessage sysmsg, SQLiteChatMessage sqLiteChatMessage, HomePage hp)
        {
            sqLiteChatMessage.ClientTrackID = sysmsg.SubType;
            sqLiteChatMessage.Type = (int)SQLiteChatMessage.DavyType.PLAIN_MESSAGE;
            sqLiteChatMessage.Content = sysmsg.Prompt;
            //send queue
            _sqliteConnection.Delete<SendingQueue>(sysmsg.SubType);
            //replace the message                        
            lock (_sqliteConnection)
            {
                var mm = _sqliteConnection.Table<SQLiteChatMessage>().Where(x => x.ClientTrackID == sqLiteChatMessage.ClientTrackID).Take(1).ToArray();
                if (mm != null && mm.Any())
                {
                    var mmm = mm[0];
                    //First of all, before we run the updating command, we have to 
                    //make sure we copy the original timestamp from SQL server, to make sure the message stay where it supposed to stay
                    sqLiteChatMessage.TimeStamp = mmm.TimeStamp;
                }
                _sqliteConnection.Delete<SQLiteChatMessage>(x => x.ClientTrackID == sqLiteChatMessage.ClientTrackID);

            }

            MyMessageSent.Set();
        }

        /// <summary>
        /// Another session of ours read a conversation: Prompt is "&lt;id&gt; &lt;type&gt;" as
        /// built by _UpdateBadge, e.g. "42 1", and the matching home item's badge is reset. Other
        /// subtypes are ignored.
        /// </summary>
        private void UpdateReadStatus(Interfaces.SystemNotificationMessage sysmsg, SQLiteChatMessage sqLiteChatMessage, HomePage hp)
        {
            if (sysmsg.SubType == (long)Interfaces.SystemNotificationSubTypes.MessageStatus.Read)
            {
                string[] sv = sysmsg.Prompt.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                long rid = long.Parse(sv[0]);
                int rtype = int.Parse(sv[1]);
                hp.ResetItemBadgeAndRead(rid, rtype, sqLiteChatMessage);
            }
        }

        /// <summary>
        /// Re-queues every persisted SendingQueue row, e.g. messages left unsent when the app
        /// stopped; Connect calls it after connecting unless told not to.
        /// </summary>
        private void ResumeSending()
        {
            List<SendingQueue> sendList = null;
            lock (_sqliteConnection)
                sendList = _sqliteConnection.Table<SendingQueue>().ToList();

            foreach (var i in sendList)
            {
                _SendingQueue.Post(i);
            }
        }

        public bool IsSending(long clientrackingid)
        {
            return _sqliteConnection.Find<SendingQueue>(clientrackingid) != null;
        }

        /// <summary>
        /// Uploads a message's attachments before it is sent and rewrites the JSON to point at the
        /// server paths. FileStatus 0 means not yet uploaded; any other value returns true at once,
        /// so a message resumed after a restart is not uploaded twice. After a successful upload
        /// FileStatus becomes 1 and the row is updated. An absent local file throws
        /// ChatClientException, which makes _PostMessage drop the message; other exceptions reach
        /// its retry loop.
        /// </summary>
        async Task<bool> _PostMessageProcessCompositedType(SendingQueue arg)
        {
            if (arg.CompositedType == (byte)Interfaces.CompositedMessageType.MessageImage)
            {
                var imgmsg = JsonConvert.DeserializeObject<MessageImage>(arg.Content);
                if (imgmsg != null)
                {
                    //If the image is uploadable, then upload it.
                    if (arg.FileStatus != 0) return true;
                    //Check if file exist first
                    if (!File.Exists(imgmsg.MediaUrl))
                        throw new ChatClientException("上传失败：媒体文件已不存在");

                    var filename = Path.GetFileName(imgmsg.MediaUrl);
                    if (string.IsNullOrEmpty(filename)) filename = "Image.jpg";

                    global::AccessPoint.API.Models.APIFileInfo info;
                    using (var src = new FileStream(imgmsg.MediaUrl, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        // Images use the synchronous web helper and report no progress; the other
                        // kinds below use the async API client with progress events.
                        info = WebApis.UploadUserFile(src, filename, Uid, SessionKey);
                    }

                    //Update the json in the sending queue and update the work load
                    FireEvent(this, ViewModelEventType.ImageUpload, new ViewModelEventImageUpload() { RemoteImg = info.Path, LocalImg = imgmsg.MediaUrl });
                    // Listeners have just been given the server path paired with the local file;
                    // from here the JSON refers to the server path.
                    imgmsg.MediaUrl = info.Path;
                    //Update filestatus to success (1)
                    arg.FileStatus = 1;
                    arg.Content = JsonConvert.SerializeObject(imgmsg);
                }
            }
            else if (arg.CompositedType == (byte)Interfaces.CompositedMessageType.MessageMediaBundle)
            {
                var ms = JsonConvert.DeserializeObject<MessageMediaBundle>(arg.Content);
                if (ms != null)
                {
                    //If the image is uploadable, then upload it.
                    if (arg.FileStatus != 0) return true;

                    // Each media item is uploaded, then a cover image: ExtraInfo holds a JSON list
                    // of local cover paths, and its first entry is uploaded as cover.jpg with Type
                    // 2 and the uploaded file as OriginalFile. The media entry's Url is then set
                    // to the path returned for the cover upload.
                    foreach (var imgmsg in ms.Media)
                    {
                        //Check if file exist first
                        if (!File.Exists(imgmsg.Url))
                            throw new ChatClientException("上传失败：媒体文件已不存在");

                        string url = "";
                        using (FileStream src = new FileStream(imgmsg.Url, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            var filename = Path.GetFileName(imgmsg.Url);
                            if (string.IsNullOrEmpty(filename)) filename = "video.mp4";

                            global::AccessPoint.API.Models.APIFileInfo info = await 
                                AccessPointClient.File.UploadUserFileAsync(src, filename, (sender, e) => {
                                    // Progress is a whole percentage per tracking id, e.g. 512 of
                                    // 2048 bytes transferred gives 25.
                                    FireEvent(this, ViewModelEventType.UploadProgress, 
                                        new ProgressUpdatedEventArgs() { 
                                            MessageTrackingId = arg.ClientTrackID, 
                                            Percentage = (int)Math.Round((double)e.TransferredBytes/(double)e.TotalBytes * 100)
                                        });
                                });                                                            
                            url = info.Path;
                        }
                        FireEvent(this, ViewModelEventType.UploadStatus, null);

                        //Load previous cover url, if still exist.
                        if (string.IsNullOrWhiteSpace(arg.ExtraInfo))
                            throw new ChatClientException("上传失败：缩略图不存在，请重试或安装新版 app");                        
                        var files = JsonConvert.DeserializeObject<List<string>>(arg.ExtraInfo);
                        if (files == null || files.Count < 1)
                            throw new ChatClientException("上传失败：缩略图不存在，请重试或安装新版 app");
                        var curcover = files[0];
                        if (!File.Exists(curcover))
                            throw new ChatClientException("上传失败：缩略图不存在，请重试或安装新版 app");

                        using (FileStream src = new FileStream(curcover, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            var coverRequest = new global::AccessPoint.API.V1.Models.APIUploadMediaFile()
                            {
                                Type = 2,
                                OriginalFile = url
                            };

                            var responseInfo = await AccessPointClient.File.MultipartUploadUserMediaFileAsync(coverRequest, src, "cover.jpg");

                            imgmsg.Url = responseInfo.Result.Path;
                        }
                        FireEvent(this, ViewModelEventType.UploadStatus, null);
                        FireEvent(this, ViewModelEventType.VideoThumbnailUpload, new ViewModelEventImageUpload() 
                            { RemoteImg = imgmsg.Url, LocalImg = curcover });
                    }

                    //Update the json in the sending queue and update the work load
                    arg.Content = JsonConvert.SerializeObject(ms);
                    //Update filestatus to success (1)
                    arg.FileStatus = 1;
                }
            }
            else if (arg.CompositedType == (byte)Interfaces.CompositedMessageType.MessageFileBundle)
            {
                var fm = JsonConvert.DeserializeObject<MessageFileBundle>(arg.Content);
                if (fm != null)
                {
                    //If the image is uploadable, then upload it.
                    if (arg.FileStatus != 0) return true;

                    // File bundles upload their first entry only, under the name temp.<Ext>; the
                    // loop exits after it.
                    foreach (var imgmsg in fm.Files)
                    {
                        //Check if file exist first
                        if (!File.Exists(imgmsg.Url))
                            throw new ChatClientException("上传失败：媒体文件已不存在");

                        using (FileStream src = new FileStream(imgmsg.Url, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            global::AccessPoint.API.Models.APIFileInfo info = await AccessPointClient.File.UploadUserFileAsync(src, "temp." + imgmsg.Ext, (sender,e)=> {
                                FireEvent(this, ViewModelEventType.UploadProgress,
                                        new ProgressUpdatedEventArgs()
                                        {
                                            MessageTrackingId = arg.ClientTrackID,
                                            Percentage = (int)Math.Round((double)e.TransferredBytes / (double)e.TotalBytes * 100)
                                        });
                            });
                            imgmsg.Url = info.Path;
                        }
                        FireEvent(this, ViewModelEventType.UploadStatus, null);
                        break; //we only have 1 item :)
                    }
                    //Update the json in the sending queue and update the work load
                    arg.Content = JsonConvert.SerializeObject(fm);
                    //Update filestatus to success (1)
                    arg.FileStatus = 1;
                }
            }
            else if (arg.CompositedType == (byte)Interfaces.CompositedMessageType.MessageVoice)
            {
                var voicemsg = JsonConvert.DeserializeObject<MessageVoice>(arg.Content);
                if (voicemsg != null)
                {
                    //If the image is uploadable, then upload it.
                    if (arg.FileStatus != 0) return true;
                    //Check if file exist first
                    if (!File.Exists(voicemsg.Url))
                        throw new ChatClientException("上传失败：录音不存在");

                    using (FileStream src = new FileStream(voicemsg.Url, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var filename = Path.GetFileName(voicemsg.Url);
                        if (string.IsNullOrEmpty(filename)) filename = "Audio.m4a";

                        global::AccessPoint.API.Models.APIFileInfo info = await AccessPointClient.File.UploadUserFileAsync(src, filename, (sender, e) => {
                            FireEvent(this, ViewModelEventType.UploadProgress,
                                    new ProgressUpdatedEventArgs()
                                    {
                                        MessageTrackingId = arg.ClientTrackID,
                                        Percentage = (int)Math.Round((double)e.TransferredBytes / (double)e.TotalBytes * 100)
                                    });
                        });
                        voicemsg.Url = info.Path;
                    }
                    FireEvent(this, ViewModelEventType.UploadStatus, null);
                    //Update the json in the sending queue and update the work load
                    arg.Content = JsonConvert.SerializeObject(voicemsg);
                    //Update filestatus to success (1)
                    arg.FileStatus = 1;
                }
            }

            // Persists the rewritten content and FileStatus so later retries and restarts send the
            // server paths.
            _sqliteConnection.Update(arg);
            return true;
        }

        /// <summary>
        /// Delivers one queued message, retrying for up to ten minutes measured from ClientTrackID,
        /// a UTC file time in 100 ns ticks: 600 × 1000 × 1000 × 10 = 6,000,000,000 ticks = 600 s.
        /// Success is detected by the SendingQueue row vanishing, which UpdateMyMessage does when
        /// the server echoes the message. A ChatClientException drops the message at once; other
        /// errors wait a second and reconnect; past the window the row is deleted and listeners are
        /// told.
        /// </summary>
        async Task _PostMessage(SendingQueue arg)
        {
            int nsent = 0;
            // Attachment upload happens at most once per run of this method, even when the send
            // step is retried.
            bool firstStepdone = false;

            while (DateTime.UtcNow.ToFileTime() - arg.ClientTrackID < 600L * 1000 * 1000 * 10)
            {
                try
                {
                    nsent++;
                    MyMessageSent.Reset();

                    //Do our jobs first if needed. Only upload once.
                    if (!firstStepdone && arg.CompositedType != 0)
                        firstStepdone = await _PostMessageProcessCompositedType(arg);

                    _chatClient.PostMessage(arg.Content, arg.ClientTrackID, arg.ReceiverID, arg.ReceiverType,
                        arg.Routeby, arg.CompositedType);
                    // nsent counts unanswered sends: an echo within 2 s takes the increment back,
                    // a timeout keeps it. With no echoes at all, the 6th unanswered attempt, after
                    // about 12 s of waiting, triggers a reconnect and the count starts over.
                    if (MyMessageSent.WaitOne(2000))//Timeout after 2 seconds
                    {
                        if (nsent > 0)
                            nsent--;

                    }

                    var msi = _sqliteConnection.Find<SendingQueue>(arg.ClientTrackID);
                    if (msi != null)
                    {
                        if (nsent > 5)
                        {
                            ReConnect(false);
                            nsent = 0;
                        }
                    }
                    else
                        break; //successful
                }
                catch (ChatClientException ex)
                {
                    _sqliteConnection.Delete<SendingQueue>(arg.ClientTrackID);
                    FireEvent(this, ViewModelEventType.SendQueueStatusUpdate, arg.ClientTrackID);
                    break; //stop retry immediately and don't update the timestamp.
                }
                catch (Exception ex)
                {
                    try
                    {
                        Logger.Error(@"Exception :" + ex.Message + ", " + ex.StackTrace);
                        await Task.Delay(1000);
                        // resumesending is false so the reconnect does not re-post queued rows,
                        // this one included, while the queue is still handling this message.
                        ReConnect(false, false);
                    }
                    catch { }
                }
            }
            // Past the window, e.g. for a message created eleven minutes ago, the row is removed
            // and SendQueueStatusUpdate reports it; a delivered message has already lost its row
            // by then.
            if (DateTime.UtcNow.ToFileTime() - arg.ClientTrackID > 600L * 1000 * 1000 * 10)
            {
                _sqliteConnection.Delete<SendingQueue>(arg.ClientTrackID);
                FireEvent(this, ViewModelEventType.SendQueueStatusUpdate, arg.ClientTrackID);
            }
        }

        /// <summary>
        /// Creates and stores the local copy of an outgoing message in Sending state and returns
        /// it; PostMessageAsync then queues it. InstanceReceiveTime, TimeStamp and ClientTrackID
        /// start as the current UTC file time, and content over 30000 characters throws
        /// ChatClientException with code 5.
        /// </summary>
        public SQLiteChatMessage PreparePostMessage(string content,
            long receiveruid, Interfaces.UidType ridtype = Interfaces.UidType.NormalUser,
            Interfaces.CompositedMessageType compositedtype = Interfaces.CompositedMessageType.PlainText)
        {
            //Basic Checkings
            if (content.Length > 30000)
                throw new ChatClientException(5, "消息长度需要小于3万个字符");

            long timeFileTimeuTC = DateTime.UtcNow.ToFileTime();
            var m = new SQLiteChatMessage()
            {
                Content = content,
                InstanceReceiveTime = timeFileTimeuTC,
                CompositedContent = (byte)compositedtype,
                ReceiverID = receiveruid,
                ReceiverType = (byte)ridtype,
                SenderID = Uid,
                SenderType = (byte)UidType.NormalUser,
                TimeStamp = timeFileTimeuTC,
                Status = (int)MessageStatus.Sending,
                Type = (int)SQLiteChatMessage.DavyType.PLAIN_MESSAGE,
                ClientTrackID = timeFileTimeuTC,
                SessionID = receiveruid,
                SessionType = (byte)ridtype
            };

            // InstanceReceiveTime is the table key, so it is bumped one tick at a time until a
            // free value inserts, e.g. two messages in the same tick T get T and T+1;
            // ClientTrackID keeps the original tick.
            while (true)
            {
                if (_sqliteConnection.Find<SQLiteChatMessage>(m.InstanceReceiveTime) != null)
                    m.InstanceReceiveTime++;
                else
                {
                    //IR Time was made unique by the sqlite table.
                    try
                    {
                        _sqliteConnection.Insert(m);
                        break;
                    }
                    catch (Exception)
                    {
                        m.InstanceReceiveTime++;
                    }
                }
            }

            return m;
        }

        /// <summary>
        /// Queues a prepared message for delivery on the thread pool. The SendingQueue row is
        /// inserted before posting because _PostMessage treats an absent row as delivered, and the
        /// row lets ResumeSending pick the message up after a restart. The home item gets the
        /// message with content priority 500, the value UpdateHomeItemForDraft also uses for our
        /// own messages.
        /// </summary>
        public void PostMessageAsync(SQLiteChatMessage m, long routeby = 0, byte filestatus = 0, string videocover = null)
        {
            Task.Run(() =>
            {
                var tosend = new SendingQueue()
                {
                    Content = m.Content,
                    ReceiverID = m.ReceiverID,
                    ReceiverType = m.ReceiverType,
                    Routeby = routeby,
                    CompositedType = m.CompositedContent,
                    ClientTrackID = m.ClientTrackID,
                    FileStatus = filestatus,
                    ExtraInfo = videocover
                };
                _sqliteConnection.Insert(tosend);

                string content = MyHomePage.GetContentFromMessage(m);
                MyHomePage.OnNewMessage(m.ReceiverID, m.ReceiverType, content, m, false);
                MyHomePage.SetHomePageItemContentPriority(m.ReceiverID, m.ReceiverType, 500);
                MyHomePage.Save();


                _SendingQueue.Post(tosend);
                FireEvent(this, ViewModelEventType.HomePageItem, null);
            });
        }

        /// <summary>
        /// Handles profile, school and group change notices by refreshing the affected cache; most
        /// are consumed without being shown (false). Group snapshot and avatar refreshes run on the
        /// thread pool, member-list refreshes inline. Being kicked from a group records the group
        /// as Removed for a snapshot of version 1 and keeps the notice with replacement text,
        /// returning true.
        /// </summary>
        private bool UpdateUserStatus(Interfaces.SystemNotificationMessage sysmsg, SQLiteChatMessage sqLiteChatMessage)
        {
            switch ((Interfaces.SystemNotificationSubTypes.UpdateStatus)sysmsg.SubType)
            {
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.SomeoneJoinedMyFriendsList:
                    {
                        long sender = sqLiteChatMessage.SenderID;
                        // The avatar is captured before the contacts refresh so a change can be
                        // detected afterwards.
                        var oldAvatar = GetUserInfoFromLocalCache(sender)?.AvatarUri;
                        UpdateContactsListStatus(sqLiteChatMessage.InstanceReceiveTime);

                        var ui = GetUserInfoFromLocalCache(sender);
                        if(ui.AvatarUri != oldAvatar)
                            FireEvent(this, ViewModelEventType.AvatarUpdate, ui);
                        FireEvent(this, ViewModelEventType.ContactUpdate, ui);
                    }
                    break;
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.SchoolInfoChanged:
                    {
                        UpdateSchoolListStatus(sqLiteChatMessage.InstanceReceiveTime);
                    }
                    break;
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.UserFigureChanged:
                    {
                        UpdateUserFigureList();
                    }
                    break;
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.ChatGroupInfoSnapshotVersionUpdated:
                    {
                        if (long.TryParse(sysmsg.Prompt, out long groupid))
                        {
                            Task.Run(() =>
                            {
                                UpdateChatGroupInfo(groupid, sqLiteChatMessage.InstanceReceiveTime);
                            });
                        }
                    }
                    break;
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.ChatGroupMemberListInfoUpdated:
                    {
                        if (long.TryParse(sysmsg.Prompt, out long groupid))
                        {
                            UpdateChatMemberList(groupid, sqLiteChatMessage.InstanceReceiveTime);
                        }
                    }
                    break;
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.GroupAvatarChanged:
                    {
                        if (long.TryParse(sysmsg.Prompt, out long groupid))
                        {
                            Task.Run(() =>
                            {
                                var oldAvatar = GetChatGroupInfoFromLocalCache(groupid)?.Avatar;
                                var gi = UpdateChatGroupInfo(groupid, sqLiteChatMessage.InstanceReceiveTime);
                                // Avatar paths are compared ignoring case; only a differing path
                                // raises ChatGroupAvatarUpdate.
                                if (string.Compare(oldAvatar, gi.Avatar, StringComparison.CurrentCultureIgnoreCase) != 0)
                                    FireEvent(this, ViewModelEventType.ChatGroupAvatarUpdate, gi);
                            });
                        }
                    }
                    break;
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.ImKickedFromGroup:
                    {
                        var gi = Newtonsoft.Json.JsonConvert.DeserializeObject<global::AccessPoint.API.Models.APIGroupInfoSnapshot>(sysmsg.Prompt);
                        // The group id for this notice is the sender id; with snapshot version 1
                        // the group is stored as Removed unless the cached row is newer than this
                        // message.
                        if (gi.Version == 1)
                        {
                            SvaeChatGroupInfoForRemovedGroup(sqLiteChatMessage.SenderID, gi, sqLiteChatMessage.InstanceReceiveTime);                            
                        }
                        var lgi = GetChatGroupInfoFromLocalCache(sqLiteChatMessage.SenderID);
                        if (lgi?.School_ID > 0)
                            sysmsg.Prompt = "您已经被管理员移出班级";
                        else
                            sysmsg.Prompt = "您已经被管理员移出群聊";
                        sqLiteChatMessage.Content = Newtonsoft.Json.JsonConvert.SerializeObject(sysmsg);
                    }
                    return true; //显示系统通知                    
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.SchoolDeleted:
                    {
                        UpdateSchoolListStatus(sqLiteChatMessage.InstanceReceiveTime);
                    }
                    break;
                case Interfaces.SystemNotificationSubTypes.UpdateStatus.MyProfileChanged:
                    {
                        var ar = WebApis.GetMyUserInfo(Uid, SessionKey);
                        SaveUserInfo(ar, true);
                        FireEvent(this, ViewModelEventType.MyProfileUpdated, GetUserInfoFromLocalCache(Uid));
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Refreshes the schools table when its stored stamp is older than requestTime. The stamp
        /// lives in the Version row found by the database user_version; without that row nothing
        /// happens. A non-empty server list replaces the table and moves the stamp to now, while an
        /// empty answer leaves the stamp so the next call tries again. E.g. stamp 0 from InitTables
        /// and any positive requestTime triggers a fetch.
        /// </summary>
        public void UpdateSchoolListStatus(long requestTime)
        {
            var v = _sqliteConnection.Find<Version>(_sqliteConnection.GetUserVersion());
            if (v == null)
                return;

            if (v.Schools >= requestTime)
                return;

            List<global::AccessPoint.API.Models.APISchool> schools = WebApis.GetSchoolList(_chatClient.Uid, _chatClient.SessionKey);
            if (schools != null && schools.Count > 0)
            {
                var sc = schools.Select(School.FromWebResponse).ToList();
                SetSchoolsList(sc);
                FireEvent(this, ViewModelEventType.SchoolListUpdate, sc);
                v.Schools = DateTime.Now.ToFileTimeUtc();
                _sqliteConnection.Update(v);
            }
        }

        /// <summary>
        /// Replaces the whole table under the connection lock; the list is inserted without a
        /// transaction.
        /// </summary>
        public void SetSchoolsList(List<School> l)
        {
            lock (_sqliteConnection)
            {
                _sqliteConnection.DeleteAll<School>();
                _sqliteConnection.InsertAll(l, false);
            }
        }

        public void AddSchoolInfoNoexception(School sc)
        {
            try
            {
                _sqliteConnection.Insert(sc);
            }
            catch (Exception ex)
            {
                Logger.Error(@"Exception :" + ex.Message + ", " + ex.StackTrace);
            }
        }

        public List<School> GetSchoolsList()
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Table<School>().ToList();
            }
        }

        public School GetSchool(long schoolid)
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Find<School>(schoolid);
            }
        }

        /// <summary>
        /// Same stamp gate as UpdateSchoolListStatus, for the contacts list. Each contact's profile
        /// is cached with IsContact, which sets RouteBy to -1. Errors are logged and rethrown so
        /// RunWithFailRetry in DoInitWork can retry.
        /// </summary>
        public void UpdateContactsListStatus(long requestTime)
        {
            var v = _sqliteConnection.Find<Version>(_sqliteConnection.GetUserVersion());
            if (v == null)
                return;

            if (v.Contacts >= requestTime)
                return;
            try
            {
                List<global::AccessPoint.API.Models.APIUserInfo> contacts = WebApis.GetFriends(_chatClient.Uid, _chatClient.SessionKey);
                if (contacts != null && contacts.Count > 0)
                {
                    List<ContactItem> l = contacts.Select(ContactItem.FromWebResponse).ToList();
                    SetContactsList(l);
                    foreach (var c in contacts)
                    {
                        SaveUserInfo(c, true);
                    }
                    v.Contacts = DateTime.Now.ToFileTimeUtc();
                    _sqliteConnection.Update(v);
                    FireEvent(this, ViewModelEventType.ContactUpdate, l);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error updating contacts list.");
                throw;
            }
        }

        /// <summary>
        /// Clears a session's unread score; when that changed anything, the UI is told at once and,
        /// if a session key exists, the server and our other sessions are informed on the thread
        /// pool, followed by a second HomePageItem event.
        /// </summary>
        public void SessionBeenRead(long id, HomeItemType ty, Action<long> NewBadgeNumCB = null)
        {
            //Clear 
            if (MyHomePage.ClearHomePageItemScore(id, ty))
            {
                //Update the UI
                FireEvent(this, ViewModelEventType.HomePageItem, null);

                //Have to tell the server about it :(
                if (_chatClient.SessionKey != null)
                    Task.Run(() => {
                        _UpdateBadge(id, (int)ty, NewBadgeNumCB);
                        //Update the read status for the UI again. We might have received some new messages in the middle of the calculation.                                  
                        FireEvent(this, ViewModelEventType.HomePageItem, null);
                });
            }
        }

        /// <summary>
        /// For user and group items, posts a read notice to our own Uid with Prompt
        /// "&lt;typedID&gt; &lt;type&gt;", which UpdateReadStatus parses on our other sessions,
        /// without waiting for a reply. Then the badge is recomputed for every item type.
        /// </summary>
        protected void _UpdateBadge(long typedID, int type, Action<long> NewBadgeNumCB = null)
        {
            if(type == (int)HomeItemType.User || type == (int)HomeItemType.GroupChat)
            {
                Interfaces.SystemNotificationMessage msg = new Interfaces.SystemNotificationMessage()
                {
                    Prompt = $"{typedID} {type}",
                    Type = (int)Interfaces.SystemNotificationType.MessageStatusUpdate,
                    SubType = (int)Interfaces.SystemNotificationSubTypes.MessageStatus.Read,
                };

                SendMessage sm = new SendMessage()
                {                    
                    ClientTrackID = DateTime.UtcNow.ToFileTime(),
                    Content = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg)),
                    CompositedContent = 0,
                    ReceiverID = Uid,
                    RouteBy = 0,
                    Type = (byte)ClientMessageType.SystemMessage,
                    ReceiverType = (byte)UidType.NormalUser,
                };

                _chatClient.PostMessage(sm); //fire and forget
            }
            UpdateBadge(NewBadgeNumCB);
        }

        /// <summary>
        /// Badge = unread home items plus pending friend requests, e.g. 3 + 2 = 5. The session part
        /// is also stored as the Sessions prompt, and the callback sees the total before it is sent
        /// to the server.
        /// </summary>
        public void UpdateBadge(Action<long> NewBadgeNumCB)
        {
            int total = MyHomePage.GetTotalUnread();
            SetPromtNumber(PromptsCatalog.Sessions, total);
            total += GetPromptNumber(PromptsCatalog.AddFriendRequest);

            if (NewBadgeNumCB != null) NewBadgeNumCB(total);
            WebApis.UpdateBadgeNumber(total, Uid, _chatClient.SessionKey);
        }

        /// <summary>
        /// Handles friend-request notices. A new request from a user is stored, stale requests are
        /// expired, the pending count is saved and the notice is not shown. An acceptance is shown
        /// with rewritten text; when we accepted, the request is marked Accepted and its
        /// introduction added to the chat, or a record is created from the id in Prompt if none was
        /// stored. Other subtypes are dropped.
        /// </summary>
        private bool AddFriendsRequest(Interfaces.SystemNotificationMessage sysmsg, SQLiteChatMessage sqLiteChatMessage)
        {
            //save this friend request into an add friends request database and store it in a database
            if (sysmsg.SubType == (long)Interfaces.SystemNotificationSubTypes.AddFriends.NewReqest)
            {
                //This is a request from somebody else.
                if (sqLiteChatMessage.SenderType != (byte)UidType.NormalUser) //Ignore any other action sent by non group sender
                    return false;

                AddFriendsRequest req = new AddFriendsRequest()
                {
                    Introduce = sysmsg.Prompt,
                    RequestTime = sqLiteChatMessage.TimeStamp,
                    Status = (int)VM.AddFriendsRequest.RequestType.Requested,
                    Uid = sqLiteChatMessage.SenderID,
                    InstanceReceiveTime = sqLiteChatMessage.InstanceReceiveTime,
                    PreviousInstanceTime = sqLiteChatMessage.PreviousMessage
                };

                InsertAddFriendsRequest(req);
                int latest = CleanupAddFriendsRequestList();
                SetPromtNumber(PromptsCatalog.AddFriendRequest, latest);
                FireEvent(this, ViewModelEventType.ContactUpdate, null);
                return false; //No need to show this action in the list.
            }
            else if (sysmsg.SubType == (long)Interfaces.SystemNotificationSubTypes.AddFriends.Accepted)
            {
                if (Uid == sqLiteChatMessage.SenderID) //Sent by me to another user.
                {
                    //I have accepted somebody's request
                    AddFriendsRequest req = _sqliteConnection.Find<AddFriendsRequest>(sqLiteChatMessage.ReceiverID);
                    if (req != null)
                    {
                        req.Status = (int)VM.AddFriendsRequest.RequestType.Accepted;
                        AddPrompToSession(req); //Add prompt to session
                    }
                    else
                    {
                        // Prompt carries a decimal time used as both InstanceReceiveTime and
                        // RequestTime; long.Parse throws on other text, and OnSystemMessage then
                        // drops the notice.
                        req = new AddFriendsRequest()
                        {
                            InstanceReceiveTime = long.Parse(sysmsg.Prompt),
                            Status = (int)VM.AddFriendsRequest.RequestType.Accepted,
                            Uid = sqLiteChatMessage.ReceiverID,
                        };
                        req.RequestTime = req.InstanceReceiveTime;
                    }
                    InsertAddFriendsRequest(req);

                    var u = GetUserInfoFromLocalCache(sqLiteChatMessage.ReceiverID);

                    sysmsg.Prompt =  u == null ? "您已添加好友,现在可以聊天了" : $"您已添加{u.DisplayName}为好友,现在可以聊天了";
                    sqLiteChatMessage.Content = Newtonsoft.Json.JsonConvert.SerializeObject(sysmsg);

                    int latest = CleanupAddFriendsRequestList();
                    SetPromtNumber(PromptsCatalog.AddFriendRequest, latest);
                    FireEvent(this, ViewModelEventType.ContactUpdate, null);
                }
                else
                {
                    var u = GetUserInfoFromLocalCache(sqLiteChatMessage.SenderID);
                    sysmsg.Prompt = u == null ? "对方已经接受了好友请求,现在可以聊天了" : $"{u.DisplayName}已经接受了好友请求,现在可以聊天了";
                    sqLiteChatMessage.Content = Newtonsoft.Json.JsonConvert.SerializeObject(sysmsg);
                }
                return true; //Actually display it.
            }
            return false;
        }

        /// <summary>
        /// Turns a request's introduction into a read plain message from the requester at the
        /// request's own InstanceReceiveTime, with a default text when it was blank. Insert errors,
        /// e.g. a row already at that key, are ignored.
        /// </summary>
        private void AddPrompToSession(AddFriendsRequest u)
        {
            try
            {
                var fr = new SQLiteChatMessage
                {
                    Content = u.Introduce,
                    InstanceReceiveTime = u.InstanceReceiveTime,
                    CompositedContent = 0,
                    PreviousMessage = u.PreviousInstanceTime,
                    ReceiverID = _chatClient.Uid,
                    ReceiverType = (byte)UidType.NormalUser,
                    SenderID = u.Uid,
                    SenderType = (byte)UidType.NormalUser,
                    SessionID = u.Uid,
                    SessionType = (byte)UidType.NormalUser,
                    TimeStamp = u.RequestTime,
                    Type = (int)SQLiteChatMessage.DavyType.PLAIN_MESSAGE,
                    Status = (int)MessageStatus.ArrivedAndRead
                };
                if (string.IsNullOrWhiteSpace(fr.Content))
                {
                    fr.Content = "请求添加您为好友";
                }
                _sqliteConnection.Insert(fr);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Raises NewEvent, logging exceptions from listeners so a failing UI handler does not
        /// break message processing. ConnectionChanged ignores arg: the socket client's status is
        /// mapped onto Status and that value is sent instead.
        /// </summary>
        public void FireEvent(ViewModelClient client, ViewModelEventType eventtype, object arg)
        {
            try
            {
                if (eventtype == ViewModelEventType.ConnectionChanged)
                {
                    switch (_chatClient.Status)
                    {
                        case ClientStatus.Connected:
                            Status = ViewModelClientStatus.Success;
                            break;
                        case ClientStatus.Connecting:
                            Status = ViewModelClientStatus.Connecting;
                            break;
                        case ClientStatus.NotConnected:
                            Status = ViewModelClientStatus.NotConnected;
                            break;
                        case ClientStatus.Receiving:
                            Status = ViewModelClientStatus.Receiving;
                            break;
                        case ClientStatus.Sending:
                            Status = ViewModelClientStatus.Sending;
                            break;
                    }

                    NewEvent?.Invoke(client, ViewModelEventType.ConnectionChanged, Status);
                }
                else
                    NewEvent?.Invoke(client, eventtype, arg);
            }
            catch (Exception ex)
            {
                Logger.Error(@"Exception :" + ex.Message + ", " + ex.StackTrace);
            }
        }
        #endregion

        #region Friend Requests
        /// <summary>
        /// Replaces the contacts table; ContactItem rows are keyed by uid, which the lookups below
        /// rely on.
        /// </summary>
        public void SetContactsList(List<ContactItem> l)
        {
            _sqliteConnection.DeleteAll<ContactItem>();
            _sqliteConnection.InsertAll(l, false);
        }

        public int GetContactListCount()
        {
            return _sqliteConnection.Table<ContactItem>().Count();
        }

        public bool IsUserInContactsList(long uid)
        {
            return _sqliteConnection.Find<ContactItem>(uid) != null;
        }

        public bool IsUserInContactsList(UserInfo user)
        {
            return _sqliteConnection.Find<ContactItem>(user.Uid) != null;
        }

        public bool IsUserInContactsList(APIUserInfo user)
        {
            return _sqliteConnection.Find<ContactItem>(user.Uid) != null;
        }
        #endregion
        #region Prompt array
        /// <summary>
        /// Prompt counters are keyed by catalog; an absent row reads as 0.
        /// </summary>
        public int GetPromptNumber(PromptsCatalog catalog)
        {
            PromptNum prompt = _sqliteConnection.Find<PromptNum>((int)catalog);
            return prompt != null ? prompt.PromptNumber : 0;
        }
        public void SetPromtNumber(PromptsCatalog catalog, int num)
        {
            _sqliteConnection.InsertOrReplace(new PromptNum() { Catalog = (int)catalog, PromptNumber = num });
        }

        /// <summary>
        /// Newest request first, skipping started and taking num; the query is returned
        /// unevaluated, so rows are read when the caller enumerates it.
        /// </summary>
        public IEnumerable<AddFriendsRequest> GetAddFriendsRequestList(int num, int started = 0)
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Table<AddFriendsRequest>().OrderByDescending(x => x.RequestTime).Skip(started).Take(num);
            }
        }

        /// <summary>
        /// Expires pending requests older than 30 days by setting them Ignored and returns how many
        /// pending requests remain, e.g. one 31-day-old and two recent requests give 2.
        /// </summary>
        public int CleanupAddFriendsRequestList()
        {
            int number = 0;
            lock (_sqliteConnection)
            {
                foreach (var i in _sqliteConnection.Table<AddFriendsRequest>().Where(x => x.Status == (int)VM.AddFriendsRequest.RequestType.Requested))
                {
                    if ((DateTime.UtcNow - DateTime.FromFileTimeUtc(i.RequestTime)).TotalDays > 30)
                    {
                        //Set status to ignored.
                        i.Status = (int)VM.AddFriendsRequest.RequestType.Ignored;
                        _sqliteConnection.Update(i);
                    }
                    else number++;
                }
            }
            return number;
        }

        /// <summary>
        /// InsertOrReplace on the requester-uid key, so a repeated request from the same user
        /// overwrites the earlier one.
        /// </summary>
        public int InsertAddFriendsRequest(AddFriendsRequest req)
        {
            return _sqliteConnection.InsertOrReplace(req);
        }

        public int GetAddFriendsRequestListCount()
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Table<AddFriendsRequest>().Count();
            }
        }
        #endregion

        #region User info fetching
        /// <summary>
        /// Returns our cached profile, fetching and caching it from the server on a cache miss;
        /// listeners get MyProfileUpdated only when a fetch happened. Reading Uid throws while no
        /// id is known.
        /// </summary>
        public UserInfo GetMyUserInfo()
        {
            UserInfo me = null;

            if (Uid != 0)
            {
                me = GetUserInfoFromLocalCache(Uid);
                if (me == null)
                {
                    var res = WebApis.GetMyUserInfo(Uid, _chatClient.SessionKey);
                    if (res != null)
                    {
                        SaveUserInfo(res, true);
                        me = GetUserInfoFromLocalCache(Uid);
                        FireEvent(this, ViewModelEventType.MyProfileUpdated, me);
                    }
                }
            }

            return me;
        }

        public List<UserInfo> GetUsersInfoFromLocalCache(List<long> uids)
        {
            var l = new List<UserInfo>();
            foreach (long uid in uids)
            {
                UserInfo u = GetUserInfoFromLocalCache(uid);
                if (u != null)
                    l.Add(u);
            }
            return l;
        }

        public UserInfo GetUserInfoFromLocalCache(long uid)
        {
            return _sqliteConnection.Find<UserInfo>(uid);
        }
        public ChatGroupInfo GetChatGroupInfoFromLocalCache(long gid)
        {
            return _sqliteConnection.Find<ChatGroupInfo>(gid);
        }
        #endregion
        #region Message Lookup
        ///<summary>Get session messages by Uid</summary>
        ///<param name="id">Uid</param>
        ///<param name = "type">Uid type</param>          
        public List<SQLiteChatMessage> GetSessionMessages(long uid, Interfaces.UidType type)
        {
            lock (_sqliteConnection)
            {
                // Newest first by TimeStamp, the order GetMergedMessageAndIndexes expects.
                return _sqliteConnection.Table<SQLiteChatMessage>().Where(x => x.SessionID == uid && x.SessionType == (byte)type).OrderByDescending(x => x.TimeStamp).ToList();
            }
        }

        ///<summary>Get session messages by Uid.. Default message counts is Count</summary>
        ///<param name="id">Uid</param>
        ///<param name = "type">Uid type</param>  
        ///<param name="start">start</param>
        ///<param name="count">count</param>
        public List<SQLiteChatMessage> GetSessionMessages(long uid, Interfaces.UidType uidType, int start, int count)
        {
            lock (_sqliteConnection)
            {
                // Pages from the newest: start 20 and count 20 return the 21st to 40th newest
                // messages.
                return _sqliteConnection.Table<SQLiteChatMessage>().Where(x => x.SessionID == uid && x.SessionType == (byte)uidType).OrderByDescending(x => x.TimeStamp).Skip(start).Take(count).ToList();
            }
        }

        public int DeleteSessionMessage(SQLiteChatMessage message)
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Delete<SQLiteChatMessage>(x => x.InstanceReceiveTime == message.InstanceReceiveTime);
            }
        }

        public int DeleteSessionMessage(long sessionId, Interfaces.UidType sessionType, long instanceReceiveTime)
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Table<SQLiteChatMessage>().Delete(x => x.SessionID == sessionId && x.SessionType == (byte)sessionType && x.InstanceReceiveTime == instanceReceiveTime);
            }
        }

        public SQLiteChatMessage GetMessageByClientTrackId(long id)
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Table<SQLiteChatMessage>().FirstOrDefault(x => x.ClientTrackID == id);
            }
        }

        #endregion

        #region Server Routing
        /// <summary>
        /// 0 when free, 1 while a ReConnect runs; Interlocked.Exchange makes concurrent callers
        /// return at once instead of waiting.
        /// </summary>
        int ReconnectionLock = 0;

        /// <summary>
        /// Tears down and re-establishes the connection. Unless forced, a connected socket whose
        /// last connect was under 2 seconds ago (20,000,000 ticks of 100 ns) is left alone; a down
        /// socket or an older connect is disconnected and reconnected. Results show up in Status
        /// rather than as exceptions.
        /// </summary>
        public void ReConnect(bool force = false, bool resumesending = true)
        {
            int locked = Interlocked.Exchange(ref ReconnectionLock, 1);
            if (locked > 0)
                return;

            try
            {
                lock (this)
                {
                    if (!force && _chatClient.IsSocketConnected())
                    {
                        if (DateTime.UtcNow.ToFileTime() - LastConnectTime < 20 * 1000 * 1000) //2 seconds checking only                        
                            return;
                    }
                    _chatClient.Disconnect();
                    Connect(resumesending);
                }
            }
            catch (Exception ex)
            {
                //do not throw on reconnection, since it would crash the entire app.
                return;
            }
            finally
            {
                // Restores the value read on entry, which is 0 for the caller that took the guard.
                Interlocked.Exchange(ref ReconnectionLock, locked);
            }
        }

        /// <summary>
        /// Reconnects only when the socket is down; the failure counter is cleared before and after
        /// so the reconnect backoff starts fresh.
        /// </summary>
        public void CheckConnection()
        {
            if (!(_chatClient?.IsSocketConnected() ?? false))
            {
                try
                {
                    CumulativeConnectFail = 0;
                    ReConnect(false);
                    CumulativeConnectFail = 0;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// LastConnectTime 0 lets the next Connect skip its once-per-second throttle.
        /// </summary>
        public void Disconnect()
        {
            lock (this)
            {
                _chatClient.Disconnect();
                LastConnectTime = 0;
            }
        }

        /// <summary>
        /// Reconnects with the saved login of the current user directory. Without login.data it
        /// sets LoginFailed, clears the login and throws; past that point failures do not throw but
        /// are reported through Status and StatusMessage. A socket that connected under a second
        /// ago (10,000,000 ticks) and is still up is left as is.
        /// </summary>
        public void Connect(bool resumesending = true)
        {
            CurrentUserDataDirectory = GetUserDataDirectory();

            if (!IsLoginExist())
            {
                Status = ViewModelClientStatus.LoginFailed;
                DeleteLogin();
                throw new ChatClientException("本地认证数据已失效，请重新登录！如果您已在其它设备上重设密码，请使用新密码登录。");
            }
            LoadLogin(out string user, out string pwd, out string displayname, out long uid);
            try
            {
                lock (this)
                {
                    if (_chatClient.IsSocketConnected())
                    {
                        if (DateTime.UtcNow.ToFileTime() - LastConnectTime < 1 * 1000 * 1000 * 10) //Once per second
                            return;
                    }
                    // Seeded from the saved login so Uid works before the server confirms it;
                    // OpenSQLite has to precede the home page and timestamp reads that follow.
                    _Uid = uid;
                    OpenSQLite();
                    MyHomePage.MyUid = uid;
                    CurrentTimestamp = GetLastMessageTimestamp();
                    _chatClient.Connect(GetCurrentClientConfig(), user, pwd, new byte[] { 0x01 }, CurrentTimestamp);
                    if (_chatClient.Uid != 0)
                        _Uid = _chatClient.Uid;

                    LastConnectTime = DateTime.UtcNow.ToFileTime();
                    if (resumesending)
                        ResumeSending();
                }
            }
            catch (ChatClientException ex)
            {
                CumulativeConnectFail++;
                // HResult 6 drops the saved login and sets LoginFailed; any other client error
                // keeps the login and shows the message.
                if (ex.HResult == 6)
                {
                    Status = ViewModelClientStatus.LoginFailed;
                    DeleteLogin();
                }
                else
                {
                    StatusMessage = ex.Message;
                    Status = ViewModelClientStatus.LoginFailedWithMessage;
                }
            }
            catch (Exception ex)
            {
                StatusMessage = ex.Message;
                Status = ViewModelClientStatus.LoginFailedWithMessage;
            }
        }

        /// <summary>
        /// Connect with user supplied credential.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="pwd"></param>
        public void Connect(string user, string pwd)
        {
            // First login: data goes into a fresh directory named by a 32-character GUID without
            // dashes. It is written to UserDataDir.txt only after the socket connect succeeds, so
            // a failed attempt keeps the previously saved directory; the new folder is then
            // deleted and the exception rethrown.
            CurrentUserDataDirectory = Guid.NewGuid().ToString("N");
            try
            {
                lock (this)
                {
                    // Unlike the saved-login Connect, this throttle applies whether or not the
                    // socket is up.
                    if (DateTime.UtcNow.ToFileTime() - LastConnectTime < 1 * 1000 * 1000 * 10) //Once per second
                        return;
                    OpenSQLite();
                    CurrentTimestamp = GetLastMessageTimestamp();
                    _chatClient.Connect(GetCurrentClientConfig(), user, pwd, new byte[] { 0x01 }, CurrentTimestamp);
                    SaveCurrentUserDataDirectory(CurrentUserDataDirectory);
                    LastConnectTime = DateTime.UtcNow.ToFileTime();
                    _Uid = _chatClient.Uid;
                }

                //Start a new thread working on these APIs.
                Thread t = new Thread(DoInitWork);
                // DoInitWork fills contacts, our own profile, schools and user figures on a
                // separate thread after login.
                t.Start();
            }
            catch (Exception ex)
            {
                Logger.Error(@"Exception :" + ex.Message + ", " + ex.StackTrace);
                CleanUserDataDirectory(CurrentUserDataDirectory);
                CurrentUserDataDirectory = null;
                throw;
            }
        }

        /// <summary>
        /// Checks after a one-second delay whether the cached server list is still current.
        /// UpdateLocalClientConfigCache returns the cached text when it is under 3 days old and
        /// null after rebuilding, so comparisons run only for a fresh cache and a non-empty DNS
        /// answer. The cache is dropped and a forced reconnect made if the first server name
        /// changed, if DNS returns a different number of addresses than the cached preferred list,
        /// or if the sorted lists differ at any position, ignoring case.
        /// </summary>
        public void DoIdleWork()
        {
            Task.Run(async () =>
            {
                await Task.Delay(1000);
                var s = UpdateLocalClientConfigCache(false);
                var cc = GetClientConfigInBundle();
                var dbip = ServerConnetion.DNSLookup(cc.ServerAddressList[0], 100);

                if (s != null && dbip != null && dbip.Length != 0)
                {
                    var diskcc = ClientConfig.LoadFromString(s);
                    if (string.Compare(diskcc.ServerAddressList[0], cc.ServerAddressList[0], true) != 0)
                    {
                        DeleteCachedClientConfig();
                        ReConnect(true);
                        return;
                    }

                    if (dbip.Length != diskcc.PreferredServer.Count)
                    {
                        DeleteCachedClientConfig();
                        ReConnect(true);
                        return;
                    }

                    // Both lists are sorted before the pairwise comparison so a different order
                    // alone does not trigger a reconnect, e.g. answers {B, A} against cached {A,
                    // B} match.
                    var a = dbip.Select(x => x.ToString()).ToList();
                    a.Sort();
                    diskcc.PreferredServer.Sort();
                    for (int i = 0; i < a.Count; i++)
                    {
                        if (string.Compare(diskcc.PreferredServer[i], a[i], true) != 0)
                        {
                            DeleteCachedClientConfig();
                            ReConnect(true);
                            return;
                        }
                    }
                }
            });
        }

        /// <summary>
        /// connection.data in the root folder caches the latency-sorted server list; the lock on
        /// _platformInfo serializes access to that file across these methods.
        /// </summary>
        private void DeleteCachedClientConfig()
        {
            var f = Path.Combine(
                        _platformInfo.GetRootFolder(),
                        @"connection.data");
            lock (_platformInfo)
            {
                File.Delete(f);
            }
        }

        ClientConfig GetClientConfigInBundle()
        {
            return ClientConfig.LoadFromString(_platformInfo.GetClientConfig());
        }

        /// <summary>
        /// Uses the cached config when it loads and lists at least one server address; an empty or
        /// unreadable cache is deleted and the bundled config from the platform is used instead.
        /// </summary>
        ClientConfig GetCurrentClientConfig()
        {
            var f = Path.Combine(
                        _platformInfo.GetRootFolder(),
                        @"connection.data");
            try
            {
                if (File.Exists(f))
                {
                    ClientConfig c = null;
                    lock (_platformInfo)
                    {
                        c = ClientConfig.Load(f);
                    }
                    if (c != null)
                        if (c.ServerAddressList?.Count > 0)
                            return c;
                    DeleteCachedClientConfig();
                    return ClientConfig.LoadFromString(_platformInfo.GetClientConfig());

                }
            }
            catch (Exception ex)
            {
                DeleteCachedClientConfig();
                return ClientConfig.LoadFromString(_platformInfo.GetClientConfig());
            }

            //Fallback solution.
            return ClientConfig.LoadFromString(_platformInfo.GetClientConfig());
        }

        /// <summary>
        /// Without force, a cache file under 3 days old (TimeSpan.Days &lt; 3, i.e. under 72 hours)
        /// is returned as text. Otherwise the bundled config is reloaded, the addresses of its
        /// first server are ordered by measured latency into PreferredServer and saved, and null is
        /// returned. If no address is found, the old file stays as it was.
        /// </summary>
        public string UpdateLocalClientConfigCache(bool force)
        {
            //Check if the last save date is earlier then the latest
            var f = Path.Combine(
                       _platformInfo.GetRootFolder(),
                        @"connection.data");
            FileInfo finfo = new FileInfo(f);
            if (!force)
            {
                if (finfo.Exists)
                {
                    var time = DateTime.UtcNow - finfo.LastWriteTimeUtc;
                    if (time.Days < 3)
                    {
                        lock (_platformInfo)
                        {
                            return File.ReadAllText(f);
                        }
                    }
                }
            }
            var cc = ClientConfig.LoadFromString(_platformInfo.GetClientConfig());
            var ip = ServerConnetion.SortBaseOnLatency(cc.ServerAddressList[0], cc.Port);
            if (ip?.Count > 0)
            {
                cc.PreferredServer = ip.Select(x => x.ToString()).ToList();
                DeleteCachedClientConfig();
                lock (_platformInfo)
                {
                    cc.Save(f);
                }
            }
            return null;
        }

        /// <summary>
        /// Each refresh gets up to three attempts and does not throw, so one failure does not stop
        /// the later ones. DateTime.Now.ToFileTimeUtc() as request time passes the stamp gates
        /// unless data was synced after this moment.
        /// </summary>
        private void DoInitWork()
        {
            RunWithFailRetry(() => { UpdateContactsListStatus(DateTime.Now.ToFileTimeUtc()); }, true);
            RunWithFailRetry(() => { GetMyUserInfo(); }, true);
            RunWithFailRetry(() => { UpdateSchoolListStatus(DateTime.Now.ToFileTimeUtc()); }, true);
            RunWithFailRetry(() => { UpdateUserFigureList(); }, true);
        }

        /// <summary>
        /// Runs the action up to three times, sleeping 300 ms after each failure. With nothrow
        /// false the third failure is rethrown; with nothrow true failures are absorbed.
        /// </summary>
        public void RunWithFailRetry(Action a, bool nothrow = false)
        {
            for(int i =0; i < 3; i++)
            {
                try
                {                    
                    a?.Invoke();
                }
                catch(Exception)
                {
                    if (!nothrow && i == 2) throw;
                    Thread.Sleep(300);
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Applies per-user settings (remark name, mute, and for groups ShowName) to the cached
        /// user or group, creating the row if absent. A remark name also sets PhoneticName to its
        /// upper-case pinyin, which GetContactsList sorts by. New group rows get Version 0, so the
        /// next FetchGroup with a positive time loads the full group.
        /// </summary>
        private void SaveUserInfo(APIUserFigure figure)
        {
            bool overwrite = false;

            if (figure.IdType == Interfaces.UidType.NormalUser)
            {
                lock (_sqliteConnection)
                {
                    var ufigure = _sqliteConnection.Find<UserInfo>(figure.Id);
                    if (ufigure == null)
                    {
                        ufigure = new UserInfo() { Uid = figure.Id };
                        overwrite |= true;
                    }
                    if (!string.IsNullOrWhiteSpace(figure.DisplayName))
                    {
                        ufigure.RemarkName = figure.DisplayName;
                        ufigure.PhoneticName = TinyPinyin.PinyinConverter.ToStandardPinyin(figure.DisplayName, "").ToUpperInvariant();
                        ufigure.IsthereRemarkName = true;
                    }
                    else
                        ufigure.IsthereRemarkName = false;
                    ufigure.Mute = figure.Muted;
                    if (overwrite)
                        _sqliteConnection.Insert(ufigure);
                    else
                        _sqliteConnection.Update(ufigure);
                }
            }
            else if (figure.IdType == Interfaces.UidType.ChatGroup)
            {
                lock (_sqliteConnection)
                {
                    var gfigure = _sqliteConnection.Find<ChatGroupInfo>(figure.Id);
                    if (gfigure == null)
                    {
                        gfigure = new ChatGroupInfo()
                        {
                            GID = figure.Id,
                            Version = 0,
                        };
                        overwrite = true;
                    }
                    if (!string.IsNullOrWhiteSpace(figure.DisplayName))
                    {
                        gfigure.RemarkName = figure.DisplayName;
                        gfigure.IsthereRemarkName = true;
                    }
                    else
                        gfigure.IsthereRemarkName = false;
                    gfigure.Mute = figure.Muted;
                    gfigure.ShowName = figure.ShowName;
                    if (overwrite)
                        _sqliteConnection.Insert(gfigure);
                    else
                        _sqliteConnection.Update(gfigure);
                }
            }
        }

        /// <summary>
        /// Update only: a user without a row is not inserted.
        /// </summary>
        public void SaveUserInfo(UserInfo u)
        {
            _sqliteConnection.Update(u);
        }

        /// <summary>
        /// Caches a server profile, creating the row if absent. PhoneticName follows the original
        /// display name unless a remark name exists, which keeps remark-based sorting. IsContact
        /// sets RouteBy to -1, which UpdateRouteBy and AddRoutingOnTeacher leave untouched.
        /// </summary>
        public void SaveUserInfo(APIUserInfo ui, bool IsContact = false)
        {
            //save it on local disk
            bool overwrite = false;
            lock (_sqliteConnection)
            {
                var u = _sqliteConnection.Find<UserInfo>(ui.Uid);
                if (u == null)
                {
                    u = new UserInfo();
                    u.Uid = ui.Uid;
                    overwrite |= true;
                }
                u.OriginalDisplayName = ui.DisplayName;
                if (!u.IsthereRemarkName)
                    u.PhoneticName = TinyPinyin.PinyinConverter.ToStandardPinyin(u.OriginalDisplayName, "").ToUpperInvariant();
                u.AvatarUri = ui.AvatarUri;
                u.Name = ui.Name;

                if (IsContact)
                    u.RouteBy = -1;
                if (overwrite)
                    _sqliteConnection.Insert(u);
                else
                    _sqliteConnection.Update(u);
            }
        }
        private void UpdateUserFigureList()
        {
            List<APIUserFigure> simple = WebApis.GetUsersFigure(Uid, SessionKey);
            foreach (var u in simple)
            {
                SaveUserInfo(u);
            }
        }

        /// <summary>
        /// Unregisters the push token (no provider for the Mac client, the given provider for iOS
        /// and Android), then disconnects, deletes the user's data directory and disposes this
        /// object, which is not usable afterwards.
        /// </summary>
        public void Logout(Interfaces.Platform platform, string pushProvider)
        {
            string device_token = GetDeviceToken()?.DeviceToken;
            if (!string.IsNullOrWhiteSpace(device_token))
            {
                switch (platform)
                {
                    case Interfaces.Platform.MacOSX_Client:
                        WebApis.RemovePushInfo(null, device_token, Interfaces.Platform.MacOSX_Client, Uid, SessionKey);
                        break;
                    case Interfaces.Platform.iOS_Client:
                    case Interfaces.Platform.Android:
                        WebApis.RemovePushInfo(pushProvider, device_token, platform, Uid, SessionKey);
                        break;
                    default:
                        break;
                }
            }
            Disconnect();
            CleanUserDataDirectory(CurrentUserDataDirectory);
            Dispose();
        }

        /// <summary>
        /// The database is closed first so vm.db is not held open during the recursive delete.
        /// </summary>
        void CleanUserDataDirectory(string s)
        {
            _sqliteConnection?.Dispose();
            _sqliteConnection = null;
            Directory.Delete(Path.Combine(_platformInfo.GetRootFolder(), "UD", s), true);
        }

        string GetUserDataDirectory()
        {
            var s = File.ReadAllText(Path.Combine(_platformInfo.GetRootFolder(), "UserDataDir.txt"));
            if (string.IsNullOrWhiteSpace(s))
            {
                throw new ChatClientException("App 内部错误");
            }
            return s;
        }

        public void SaveCurrentUserDataDirectory(string s)
        {
            File.WriteAllText(Path.Combine(_platformInfo.GetRootFolder(), "UserDataDir.txt"), s);
        }

        #endregion

        #region User Login
        public void SaveLogin(string username, string password)
        {
            SaveLogin(username, password, Uid, GetUserInfoFromLocalCache(Uid)?.DisplayName);
        }

        /// <summary>
        /// Writes the credentials as JSON to login.data in the current user directory, creating the
        /// folder if needed; Connect reads the file back through LoadLogin.
        /// </summary>
        public void SaveLogin(string mobilenumorusername, string pwd, long uid, string displayname = null)
        {
            LoginInfo l = new LoginInfo();
            l.Version = "1";
            l.DisplayName = displayname;
            l.Password = pwd;
            l.UserName = mobilenumorusername;
            l.Uid = uid;
            var j = JsonConvert.SerializeObject(l);

            var dir = Path.Combine(_platformInfo.GetRootFolder(), "UD", CurrentUserDataDirectory);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir,"login.data"), j);
        }

        public void LoadLogin(out string username, out string pwd, out string displayname, out long uid)
        {            
            var s = File.ReadAllText(Path.Combine(_platformInfo.GetRootFolder(), "UD", CurrentUserDataDirectory, "login.data"));
            LoginInfo l = JsonConvert.DeserializeObject<LoginInfo>(s);
            username = l.UserName;
            pwd = l.Password;
            displayname = l.DisplayName;
            uid = l.Uid;
        }

        /// <summary>
        /// Errors, e.g. no saved user directory, read as no login.
        /// </summary>
        public bool IsLoginExist()
        {            
            try
            {
                return File.Exists(Path.Combine(_platformInfo.GetRootFolder(), "UD", CurrentUserDataDirectory, "login.data"));
            }
            catch (Exception)
            {

            }
            return false;
        }

        public void DeleteLogin()
        {
            try
            {
                File.Delete(Path.Combine(_platformInfo.GetRootFolder(), "UD", CurrentUserDataDirectory, "login.data"));
            }
            catch
            {

            }
        }

        /// <summary>
        /// Stores the push token in UD/dt.txt, shared by all user directories, and registers it
        /// right away when a session key exists; otherwise the next Loggedin event registers it.
        /// </summary>
        public void SetDeviceToken(Interfaces.Platform p, string s, string provider = null)
        {            
            var udf = Path.Combine(_platformInfo.GetRootFolder(), "UD", "dt.txt");
            Directory.CreateDirectory(Path.Combine(_platformInfo.GetRootFolder(), "UD"));
            var j = JsonConvert.SerializeObject(new Interfaces.DevicePushInfo() { Platform = p, Provider = provider, DeviceToken = s });
            File.WriteAllText(udf, j);
            if (_chatClient.SessionKey != null)
            {
                WebApis.UpdatePushInfo(_chatClient.DeviceID, provider, s, p, _chatClient.Uid, _chatClient.SessionKey);
            }
        }

        /// <summary>
        /// Null when dt.txt is absent or unreadable.
        /// </summary>
        public Interfaces.DevicePushInfo GetDeviceToken()
        {
            Interfaces.DevicePushInfo dpi = null;
            var udf = Path.Combine(_platformInfo.GetRootFolder(), "UD", "dt.txt");
            try
            {
                if (File.Exists(udf))
                {
                    dpi = JsonConvert.DeserializeObject<Interfaces.DevicePushInfo>(File.ReadAllText(udf));
                }
            }
            catch (Exception ex)
            {
            }
            return dpi;
        }
        #endregion

        #region Menu
        #region Session High connectionless
        public void SetHighlight(long sessionId, int sessionType, bool highlight)
        {
            var item = MyHomePage.SetHighlight(sessionId, sessionType, highlight);
            int total = MyHomePage.GetTotalUnread();
            SetPromtNumber(PromptsCatalog.Sessions, total);
            FireEvent(this, ViewModelEventType.HomePageItem, item);
        }

        /// <summary>
        /// Builds, without storing, a system notification whose prompt is the short time text for
        /// fileTimeUtc.
        /// </summary>
        public static SQLiteChatMessage GenerateTimestampMessage(long fileTimeUtc)
        {
            string timestring = CommonFunctions.GetHomePageShortTimeString(DateTime.FromFileTimeUtc(fileTimeUtc));
            return new SQLiteChatMessage()
            {
                Type = (int)SQLiteChatMessage.DavyType.SYSTEM_NOTIFICATION,
                Content = JsonConvert.SerializeObject(new Interfaces.SystemNotificationMessage { Prompt = timestring }),
                TimeStamp = fileTimeUtc,
                InstanceReceiveTime = fileTimeUtc - 1, //Do not warp the timestamp, or will end up with timestamps in 1601.
            };
        }

        /// <summary>
        /// Newest message of a session by TimeStamp, or null: First throws
        /// InvalidOperationException on an empty result, which is caught here.
        /// </summary>
        private SQLiteChatMessage GetLastMessage(long id, byte type)
        {
            try
            {
                lock (_sqliteConnection)
                {
                    return _sqliteConnection.Table<SQLiteChatMessage>()
                        .Where(x => x.SessionType == type && x.SessionID == id)
                        .OrderByDescending(x => x.TimeStamp).First();
                }
            }
            catch (InvalidOperationException ex)
            {

            }
            catch (SQLiteException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Recomputes a session's home preview after a draft changes. A cleared draft restores the
        /// preview from the newest message (priority 500 for ours, 1000 for others), else from the
        /// group's announcement, hidden when it requires confirmation, else empty. A non-empty
        /// draft shows prefixed text with priority 2000 and the current time, creating the home
        /// item when needed; at-mention drafts are expanded first.
        /// </summary>
        private void UpdateHomeItemForDraft(Draft draft)
        {
            //Regenerate home item
            if (string.IsNullOrWhiteSpace(draft.Message))
            {
                var item = MyHomePage.GetHomePageItem(draft.SessionId, draft.SessionType, out var no);
                if (item == null)
                    return;
                var last = GetLastMessage(draft.SessionId, draft.SessionType);
                if (last != null)
                {
                    bool myMessage = last.SenderID == Uid;
                    item.Content = MyHomePage.GetContentFromMessage(last);
                    item.ContentPriority = (short)(myMessage ? 500 : 1000);
                }
                else
                {
                    var zh = GetAnnouncementByChatId(draft.SessionId);
                    if(zh != null)
                    {
                        item.Content = zh.RequiresConfirmation ? "(因知会要求反馈,预览已隐藏)" : zh.Content;
                    }
                    else
                        item.Content = string.Empty;
                    item.ContentPriority = 1000;
                }

                MyHomePage.SetHomePageItem(item);
            }
            else
            {
                var item = MyHomePage.GetHomePageItem(draft.SessionId, draft.SessionType, out var no);
                if (item == null)
                    item = MyHomePage.NewHomePageItem(new SQLiteChatMessage()
                    {
                        SessionID = draft.SessionId,
                        SessionType = draft.SessionType
                    });
                if (draft.CompositedType == (byte)Interfaces.CompositedMessageType.MessagePlainTextWithAt)
                {
                    var msgplain = JsonConvert.DeserializeObject<Interfaces.MessagePlainTextWithAt>(draft.Message);
                    var c = MyHomePage.ExpandAtMessage(msgplain);
                    item.Content = "草稿:" + c;
                }
                else
                {
                    item.Content = "草稿:" + draft.Message;
                }
                item.ContentPriority = 2000;
                item.UpdateTime = DateTime.Now.ToFileTimeUtc();
                MyHomePage.SetHomePageItem(item);
            }
            FireEvent(this, ViewModelEventType.HomePageItem, null);
        }

        /// <summary>
        /// Drafts are keyed by session id and type; errors in deleting or refreshing the preview
        /// are swallowed.
        /// </summary>
        private void DeleteDraft(Draft draft)
        {
            try
            {
                lock (_sqliteConnection)
                    _sqliteConnection.Delete<Draft>(x => x.SessionId == draft.SessionId && x.SessionType == draft.SessionType);
                UpdateHomeItemForDraft(draft);
            }
            catch { }
        }

        private void SaveDraft(Draft draft)
        {
            try
            {
                _sqliteConnection.InsertOrReplace(draft);
                UpdateHomeItemForDraft(draft);
            }
            catch { }
        }

        /// <summary>
        /// A blank message deletes the session's draft instead of saving it.
        /// </summary>
        public void SaveDraft(long id, UidType type, string message, Interfaces.CompositedMessageType compositedtype = Interfaces.CompositedMessageType.PlainText)
        {
            if (string.IsNullOrWhiteSpace(message))
            {
                DeleteDraft(new Draft() { SessionId = id, SessionType = (byte)type });
                return;
            }
            SaveDraft(new Draft() {
                SessionId = id,
                SessionType = (byte)type,
                Message = message,
                CompositedType = (byte)compositedtype});
        }

        /// <summary>
        /// compositedtype changes only when a draft exists; otherwise an empty string is returned
        /// and the caller's value stays.
        /// </summary>
        public string LoadDraft(long id, UidType type, ref Interfaces.CompositedMessageType compositedtype)
        {
            var sessionType = (byte)type;
            var draft = _sqliteConnection.Find<Draft>(x => x.SessionId == id && x.SessionType == sessionType);
            if (draft == null)
                return string.Empty;
            compositedtype = (Interfaces.CompositedMessageType)draft.CompositedType;
            return draft.Message;
        }

        /// <summary>
        /// Queues a read receipt; SendMessageReadStatus batches the receipts.
        /// </summary>
        public void MessageRead(long instanceid)
        {
            lock (MessageReadList)
                MessageReadList.Add(instanceid);
            MessageReadTaskQueue.Post(instanceid);
        }

        /// <summary>
        /// Waits 500 ms, then sends every id collected so far as one ';'-joined string and empties
        /// the list. The queue runs one item at a time, so in a burst of ten reads the first item
        /// sends all ten and the other nine find the list empty and return. Failed sends retry up
        /// to 300 times, waiting 0, 3, 6, 9 and so on seconds (3000 × retry ms).
        /// </summary>
        private async Task SendMessageReadStatus(long obj)
        {
            await Task.Delay(500);
            string messageids;
            lock (MessageReadList)
            {
                if (MessageReadList.Count == 0) return;
                messageids = string.Join(";", MessageReadList);
                MessageReadList.Clear();
            }
            for (int retry = 0; retry < 300; retry++)
            {
                if (WebApis.SendReadStatus(messageids, Uid, _chatClient.SessionKey) == 0)
                    break;
                await Task.Delay(3000 * retry);
            }
        }
        #endregion
        /// <summary>
        /// Falls back to fixed placeholder texts when the user, group or school is not cached, or
        /// for any other type.
        /// </summary>
        public string GetNameFromId(long id, UidType type)
        {
            switch (type)
            {
                case UidType.NormalUser:
                    var user = GetUserInfoFromLocalCache(id);
                    return user?.DisplayName ?? "未知用户";
                case UidType.ChatGroup:
                    var gInfo = GetChatGroupInfoFromLocalCache(id);
                    return gInfo?.Name ?? "未知群组";
                case UidType.School:
                    var school = GetSchool(id);
                    return school?.DisplayName ?? "未知学校";
            }
            return "未知";
        }

        /// <summary>
        /// Deletes the stored messages of a session, tells listeners, then removes its home item
        /// and saves the home page.
        /// </summary>
        public void DeleteLocalSession(long id, byte sessintype)
        {
            lock(_sqliteConnection)
                _sqliteConnection.Table<SQLiteChatMessage>().Delete(x => x.SessionID == id && x.SessionType == sessintype);
            var oo = new Interfaces.ObjectID();
            oo.Uid = id;
            oo.UidType = sessintype;
            FireEvent(this, ViewModelEventType.MessageDeleted, oo);
            MyHomePage.CleanSession(id, sessintype);
            MyHomePage.Save();
            FireEvent(this, ViewModelEventType.HomePageItem, null);
        }

        public void RemarkNameChangedForHomePage(long id, byte sessintype)
        {
            MyHomePage.RemarkNameChanged(id, sessintype);
            MyHomePage.Save();
            FireEvent(this, ViewModelEventType.HomePageItem, null);
            FireEvent(this, ViewModelEventType.ContactUpdate, null);
        }

        /// <summary>
        /// False while disconnected or while no id is known, the latter signalled by Uid throwing.
        /// </summary>
        public bool HasLoggedIn()
        {
            try
            {
                return _chatClient.IsSocketConnected() && Uid > 0;
            }
            catch (InvalidOperationException _)
            {
                return false;
            }
        }
        #endregion

        public SendingQueue GetSendingMessage(long clientTrackID)
        {
            return _sqliteConnection.Find<SendingQueue>(clientTrackID);
        }

        #region Announcement
        public ZhihuiInfo GetAnnouncementById(long id)
        {
            return _sqliteConnection.Find<ZhihuiInfo>(id);
        }

        /// <summary>
        /// The group lookup checks that the session is a cached group; the announcement is then
        /// matched by its ChatId.
        /// </summary>
        public ZhihuiInfo GetAnnouncementByChatId(long sessionId)
        {
            var group = _sqliteConnection.Find<ChatGroupInfo>(x => x.GID == sessionId);
            if (group != null)
                return _sqliteConnection.Find<ZhihuiInfo>(x => x.ChatId == group.GID);
            return null;
        }

        /// <summary>
        /// Fetches every user's response from the server, caches our own, and returns them ordered
        /// by ResponseType; an absent UpdateTime becomes -1. Returns null when the server lists no
        /// statuses.
        /// </summary>
        public List<AnnouncementUserResponse> GetAnnouncementResponses(long announcementId)
        {
            var s = WebApis.GetNotificationStatus(announcementId, Uid, SessionKey);
            if (s.UserStatus != null)
            {
                var on = s.UserStatus.FirstOrDefault(x => x.User_ID == Uid);
                if(on != null)
                {
                    _sqliteConnection.InsertOrReplace(new AnnouncementUserResponse() {
                            AnnouncementId = announcementId,
                            UserId = Uid,
                            ResponseType = (ResponseType)on.Status,
                            LastUpdated = on.UpdateTime ?? -1
                    });
                }
                return s.UserStatus.Select(x=> {
                    return new AnnouncementUserResponse() {
                        AnnouncementId = announcementId,
                        UserId = x.User_ID,
                        ResponseType = (ResponseType)x.Status,
                        LastUpdated = x.UpdateTime ?? -1
                    };
                }).OrderBy(x=>x.ResponseType).ToList();
            }
            return null;
        }

        public ResponseType GetSelfResponse(long announcementId)
        {
            var t = _sqliteConnection.Find<AnnouncementUserResponse>(x => x.AnnouncementId == announcementId && x.UserId == Uid);
            if (t != null)
                return t.ResponseType;
            return ResponseType.None;
        }

        /// <summary>
        /// Reports the read state to the server, then records it locally without LastUpdated.
        /// </summary>
        public void MarkAnnouncementRead(long announcementId)
        {
            WebApis.UpdateNotificationStatus(announcementId, (byte)ResponseType.Read, Uid, SessionKey);
            _sqliteConnection.InsertOrReplace(new AnnouncementUserResponse() {
                AnnouncementId = announcementId,
                ResponseType = ResponseType.Read,
                UserId = Uid
            });
        }

        public void AcknowledgeAnnouncement(long announcementId)
        {
            WebApis.UpdateNotificationStatus(announcementId, (byte)ResponseType.Acknowledged, Uid, SessionKey);
            _sqliteConnection.InsertOrReplace(new AnnouncementUserResponse(){
                AnnouncementId = announcementId,
                ResponseType = ResponseType.Acknowledged,
                UserId = Uid
            });
        }

        /// <summary>
        /// Expand is stored as 1 or 0; errors such as an uncached announcement are ignored.
        /// </summary>
        public void ToggleAnnouncementVisibility(long announcementId, bool isVisible)
        {
            try
            {
                var zh = GetAnnouncementById(announcementId);
                zh.Expand = isVisible ? 1 : 0;
                _sqliteConnection.InsertOrReplace(zh);
            }
            catch { }
        }

        public void SaveAnnouncement(ZhihuiInfo zh)
        {
            _sqliteConnection.InsertOrReplace(zh);
        }

        public void SaveAnnouncementInsertOnly(ZhihuiInfo zh)
        {
            _sqliteConnection.Insert(zh);//This produces an exception when the announcement has already existed.
        }

        /// <summary>
        /// Cache first: a cached announcement is returned as is. Otherwise it is fetched, stored,
        /// given a home page entry, and our response status is cached. Errors are logged and give
        /// null.
        /// </summary>
        public ZhihuiInfo FetchAnnouncement(long announcementId)
        {
            try
            {
                var zh = _sqliteConnection.Find<ZhihuiInfo>(announcementId);
                if (zh == null)
                {
                    var z = ZhihuiInfo.FromWebResponse(WebApis.GetNotification(announcementId, Uid, SessionKey));
                    _sqliteConnection.InsertOrReplace(z);
                    MyHomePage.CreateAnnouncementEntry(z);

                    //Fetch status from server.
                    var s = WebApis.GetNotificationStatus(announcementId, Uid, SessionKey);
                    var on = s?.UserStatus?.FirstOrDefault(x => x.User_ID == Uid);
                    if (on != null)
                    {
                        _sqliteConnection.InsertOrReplace(new AnnouncementUserResponse()
                        {
                            AnnouncementId = announcementId,
                            UserId = Uid,
                            ResponseType = (ResponseType)on.Status,
                            LastUpdated = on.UpdateTime ?? -1
                        });
                    }

                    return z;
                }
                return zh;

            } catch (Exception ex)
            {
                Logger.Error(ex);
            }
            return null;
        }

        public ZhihuiInfo PostAnnouncement(APISendNotification request)
        {
            APINotificationInfo i = WebApis.SendNotification(request, Uid, SessionKey);
            return FetchAnnouncement(i.ID);
        }

        [Obsolete("Work in progress. Migrating all APIs to version 1.")]
        public Task<ZhihuiInfo> PostAnnouncementAsync()
        {
            return null;
        }
        #endregion

        #region Barcode functioality.
        /// <summary>
        /// Asks the server for our QR link and returns it with its expiry converted from a UTC file
        /// time to local time. API errors go through Pitcher.ThrowChatClientException; anything
        /// else, including the null-result exception thrown inside the try, becomes a
        /// ChatClientException with a generic message.
        /// </summary>
        public async Task<(string, DateTime)> GenerateUserBarcode()
        {
            try
            {
                var res = await AccessPointClient.User.GetQRCodeLink().ConfigureAwait(false);
                if (res.Result == null)
                    throw new ChatClientException("生成二维码时遇到未知问题");
                string vc = res.Result.AppLink;
                DateTime exp = DateTime.FromFileTimeUtc(res.Result.ExpireTime);
                return (vc, exp.ToLocalTime());
            }
            catch(AccessPoint.WebAPI.APICommonException exc)
            {
                Pitcher.ThrowChatClientException(exc);
                return (null, default(DateTime));
            }
            catch
            {
                throw new ChatClientException("生成二维码时遇到未知问题");
            }
        }

        /// <summary>
        /// Same flow as GenerateUserBarcode, for a group.
        /// </summary>
        public async Task<(string, DateTime)> GenerateGroupBarcode(long id)
        {
            try
            {
                var res = await AccessPointClient.ChatGroup.GetQRCodeLink(id).ConfigureAwait(false);
                if (res.Result == null)
                    throw new ChatClientException("生成二维码时遇到未知问题");
                string vc = res.Result.AppLink;
                DateTime exp = DateTime.FromFileTimeUtc(res.Result.ExpireTime);
                return (vc, exp.ToLocalTime());
            }
            catch (AccessPoint.WebAPI.APICommonException exc)
            {
                Pitcher.ThrowChatClientException(exc);
                return (null, default(DateTime));
            }
            catch
            {
                throw new ChatClientException("生成二维码时遇到未知问题");
            }
        }

        /// <summary>
        /// Parses the link locally and rejects unsupported formats, then resolves its data on the
        /// server at Level 2 and deserializes it into a typed link. Returns the link id with that
        /// object; failures follow the same mapping as GenerateUserBarcode.
        /// </summary>
        public async Task<(string, AppLink.IAppLink)> DecodeLink(Uri link)
        {
            var info = AppLink.AppLinkParser.Parse(link.ToString());
            if (info == null ||
                !info.IsValid())
            {
                throw new ChatClientException("此二维码未使用目前支持的格式。请检查其是否为星语专用二维码，或更新星语版本。");
            }

            try
            {
                var res = await AccessPointClient.User.GetAppLinkData(new global::AccessPoint.API.V1.Models.APIGetAppLinkData()
                {
                    LinkID = info.LinkID,
                    Prefix = info.Prefix,
                    Level = 2,
                }).ConfigureAwait(false);
                if (res.Result == null)
                {
                    throw new ChatClientException("解析二维码时遇到未知问题。");
                }
                var de = new AppLink.AppLinkSerializer();
                var dl = de.Deserialize(res.Result);
                if (dl == null)
                {
                    throw new ChatClientException("解析二维码时遇到未知问题。");
                }
                return (info.LinkID, dl);
            }
            catch (AccessPoint.WebAPI.APICommonException exc)
            {
                Pitcher.ThrowChatClientException(exc);
                return (null, null);
            }
            catch
            {
                throw new ChatClientException("解析二维码时遇到未知问题。");
            }
        }

        /// <summary>
        /// Maps by type prefix, ignoring case: e.g. "UserInfo_V2" is a normal user and
        /// "ChatGroupInfo_V1" a group; anything else is Invalid.
        /// </summary>
        public Interfaces.UidType BarcodeLinkToUidType(AppLink.IAppLink link)
        {
            if (link.Type.StartsWith("User", StringComparison.OrdinalIgnoreCase))
            {
                return Interfaces.UidType.NormalUser;
            }
            else if (link.Type.StartsWith("ChatGroup", StringComparison.OrdinalIgnoreCase))
            {
                return Interfaces.UidType.ChatGroup;
            }
            return Interfaces.UidType.Invalid;
        }

        /// <summary>
        /// V1 links carry a user name, which must match exactly one search result; V2 links carry
        /// the profile, and the search runs only to cache an unknown user. SearchForUsers drops our
        /// own id, so a V1 link to ourselves finds no match and throws.
        /// </summary>
        public VM.UserInfo BarcodeLinkToUserInfo(AppLink.IAppLink link)
        {
            switch (link.Type)
            {
                case "UserInfo_V1":
                    {
                        var obj = link as AppLink.AppLink_UserInfo_V1;
                        if (obj == null)
                            throw new ChatClientException("此星语二维码所对应的用户不存在。");

                        var res = SearchForUsers(obj.UserName);
                        if (res.Count != 1)
                            throw new ChatClientException("此星语二维码所对应的用户不存在。");
                        return UserInfo.FromWebResponse(res[0]);
                    }
                case "UserInfo_V2":
                    {
                        var obj = link as AppLink.AppLink_UserInfo_V2;
                        if (!(link is AppLink.AppLink_UserInfo_V2))
                            throw new ChatClientException("此星语二维码所对应的用户不存在。");

                        // cached by the search, as for a V1 link, so the profile can show the user
                        if (GetUserInfoFromLocalCache(obj.User_ID) == null)
                            SearchForUsers(obj.UserName);
                        return UserInfo.FromAppLink(obj);
                    }
                default:
                    break;
            }
            throw new ChatClientException("此星语二维码所对应的用户不存在。");
        }

        /// <param name="link">App Link</param>
        /// <returns>The info of this link. The second one might be null if this chat group is not a class.</returns>
        public (ChatGroupInfo, School) BarcodeLinkToGroupInfo(AppLink.IAppLink link)
        {
            // V1 group links carry no school; V2 links yield a School when School_ID has a value.
            switch (link.Type)
            {
                case "ChatGroupInfo_V1":
                    {
                        var obj = link as AppLink.AppLink_ChatGroupInfo_V1;
                        if (!(link is AppLink.AppLink_ChatGroupInfo_V1))
                            throw new ChatClientException("此星语二维码所对应的群聊不存在。");

                        return (ChatGroupInfo.FromAppLink(obj), null);
                    }
                case "ChatGroupInfo_V2":
                    {
                        var obj = link as AppLink.AppLink_ChatGroupInfo_V2;
                        if (obj == null)
                            throw new ChatClientException("此星语二维码所对应的群聊不存在。");

                        return (ChatGroupInfo.FromAppLink(obj), 
                                !obj.School_ID.HasValue ? null : School.FromAppLink(obj));
                    }
                default:
                    break;
            }
            throw new ChatClientException("此星语二维码所对应的群聊不存在。");
        }

        /// <summary>
        /// Returns a cached group in OK status without a server call; a Removed or uncached group
        /// is joined through the link and fetched into the cache, and a minimal ChatGroupInfo built
        /// from the join response is returned.
        /// </summary>
        public async Task<ChatGroupInfo> JoinGroupByBarcode(long groupId, string linkId)
        {
            var g = GetChatGroupInfoFromLocalCache(groupId);
            if (g != null)
            {
                if(g.Status == ChatGroupStatus.OK)
                    return g;
            }
            try
            {
                var r = await AccessPointClient.ChatGroup.JoinGroupByAppLinkAsync(new global::AccessPoint.API.V1.Models.APIJoinGroupByAppLink()
                {
                    ChatGroupID = groupId,
                    LinkID = linkId
                }).ConfigureAwait(false);
                if (!r.Success)
                    throw new ChatClientException("群聊不存在或无法加入。");

                // cached, as CreateGeneralGroup caches the group it makes, so the chat opens it at once
                FetchGroup(r.Result.GID, DateTime.UtcNow.ToFileTime());
                return new ChatGroupInfo()
                {
                    GID = r.Result.GID,
                    OriginalName = r.Result.Name,
                    Avatar = r.Result.Avatar,
                };
            }
            catch(AccessPoint.WebAPI.APICommonException exc)
            {
                Pitcher.ThrowChatClientException(exc);
                return null;
            }
            catch(Exception)
            {
                throw new ChatClientException("群聊不存在或无法加入。");
            }
        }

        /// <summary>
        /// Returns a list of attachments uploaded along with that message.
        /// </summary>
        public VM.MessageFileBundle GetAttachmentsByMessageId(long messageId, out DateTime date)
        {
            // Messages are found by InstanceReceiveTime; the date is the message TimeStamp in
            // local time and the content is read as a file bundle.
            var msg = _sqliteConnection.Find<SQLiteChatMessage>(x => x.InstanceReceiveTime == messageId);
            if (msg == null)
            {
                date = default(DateTime);
                return null;
            }
            date = DateTime.FromFileTimeUtc(msg.TimeStamp).ToLocalTime();
            return JsonConvert.DeserializeObject<VM.MessageFileBundle>(msg.Content);
        }
        #endregion

        #region Group management
        /// <summary>
        /// Changes admin rights on the server, then mirrors them into the cached member row when
        /// one exists.
        /// </summary>
        public async Task PromoteGroupMember(long groupId, long userId)
        {
            await AccessPointClient.ChatGroup.ChangeUserPermissionAsync(new APIChangeChatGroupUserPermission()
            {
                GroupID = groupId,
                UserID = userId,
                IsAdmin = true
            });
            var member = GetGroupMemberInfo(groupId, userId);
            if (member != null)
            {
                member.IsAdmin = true;
                _sqliteConnection.InsertOrReplace(member);
            }
        }

        public async Task DemoteGroupMember(long groupId, long userId)
        {
            await AccessPointClient.ChatGroup.ChangeUserPermissionAsync(new APIChangeChatGroupUserPermission()
            {
                GroupID = groupId,
                UserID = userId,
                IsAdmin = false
            });

            var member = GetGroupMemberInfo(groupId, userId);
            if (member != null)
            {
                member.IsAdmin = false;
                _sqliteConnection.InsertOrReplace(member);
            }
        }

        public GroupMember GetGroupMemberInfo(long gid, long uid)
        {
            return _sqliteConnection.Find<GroupMember>(x => x.Gid == gid && x.Uid == uid);
        }

        public bool IsUserAdmin(long groupId, long userId)
        {
            return GetGroupMemberInfo(groupId, userId)?.IsAdmin ?? false;
        }

        public void SaveGroupMember(GroupMember mem)
        {
            _sqliteConnection.InsertOrReplace(mem);
            FireEvent(this, ViewModelEventType.NameUpdate, null);
        }

        public List<GroupMember> GetGroupMembersInfo(long gid)
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Table<GroupMember>().Where(x => x.Gid == gid).ToList();
            }
        }

        /// <summary>
        /// A blank name is stored as null, which GetUserDisplayName and
        /// GetChatGroupMemberDisplayName treat as no nickname.
        /// </summary>
        public void SetInGroupNickname(long groupId, string name)
        {
            WebApis.ChatGroupSetUserNickName(groupId, name, Uid, SessionKey);
            lock (_sqliteConnection)
            {
                var mem = GetGroupMemberInfo(groupId, Uid);
                mem.Nickname = string.IsNullOrWhiteSpace(name) ? null : name;
                _sqliteConnection.InsertOrReplace(mem);
            }
            NewEvent?.Invoke(this, ViewModelEventType.NameUpdate, null);
        }

        /// <summary>
        /// Group info is refetched only when its Version, the UTC file time of the last fetch, is
        /// older than timstamp; a notice dated before the last fetch needs nothing.
        /// </summary>
        private ChatGroupInfo UpdateChatGroupInfo(long groupid, long timstamp)
        {
            var cg = _sqliteConnection.Find<ChatGroupInfo>(groupid);
            if (cg != null)
            {
                if (cg.Version >= timstamp)
                    return cg;
            }

            return ForceUpdateChatGroupInfo(groupid);
        }

        /// <summary>
        /// Fetches group info, stamping Version with now and Status OK, then settings, then the
        /// linked announcement if any. Returns the row written by the settings save.
        /// </summary>
        private ChatGroupInfo ForceUpdateChatGroupInfo(long groupid)
        {
            var s = WebApis.GetGroupChatInfo(groupid, Uid, _chatClient.SessionKey);
            SvaeChatGroupInfo(s);
            var setting = WebApis.ChatGroupGetSetting(groupid, Uid, _chatClient.SessionKey);
            var gin = SvaeChatGroupInfo(groupid, setting);            
            if (gin.ZhihuiId.HasValue)
            {
                FetchAnnouncement(gin.ZhihuiId.Value);
            }
            return gin;
        }

        /// <summary>
        /// Save the chat group info back to local DB
        /// </summary>
        /// <param name="gi"></param>
        public void SaveChatGroupInfoToLocalCache(ChatGroupInfo gi)
        {
            _sqliteConnection.Update(gi);
        }

        /// <summary>
        /// Like UpdateChatGroupInfo but also refreshes the member list on a refetch. A call with
        /// the current time refetches unless the group was fetched after that moment, which is how
        /// CreateGeneralGroup, CreateClass and JoinGroupByBarcode load a new group.
        /// </summary>
        public ChatGroupInfo FetchGroup(long gid, long timstamp)
        {
            var cg = _sqliteConnection.Find<ChatGroupInfo>(gid);
            if (cg != null)
            {
                if (cg.Version >= timstamp)
                    return cg;
            }

            var cginfo = ForceUpdateChatGroupInfo(gid);
            ForceUpdateChatMemberList(gid);

            return cginfo;
        }

        /// <summary>
        /// Copies server group info into the cache; Version becomes the current UTC file time, the
        /// stamp later compared against message times.
        /// </summary>
        private void SvaeChatGroupInfo(global::AccessPoint.API.Models.APIGroupChatInfo cginfo)
        {
            bool ovw = false;
            lock (_sqliteConnection)
            {
                var chatGroup = _sqliteConnection.Find<ChatGroupInfo>(cginfo.GID);
                if (chatGroup == null)
                {
                    chatGroup = new ChatGroupInfo() { GID = cginfo.GID };
                    ovw = true;
                }

                chatGroup.Avatar = cginfo.Avatar;
                chatGroup.ChatGroupType = cginfo.ChatGroupType;
                chatGroup.OriginalName = cginfo.Name;
                chatGroup.School_Class_ID = cginfo.School_Class_ID;
                chatGroup.School_ID = cginfo.School_ID;
                chatGroup.ZhihuiId = cginfo.ZhiHui_ID;
                chatGroup.Version = DateTime.UtcNow.ToFileTime();
                chatGroup.Status = ChatGroupStatus.OK;
                if (ovw)
                    _sqliteConnection.Insert(chatGroup);
                else
                    _sqliteConnection.Update(chatGroup);
            }
        }

        /// <summary>
        /// Keeps a group we were removed from, marked Removed. A new row takes ts as Version; an
        /// existing row with Version at or after ts is returned unchanged, so an older removal
        /// notice does not overwrite newer data.
        /// </summary>
        private ChatGroupInfo SvaeChatGroupInfoForRemovedGroup(long gid, global::AccessPoint.API.Models.APIGroupInfoSnapshot ginfo, long ts)
        {
            bool ovw = false;
            lock (_sqliteConnection)
            {
                var chatGroup = _sqliteConnection.Find<ChatGroupInfo>(gid);
                if (chatGroup == null)
                {
                    chatGroup = new ChatGroupInfo() { GID = gid, Version = ts };
                    ovw = true;
                }
                else if (chatGroup.Version >= ts)
                    return chatGroup;

                chatGroup.Avatar = ginfo.AvatarUri;
                chatGroup.ChatGroupType = (Interfaces.ChatGroupType)ginfo.ChatGroupType;
                chatGroup.OriginalName = ginfo.DisplayName;
                chatGroup.Status = ChatGroupStatus.Removed;
                if (ovw)
                    _sqliteConnection.Insert(chatGroup);
                else
                    _sqliteConnection.Update(chatGroup);
                return chatGroup;
            }
        }

        /// <summary>
        /// Copies group settings. The mute window starts at the first range's start and ends at the
        /// first range's end when there is one range, else at the second range's end: ranges
        /// (A,B),(C,D) give A..D. Version is not touched.
        /// </summary>
        private ChatGroupInfo SvaeChatGroupInfo(long gid, global::AccessPoint.API.Models.APIGroupChatSettings gsetting)
        {
            bool ovw = false;
            lock (_sqliteConnection)
            {
                var chatGroup = _sqliteConnection.Find<ChatGroupInfo>(gid);
                if (chatGroup == null)
                {
                    chatGroup = new ChatGroupInfo() { GID = gid };
                    ovw = true;
                }

                chatGroup.IsMessagingRestricted = gsetting.RejectButAdmin;
                chatGroup.IsGroupPushDisabled = gsetting.MuteButAdmin;
                chatGroup.AddUserPolicy = gsetting.AddUserPolicy;

                if (gsetting.MuteUtcTime != null && gsetting.MuteUtcTime.Count > 0)
                {
                    chatGroup.GroupPushDisabledStartAt = gsetting.MuteUtcTime[0].FromMillisecond;
                    chatGroup.GroupPushDisabledEndAt = gsetting.MuteUtcTime.Count == 1 ? 
                        gsetting.MuteUtcTime[0].ToMillisecond : gsetting.MuteUtcTime[1].ToMillisecond;
                }

                if (ovw)
                    _sqliteConnection.Insert(chatGroup);
                else
                    _sqliteConnection.Update(chatGroup);
                return chatGroup;
            }
        }

        /// <summary>
        /// Creates a normal group on the server and loads it, members included, into the cache.
        /// </summary>
        public ChatGroupInfo CreateGeneralGroup(string name, List<APICreateGroupChatItem> members)
        {
            var gid = WebApis.GroupChatCreate(name, members, Interfaces.ChatGroupType.Normal, 0, Uid, SessionKey);
            return FetchGroup(gid, DateTime.UtcNow.ToFileTime());
        }

        /// <summary>
        /// Member lists are refreshed only for cached groups older than requestTime; uncached
        /// groups are skipped.
        /// </summary>
        void UpdateChatMemberList(long gid, long requestTime)
        {
            var cg = _sqliteConnection.Find<ChatGroupInfo>(gid);
            if (cg == null)
                return;
            if (cg.Version < requestTime)
                ForceUpdateChatMemberList(gid);
        }

        void ForceUpdateChatMemberList(long gid)
        {
            var cgusers = WebApis.GetChatGroupUsersInfo(gid, Uid, _chatClient.SessionKey);
            SaveChatGroupUserList(cgusers);
            SaveChatGroupMemberList(gid, cgusers);
        }

        void SaveChatGroupUserList(List<APIUserInfo> users)
        {
            foreach (var u in users)
            {
                try
                {
                    SaveUserInfo(u);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Replaces the group's member rows: the raw SQL delete targets the GroupMembers table by
        /// Gid, then rows are inserted without a transaction, both under the connection lock.
        /// Errors are logged and rethrown.
        /// </summary>
        void SaveChatGroupMemberList(long gid, List<APIUserInfo> users)
        {
            try
            {
                lock (_sqliteConnection)
                {
                    _sqliteConnection.Execute("delete from GroupMembers where Gid=?", gid);
                    _sqliteConnection.InsertAll(users.Select(x=> {
                        return new GroupMember() {
                            Gid = gid,
                            Uid = x.Uid,
                            IsAdmin = x.IsAdmin == 1,
                            Nickname = string.IsNullOrWhiteSpace(x.NickNameInGroupChat) ? null : x.NickNameInGroupChat
                        };
                    }),false);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error saving group member list.");
                throw;
            }
        }

        /// <summary>
        /// Stamps the group id onto each request, adds them one by one, refreshes the member list
        /// even if some failed, then throws the combined failure.
        /// </summary>
        public async Task AddGroupMembers(long groupId, List<global::AccessPoint.API.V1.Models.APIAddUserToChatGroup> members)
        {
            foreach (var i in members)
            {
                i.GroupID = groupId;
            }

            var ex = await AddGroupMembers(members.ToArray());

            UpdateChatMemberList(groupId, DateTime.UtcNow.ToFileTime());

            if (ex != null)
                throw ex;
        }

        /// <summary>
        /// Sends each request independently so one failure does not stop the rest. API errors keep
        /// their server message; other exceptions are unwrapped to their innermost cause. Returns
        /// an AggregateException of the failures, or null.
        /// </summary>
        public async Task<Exception> AddGroupMembers(params global::AccessPoint.API.V1.Models.APIAddUserToChatGroup[] requests)
        {
            var re = new Exception[requests.Length];
            for (int i = 0; i < requests.Length; i++)
            {
                var r = requests[i];
                try
                {

                    await AccessPointClient.ChatGroup.AddUserAsync(r);
                }
                catch(Bellanex.AccessPoint.WebAPI.APICommonException d)
                {
                    re[i] = new Exception(d.ErrorInfo.Message);
                }
                catch (Exception exc)
                {
                    while (exc.InnerException != null)
                    {
                        exc = exc.InnerException;
                    }
                    re[i] = exc;
                }
            }
            var flat = re.Where(x => x != null).ToList();
            if (flat.Count != 0)
                return new AggregateException(flat);
            return null;
        }

        /// <summary>
        /// Removes each member on the server and then locally, collecting failures and throwing
        /// them together at the end; a failed server call leaves that member's local row.
        /// </summary>
        public void RemoveGroupMembers(long groupId, params long[] memberIds)
        {
            var re = new Exception[memberIds.Length];
            for (int i = 0; i < memberIds.Length; i++)
            {
                var r = memberIds[i];
                try
                {

                    WebApis.ChatGroupRemoveUser(groupId, r, Uid, SessionKey);
                    RemoveGroupMember(groupId, r);

                }
                catch (Exception exc)
                {
                    while (exc.InnerException != null)
                    {
                        exc = exc.InnerException;
                    }
                    re[i] = exc;
                }
            }
            var flat = re.Where(x => x != null).ToList();
            if (flat.Count != 0)
                throw new AggregateException(flat);
        }

        public void RemoveGroupMember(long groupId, params long[] users)
        {
            lock (_sqliteConnection)
            {
                foreach (var i in users)
                {
                    _sqliteConnection.Delete<GroupMember>(x => x.Gid == groupId && x.Uid == i);
                }
            }
        }

        /// <summary>
        /// Only cached groups can be changed; the server is updated first, then the cached
        /// ShowName.
        /// </summary>
        public ChatGroupInfo ToggleSenderNames(long groupId, bool showSenders = true)
        {
            var chatGroup = GetChatGroupInfoFromLocalCache(groupId);
            if(chatGroup != null)
            {
                byte shn = (byte)(showSenders ? 1 : 0);
                WebApis.UserFigureSetUserShowDisplayName(
                    groupId, Interfaces.UidType.ChatGroup, shn, Uid, SessionKey);
                chatGroup.ShowName = shn;
                _sqliteConnection.Update(chatGroup);
                return chatGroup;
            }
            throw new Exception("Invalid group ID.");
        }

        public string GetChatGroupMemberDisplayName(UserInfo ui, long groupid)
        {
            var gm = GetGroupMemberInfo(groupid, ui.Uid);            
            return GetChatGroupMemberDisplayName(ui, gm);
        }

        public string GetChatGroupMemberDisplayName(GroupMember g)
        {
            var ui = GetUserInfoFromLocalCache(g.Uid);
            return GetChatGroupMemberDisplayName(ui, g);
        }

        /// <summary>
        /// A user's own remark name wins; otherwise a non-blank group nickname; otherwise
        /// DisplayName.
        /// </summary>
        public string GetChatGroupMemberDisplayName(UserInfo ui, GroupMember g)
        {
            if (!ui.IsthereRemarkName)
                if (!string.IsNullOrWhiteSpace(g?.Nickname))
                    return g.Nickname;
            return ui.DisplayName;
        }

        public async Task<APIUserInfoInSchool[]> GetSchoolTeachers(long id)
        {
            try
            {
                var res = await AccessPointClient.School.GetTeachersAsync(new APIGetSchoolTeachers()
                {
                    School_ID = id
                }).ConfigureAwait(false);
                if (!res.Success)
                    throw new ChatClientException("无法获取学校教师列表");

                return res.Result;
            }
            catch(AccessPoint.WebAPI.APICommonException exc)
            {
                Pitcher.ThrowChatClientException(exc);
                return null;
            }
        }

        /// <summary>
        /// Mutes on the server, mirrors the flag in the cached user or group, and sets the home
        /// item highlight to the opposite of mute.
        /// </summary>
        public void MuteSession(long sessionId, Interfaces.UidType sessionType, bool mute = true)
        {
            WebApis.UserFigureSetUserMuted(sessionId, sessionType, mute ? (byte)1 : (byte)0, Uid, SessionKey);
            if (sessionType == Interfaces.UidType.NormalUser)
            {
                var user = GetUserInfoFromLocalCache(sessionId);
                user.Mute = (byte)(mute ? 1 : 0);
                _sqliteConnection.InsertOrReplace(user);
            }
            else if (sessionType == Interfaces.UidType.ChatGroup)
            {
                var group = GetChatGroupInfoFromLocalCache(sessionId);
                group.Mute = (byte)(mute ? 1 : 0);
                _sqliteConnection.InsertOrReplace(group);
            }
            SetHighlight(sessionId, (int)sessionType, !mute);
        }

        public void UnmuteSession(long sessionId, Interfaces.UidType sessionType)
        {
            MuteSession(sessionId, sessionType, false);
        }

        /// <summary>
        /// Server first, then the cached remark name, then the home page and contact listeners are
        /// refreshed.
        /// </summary>
        public void RemarkSession(long sessionId, Interfaces.UidType sessionType, string name)
        {
            WebApis.SetUserRemarkName(sessionId, sessionType, name, Uid, SessionKey);
            if (sessionType == Interfaces.UidType.NormalUser)
            {
                var user = GetUserInfoFromLocalCache(sessionId);
                user.RemarkName = name;
                user.IsthereRemarkName = true;
                _sqliteConnection.InsertOrReplace(user);
            }
            else if (sessionType == Interfaces.UidType.ChatGroup)
            {
                var group = GetChatGroupInfoFromLocalCache(sessionId);
                group.RemarkName = name;
                group.IsthereRemarkName = true;
                _sqliteConnection.InsertOrReplace(group);
            }
            RemarkNameChangedForHomePage(sessionId, (byte)sessionType);
        }

        /// <summary>
        /// Announcements use the avatar of their linked chat group.
        /// </summary>
        public string GetSessionAvatar(long id, Interfaces.UidType type)
        {
            switch (type)
            {
                case Interfaces.UidType.NormalUser:
                    return GetUserInfoFromLocalCache(id)?.AvatarUri;
                case Interfaces.UidType.ChatGroup:
                    return GetChatGroupInfoFromLocalCache(id)?.Avatar;
                case Interfaces.UidType.Announcement:
                    var chatId = GetAnnouncementById(id)?.ChatId;
                    if (chatId.HasValue)
                        return GetChatGroupInfoFromLocalCache(chatId.Value)?.Avatar;
                    return null;
            }
            return null;
        }

        /// <summary>
        /// A non-blank group nickname wins. Otherwise the display name is returned, or with
        /// originalOnly the original display name with a fixed fallback when the user is not
        /// cached.
        /// </summary>
        public string GetUserDisplayName(long uid, long gid = -1, bool originalOnly = false)
        {
            var gm = GetGroupMemberInfo(gid, uid);
            if(gm?.Nickname != null)
            {
                if (!string.IsNullOrWhiteSpace(gm.Nickname))
                {
                    return gm.Nickname;
                }
            }
            var ui = GetUserInfoFromLocalCache(uid);
            if (!originalOnly)
                return ui?.DisplayName;
            return ui?.OriginalDisplayName ?? "星语用户";
        }
        #endregion
        #region User Self Management
        public int GetPendingFriendRequestsCount()
        {
            lock (_sqliteConnection)
            {
                return _sqliteConnection.Table<AddFriendsRequest>().Count(x => x.Status == (int)VM.AddFriendsRequest.RequestType.Requested);
            }
        }

        public List<AddFriendsRequest> GetPendingFriendRequestsList()
        {
            lock (_sqliteConnection)
            {
                return  _sqliteConnection.Table<AddFriendsRequest>().Where(x => x.Status == (int)VM.AddFriendsRequest.RequestType.Requested).ToList();
            }
        }

        /// <summary>
        /// Resolves each contact to its cached profile and sorts by PhoneticName ignoring case.
        /// </summary>
        public List<UserInfo> GetContactsList()
        {
            List<ContactItem> contactlist = _sqliteConnection.Table<ContactItem>().ToList();
            List<UserInfo> c = new List<UserInfo>();
            foreach (var ct in contactlist)
            {
                c.Add(GetUserInfoFromLocalCache(ct.Uid));
            }
            c.Sort((first, second) => { return string.Compare(first.PhoneticName, second.PhoneticName, StringComparison.OrdinalIgnoreCase); });
            return c;
        }

        /// <summary>
        /// Drops our own id and ids at or below MobileConst.ReservedUidRange.
        /// </summary>
        public List<UserInfo> GetAvailableContactsList()
        {
            return GetContactsList().Where(x => x.Uid != Uid && x.Uid > MobileConst.ReservedUidRange).ToList();
        }

        /// <summary>
        /// Empty or unchanged names return the cached profile without a server call; throws when
        /// our own profile is not cached yet.
        /// </summary>
        public UserInfo ChangeAccountNickname(string name)
        {
            var me = GetUserInfoFromLocalCache(Uid);
            if (me != null)
            {
                if (string.IsNullOrEmpty(name) || name == me.OriginalDisplayName)
                    return me;

                WebApis.UpdateUserDisplayName(name, Uid, SessionKey);
                me.OriginalDisplayName = name;
                SaveUserInfo(me);

                return me;
            }
            else
                throw new ChatClientException("正在同步本地数据，请稍后再试。");
        }

        /// <summary>
        /// Removes the friendship on the server, resets RouteBy to 0 so UpdateRouteBy resolves
        /// routing again, removes the contact row and notifies listeners.
        /// </summary>
        public async Task DeleteContact(long userId)
        {
            await AccessPointClient.Account.DeleteUserFriendAsync(new APIDeleteUserFriend()
            {
                FriendUserID = userId
            });

            var user = GetUserInfoFromLocalCache(userId);
            if (user != null)
            {
                user.RouteBy = 0;
                _sqliteConnection.Update(user);
            }

            _sqliteConnection.Delete<ContactItem>(userId);
            FireEvent(this, ViewModelEventType.ContactUpdate, null);
        }

        /// <summary>
        /// Keeps RouteBy when it is -1 (a contact), already equals schoolId, or schoolId is not
        /// positive; otherwise stores schoolId, e.g. RouteBy 0 and school 12 becomes 12.
        /// </summary>
        public UserInfo AddRoutingOnTeacher(UserInfo teacher, long schoolId)
        {
            if (teacher.RouteBy == -1)
            {
                return teacher;
            }
            else
            {
                if (teacher.RouteBy == schoolId)
                {
                    return teacher;
                }
                else
                {
                    if (schoolId <= 0)
                    {
                        return teacher;
                    }
                    else
                    {
                        teacher.RouteBy = schoolId;
                        _sqliteConnection.InsertOrReplace(teacher);
                        return teacher;
                    }
                }
            }
        }

        public UserInfo AddRoutingOnTeacher(long userId, long schoolId)
        {
            var user = GetUserInfoFromLocalCache(userId);
            return AddRoutingOnTeacher(user, schoolId);
        }

        public void DeleteFriendRequest(long userId)
        {
            _sqliteConnection.Delete<AddFriendsRequest>(userId);
        }
        #endregion

        #region User Creation
        /// <summary>
        /// The school is created on the server only; the returned School is not stored locally.
        /// </summary>
        public School CreateSchool(string schoolName)
        {
            var sid = WebApis.CreateSchool(schoolName, Uid, SessionKey);
            return new School() { SchooldID = sid, DisplayName = schoolName };
        }

        public ChatGroupInfo CreateClass(long schoolId, string className)
        {
            var gr = WebApis.CreateClass(className, schoolId, Uid, SessionKey);
            return FetchGroup(gr.GroupChatID, DateTime.UtcNow.ToFileTime());
        }

        /// <summary>
        /// Caches the group first on a best-effort basis. As admin, adds ourselves with admin
        /// rights, refetches and returns true; otherwise makes no server call and returns whether
        /// the cache lists us as admin.
        /// </summary>
        public bool EnrollClass(long groupId, bool enrollAsAdmin = false)
        {
            try
            {
                if (GetChatGroupInfoFromLocalCache(groupId) == null)
                    FetchGroup(groupId, DateTime.UtcNow.ToFileTime());
            }
            catch { }

            if (enrollAsAdmin)
            {
                WebApis.ChatGroupAddUser(groupId, Uid, true, Uid, SessionKey);
                FetchGroup(groupId, DateTime.UtcNow.ToFileTime());
                return true;
            }
            else
            {
                return GetGroupMemberInfo(groupId, Uid)?.IsAdmin ?? false;
            }
        }
        #endregion

        #region Active 计划 special
        /// <summary>
        /// With a school id other than -1, searches within that school and returns the matches
        /// except ourselves; otherwise looks up one user and returns an empty list if it is us.
        /// Users not yet cached are saved as found.
        /// </summary>
        public List<APIUserInfo> SearchForUsers(string keyword, long schoolId = -1)
        {
            List<APIUserInfo> lres = new List<APIUserInfo>();
            if (schoolId != -1L)
            {
                var res = WebApis.SearchUserInfo(schoolId, keyword, Uid, SessionKey);
                foreach (var i in res)
                {
                    if (i.Uid == Uid)
                    {
                        continue;
                    }
                    if (GetUserInfoFromLocalCache(i.Uid) == null)
                    {
                        SaveUserInfo(i);
                    }
                    lres.Add(i);
                }
            }
            else
            {
                var res = WebApis.SearchUserInfo(keyword, Uid, SessionKey);
                if (res.Uid == Uid)
                {
                    return lres;
                }
                if (GetUserInfoFromLocalCache(res.Uid) == null)
                {
                    SaveUserInfo(res);
                }
                lres.Add(res);
            }
            return lres;
        }
        #endregion

        #region Prefetch utility
        /// <summary>
        /// http URLs are reduced to storage-relative paths by removing the known storage prefixes;
        /// the server check throws for files that cannot be forwarded, which turns into false and a
        /// logged warning.
        /// </summary>
        public async Task<bool> CanForwardFile(string url)
        {
            try
            {
                if(url.StartsWith("http"))
                {
                    url = url.Replace(Helpers.UserFileStorage, string.Empty).Replace(Helpers.UserMediaFileStorage, string.Empty);
                }
                await AccessPointClient.File.CheckFileForwardStateAsync(new APICheckFileForwardState() {
                    PathName = url,
                    Type = (byte)global::AccessPoint.API.V1.Statics.FileType.File
                });
                return true;
            }
            catch(Exception ex)
            {
                Logger.Warn(ex, "Error occurred when checking for attachment validity.");
                return false;
            }
        }
        #endregion
    }
}
