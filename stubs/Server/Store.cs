// Stands in for the maker's chat server: its state, kept in memory (accounts, sessions, friends,
// figures, groups, schools, announcements, messages, files), and the storing and relaying of messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using AccessPoint.API.Models;
using Bellanex.Chat.Common.Protocol;
using Bellanex.Interfaces;
using Newtonsoft.Json;

namespace Bellanex.Stubs.Server
{
    class Account
    {
        public long Uid;
        public string Name, MobileNum, Password, DisplayName, AvatarUri;
        public HashSet<long> Friends = new HashSet<long>();
        /// <summary>(Id, IdType) → remark, mute and show-name settings of this user for a user or a group</summary>
        public Dictionary<(long, long), Figure> Figures = new Dictionary<(long, long), Figure>();
        public Dictionary<string, string> PushTokens = new Dictionary<string, string>();
        public long Badge;
    }

    class Figure
    {
        public string Remark;
        public byte Muted;
        public byte ShowName = 1;
    }

    class Session
    {
        public long Uid, DeviceId;
    }

    class Member
    {
        public bool IsAdmin;
        public string Nickname;
    }

    class Group
    {
        public long Gid, Owner;
        public int Type;
        public string Name, Avatar;
        public long? SchoolId, ClassId;
        public Dictionary<long, Member> Members = new Dictionary<long, Member>();
        public bool MuteButAdmin, RejectButAdmin;
        public long AddUserPolicy;
        public List<(int From, int To)> MuteUtcTime = new List<(int, int)>();

        public bool IsAdmin(long uid) => Members.TryGetValue(uid, out var m) && m.IsAdmin;
    }

    class School
    {
        public const int Teacher = 0, Admin = (int)UserRoleInSchool.SchoolAdmin;
        public long Id;
        public string Name;
        /// <summary>uid → UserRoleInSchool flags</summary>
        public Dictionary<long, int> Roles = new Dictionary<long, int>();
    }

    class SchoolClass
    {
        public long Id, SchoolId, Gid;
        public string Name;
    }

    class Notice
    {
        public long Id, GroupId, Sender, Created;
        public string Title, Content;
        public int ContentType, RequireConfirm;
        /// <summary>uid → (status: 0 none, 1 read, 2 acknowledged; update time)</summary>
        public Dictionary<long, (int Status, long? Time)> Status = new Dictionary<long, (int, long?)>();
    }

    class AppLinkEntry
    {
        public string Prefix;
        public long Target, Expire;
    }

    class FileEntry
    {
        public byte[] Data;
        /// <summary>For a video's cover: the path of the video</summary>
        public string Original;
    }

    class Stored
    {
        public MessageForClient Msg;
        public HashSet<long> Audience;
        public long Sender, ClientTrackID;
        /// <summary>A user's message: its sender gets it as a MyMessageBackUpdate system message</summary>
        public bool Echo;
        public bool Deleted;
        public HashSet<long> ReadBy = new HashSet<long>();
    }

    class Store
    {
        /// <summary>Where the SMS codes and captcha texts are shown</summary>
        public TextWriter Output = Console.Out;
        public readonly Dictionary<long, Account> Accounts = new Dictionary<long, Account>();
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public readonly Dictionary<string, long> Devices = new Dictionary<string, long>();
        public readonly Dictionary<long, Group> Groups = new Dictionary<long, Group>();
        public readonly Dictionary<long, School> Schools = new Dictionary<long, School>();
        public readonly Dictionary<long, SchoolClass> Classes = new Dictionary<long, SchoolClass>();
        public readonly Dictionary<long, Notice> Notices = new Dictionary<long, Notice>();
        public readonly Dictionary<string, AppLinkEntry> Links = new Dictionary<string, AppLinkEntry>();
        public readonly Dictionary<string, FileEntry> Files = new Dictionary<string, FileEntry>();
        public readonly Dictionary<string, string> Captchas = new Dictionary<string, string>();
        /// <summary>"register:mobile" / "reset:mobile" → SMS code</summary>
        public readonly Dictionary<string, string> SmsCodes = new Dictionary<string, string>();
        /// <summary>(from, to) → InstanceReceiveTime of the request's system message</summary>
        public readonly Dictionary<(long, long), long> FriendRequests = new Dictionary<(long, long), long>();
        public readonly List<Stored> Messages = new List<Stored>();
        /// <summary>(sender, ClientTrackID) → the message stored for it, so that a resend is answered with the same echo</summary>
        public readonly Dictionary<(long, long), Stored> Tracked = new Dictionary<(long, long), Stored>();
        readonly Dictionary<long, long> _lastStampOf = new Dictionary<long, long>();
        public readonly Dictionary<long, List<ChatConnection>> Online = new Dictionary<long, List<ChatConnection>>();

        long _nextUid = 100001, _nextGid = 200001, _nextSchool = 1, _nextClass = 1, _nextNotice = 1, _nextDevice = 1, _lastStamp;

        public long NewUid() => _nextUid++;
        public long NewGid() => _nextGid++;
        public long NewSchoolId() => _nextSchool++;
        public long NewClassId() => _nextClass++;
        public long NewNoticeId() => _nextNotice++;

        /// <summary>A unique, increasing FILETIME UTC: the id of a stored message</summary>
        public long NextStamp() => _lastStamp = Math.Max(DateTime.UtcNow.ToFileTimeUtc(), _lastStamp + 1);

        public static string RandomText(string alphabet, int length) =>
            new string(Enumerable.Range(0, length).Select(_ => alphabet[RandomNumberGenerator.GetInt32(alphabet.Length)]).ToArray());

        public Account FindUser(string name) =>
            string.IsNullOrWhiteSpace(name) ? null : Accounts.Values.FirstOrDefault(a => a.Name == name || a.MobileNum == name);

        public Account User(long uid) => Accounts.TryGetValue(uid, out var a) ? a : throw new ApiException("用户不存在");

        /// <summary>A member to add: by uid, else (a typed or picked number) the account of that mobile number</summary>
        public long Invitee(long uid, string mobile) => uid != 0 ? uid : FindUser(mobile)?.Uid ?? throw new ApiException("该手机号尚未注册");

        public Group Group(long gid) => Groups.TryGetValue(gid, out var g) ? g : throw new ApiException("群聊不存在");

        public Group GroupOf(long gid, long member)
        {
            var g = Group(gid);
            if (!g.Members.ContainsKey(member))
                throw new ApiException("您不在此群聊中");
            return g;
        }

        public Group AdminGroup(long gid, long admin)
        {
            var g = GroupOf(gid, admin);
            if (!g.IsAdmin(admin))
                throw new ApiException("只有管理员可以进行此操作");
            return g;
        }

        public School School(long id) => Schools.TryGetValue(id, out var s) ? s : throw new ApiException("学校不存在");

        public Account Authenticate(string uid, string key)
        {
            if (key == null || !Sessions.TryGetValue(key, out var s) || s.Uid.ToString() != uid)
                return null;
            return Accounts[s.Uid];
        }

        /// <summary>Checks a login; returns the session key and device id, or null</summary>
        public (Account, byte[], long)? Login(string user, string password, string device)
        {
            var a = FindUser(user);
            if (a == null || a.Password != password)
                return null;
            var key = RandomNumberGenerator.GetBytes(16);
            string dev = a.Uid + "/" + (device ?? "");
            if (!Devices.TryGetValue(dev, out long devid))
                Devices[dev] = devid = _nextDevice++;
            foreach (var old in Sessions.Where(s => s.Value.Uid == a.Uid && s.Value.DeviceId == devid).Select(s => s.Key).ToList())
                Sessions.Remove(old);
            Sessions[Convert.ToBase64String(key)] = new Session { Uid = a.Uid, DeviceId = devid };
            return (a, key, devid);
        }

        public APIUserInfo UserInfo(Account a, Group g = null)
        {
            Member m = null;
            g?.Members.TryGetValue(a.Uid, out m);
            return new APIUserInfo
            {
                Uid = a.Uid, Name = a.Name, DisplayName = a.DisplayName, AvatarUri = a.AvatarUri, MobileNum = a.MobileNum,
                IsAdmin = m?.IsAdmin == true ? 1 : 0,
                NickNameInGroupChat = m?.Nickname,
            };
        }

        public APIGroupChatInfo GroupInfo(Group g) => new APIGroupChatInfo
        {
            GID = g.Gid, ChatGroupType = (ChatGroupType)g.Type, Name = g.Name, Avatar = g.Avatar,
            School_ID = g.SchoolId, School_Class_ID = g.ClassId, Owner_User_ID = g.Owner,
            ZhiHui_ID = Notices.Values.LastOrDefault(n => n.GroupId == g.Gid)?.Id,
        };

        /// <summary>
        /// Stores a message and pushes it to every online connection of its audience
        /// </summary>
        public Stored Post(long sender, byte senderType, long receiver, byte receiverType, byte type, byte composited,
            string content, IEnumerable<long> audience, bool echo = false, long clientTrackId = 0)
        {
            var m = new MessageForClient
            {
                Type = type,
                CompositedContent = composited,
                Content = Encoding.UTF8.GetBytes(content ?? ""),
                SenderID = sender,
                SenderType = senderType,
                ReceiverID = receiver,
                ReceiverType = receiverType,
                InstanceReceiveTime = NextStamp(),
            };
            m.TimeStamp = m.InstanceReceiveTime;
            var s = new Stored { Msg = m, Audience = new HashSet<long>(audience), Sender = sender, Echo = echo, ClientTrackID = clientTrackId };
            Messages.Add(s);
            foreach (long uid in s.Audience)
            {
                _lastStampOf.TryGetValue(uid, out long previous);
                _lastStampOf[uid] = m.InstanceReceiveTime;
                Push(uid, previous, m.InstanceReceiveTime, new List<MessageForClient> { FormFor(s, uid) });
            }
            return s;
        }

        public void Push(long uid, long lower, long upper, List<MessageForClient> messages)
        {
            if (!Online.TryGetValue(uid, out var connections))
                return;
            var sync = new SyncResponseMessage { LowerBound = lower, UpperBound = upper, Messages = messages };
            foreach (var c in connections.ToList())
                c.Send(FrameKind.SyncResponse, sync);
        }

        public long LastStampOf(long uid) => _lastStampOf.TryGetValue(uid, out long t) ? t : 0;

        /// <summary>The user's messages with lower &lt; InstanceReceiveTime &lt;= upper, ascending, as the user gets them</summary>
        public List<MessageForClient> MessagesOf(long uid, long lower, long upper) =>
            Messages.Where(s => s.Msg.InstanceReceiveTime > lower && s.Msg.InstanceReceiveTime <= upper && s.Audience.Contains(uid))
                .Select(s => FormFor(s, uid)).ToList();

        MessageForClient FormFor(Stored s, long uid)
        {
            if (!s.Echo || uid != s.Sender)
                return s.Msg;
            var m = s.Msg;
            return new MessageForClient
            {
                Type = (byte)ClientMessageType.SystemMessage,
                CompositedContent = m.CompositedContent,
                Content = SystemJson(SystemNotificationType.MyMessageBackUpdate, s.ClientTrackID, Encoding.UTF8.GetString(m.Content)),
                SenderID = m.SenderID,
                SenderType = m.SenderType,
                ReceiverID = m.ReceiverID,
                ReceiverType = m.ReceiverType,
                TimeStamp = m.TimeStamp,
                InstanceReceiveTime = m.InstanceReceiveTime,
            };
        }

        static byte[] SystemJson(SystemNotificationType type, long subType, string prompt) =>
            Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new SystemNotificationMessage { Type = (int)type, SubType = subType, Prompt = prompt }));

        /// <summary>Stores and pushes a system message (Type 2, JSON SystemNotificationMessage)</summary>
        public Stored Notify(long sender, byte senderType, long receiver, byte receiverType,
            SystemNotificationType type, long subType, string prompt, IEnumerable<long> audience) =>
            Post(sender, senderType, receiver, receiverType, (byte)ClientMessageType.SystemMessage, 0,
                Encoding.UTF8.GetString(SystemJson(type, subType, prompt)), audience);

        public const byte UserType = (byte)UidType.NormalUser, GroupType = (byte)UidType.ChatGroup;

        /// <summary>An UpdateStatus system message from <paramref name="sender"/> to each of the users</summary>
        public void StatusUpdate(long sender, byte senderType, SystemNotificationSubTypes.UpdateStatus sub, string prompt, IEnumerable<long> users)
        {
            foreach (long uid in users.ToList())
                Notify(sender, senderType, uid, UserType, SystemNotificationType.UpdateStatus, (long)sub, prompt, new[] { uid });
        }

        /// <summary>A Prompt system message to the group's members, from <paramref name="by"/></summary>
        public void GroupPrompt(Group g, long by, APIGroupChatSysMsg.APIGroupChatSysSubType sub, string prompt) =>
            Notify(by, UserType, g.Gid, GroupType, SystemNotificationType.Prompt, (long)sub, prompt, g.Members.Keys);

        public void MemberChange(Group g, long by, ChatGroupMemberChangeType type, IEnumerable<long> users) =>
            GroupPrompt(g, by, APIGroupChatSysMsg.APIGroupChatSysSubType.GroupMemberChange,
                JsonConvert.SerializeObject(new APIChatGroupMemberChangeInfo { Type = type, Users = users.ToList(), RequestBy = by }));

        public void GroupStatus(Group g, long by, SystemNotificationSubTypes.UpdateStatus sub) =>
            Notify(by, UserType, g.Gid, GroupType, SystemNotificationType.UpdateStatus, (long)sub, g.Gid.ToString(), g.Members.Keys);

        /// <summary>A friend's profile changed: each friend refreshes the friends list</summary>
        public void ProfileChanged(Account a)
        {
            StatusUpdate(a.Uid, UserType, SystemNotificationSubTypes.UpdateStatus.MyProfileChanged, null, new[] { a.Uid });
            StatusUpdate(a.Uid, UserType, SystemNotificationSubTypes.UpdateStatus.SomeoneJoinedMyFriendsList, null, a.Friends);
        }

        /// <summary>Keeps a new group and tells its members: it was made, and who was added to it</summary>
        public void NewGroup(Group g, long by)
        {
            Groups[g.Gid] = g;
            GroupPrompt(g, by, APIGroupChatSysMsg.APIGroupChatSysSubType.CreateChatForGeneralGroup, null);
            if (g.Members.Count > 1)
                MemberChange(g, by, ChatGroupMemberChangeType.AddUser, g.Members.Keys.Where(u => u != by));
        }

        /// <summary>Adds users to a group and tells its members</summary>
        public void AddMembers(Group g, long by, IEnumerable<long> uids, bool asAdmin = false)
        {
            var added = new List<long>();
            bool promoted = false;
            foreach (long uid in uids)
            {
                User(uid);
                if (!g.Members.TryGetValue(uid, out var m))
                {
                    g.Members[uid] = new Member { IsAdmin = asAdmin };
                    added.Add(uid);
                }
                else if (asAdmin && !m.IsAdmin)
                    promoted = m.IsAdmin = true;
            }
            if (added.Count > 0)
                MemberChange(g, by, ChatGroupMemberChangeType.AddUser, added);
            if (promoted)
                GroupStatus(g, by, SystemNotificationSubTypes.UpdateStatus.ChatGroupMemberListInfoUpdated);
        }

        /// <summary>Removes a user from a group: a member who quits, or one an admin removes</summary>
        public void RemoveMember(Group g, long by, long uid)
        {
            if (!g.Members.Remove(uid))
                throw new ApiException("该用户不在群聊中");
            if (uid == by)
            {
                MemberChange(g, by, ChatGroupMemberChangeType.MemberQuit, new[] { uid });
                return;
            }
            MemberChange(g, by, ChatGroupMemberChangeType.KickUser, new[] { uid });
            var snapshot = JsonConvert.SerializeObject(new APIGroupInfoSnapshot { Version = 1, AvatarUri = g.Avatar, ChatGroupType = g.Type, DisplayName = g.Name });
            StatusUpdate(g.Gid, GroupType, SystemNotificationSubTypes.UpdateStatus.ImKickedFromGroup, snapshot, new[] { uid });
        }

        public string SaveFile(long owner, string fileName, byte[] data, string original = null)
        {
            string ext = System.IO.Path.GetExtension(fileName ?? "");
            if (ext.Length > 10 || ext.Any(ch => !char.IsLetterOrDigit(ch) && ch != '.'))
                ext = "";
            string path = $"{owner}/{Guid.NewGuid():N}{ext}";
            Files[path] = new FileEntry { Data = data ?? throw new ApiException("没有上传文件"), Original = original };
            return path;
        }
    }
}
