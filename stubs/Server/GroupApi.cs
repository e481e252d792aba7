// Stands in for the maker's chat server: the web API of group chats (create, members, admins,
// names, settings, QR links), both the api/GroupChat paths and the typed api/v1/ChatGroup operations.
using System;
using System.Linq;
using AccessPoint.API.Models;
using AccessPoint.API.V1.Models;
using Bellanex.Interfaces;
using Newtonsoft.Json.Linq;

namespace Bellanex.Stubs.Server
{
    static class GroupApi
    {
        public static void Map(Api api)
        {
            var s = api.Store;

            api.Post("api/GroupChat/Create", c =>
            {
                var g = new Group
                {
                    Gid = s.NewGid(), Name = c.Str("Name"), Type = (int)c.L("GroupChatType"), Owner = c.Uid,
                    SchoolId = c.L("SchoolID") > 0 ? s.School(c.L("SchoolID")).Id : null,
                };
                g.Members[c.Uid] = new Member { IsAdmin = true };
                var members = (c["Members"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                foreach (var m in members.Where(m => (long?)m["UidType"] == Store.GroupType))
                    foreach (long uid in s.Group((long)m["Uid"]).Members.Keys)
                        g.Members.TryAdd(uid, new Member());
                foreach (var m in members.Where(m => (long?)m["UidType"] != Store.GroupType && (long)m["Uid"] != c.Uid))
                    g.Members[s.User(s.Invitee((long)m["Uid"], (string)m["RelationshipViaStr"])).Uid] = new Member { IsAdmin = (bool?)m["IsAdmin"] == true };
                s.NewGroup(g, c.Uid);
                return g.Gid;
            });
            api.Post("api/GroupChat/GetInfo", c => s.GroupInfo(s.GroupOf(c.Num, c.Uid)));
            api.Post("api/GroupChat/GetSetting", c =>
            {
                var g = s.GroupOf(c.Num, c.Uid);
                return new APIGroupChatSettings
                {
                    RejectButAdmin = g.RejectButAdmin, MuteButAdmin = g.MuteButAdmin, AddUserPolicy = g.AddUserPolicy,
                    MuteUtcTime = g.MuteUtcTime.Select(t => new APIMuteTimeRange { FromMillisecond = t.From, ToMillisecond = t.To }).ToList(),
                };
            });
            api.Post("api/GroupChat/AddUser", c => AddUser(c, c.L("JoinType") == 1));
            api.Post("api/v1/ChatGroup/AddUser", c => AddUser(c, c.L("JoinType") == 1));
            api.Post("api/GroupChat/RemoveUser", c =>
            {
                var g = s.GroupOf(c.L("GroupID"), c.Uid);
                if (c.L("UserID") != c.Uid && !g.IsAdmin(c.Uid))
                    throw new ApiException("只有管理员可以移出成员");
                s.RemoveMember(g, c.Uid, c.L("UserID"));
                return null;
            });
            api.Post("api/v1/ChatGroup/ChangeUserPermission", c =>
            {
                var g = s.AdminGroup(c.L("GroupID"), c.Uid);
                if (!g.Members.TryGetValue(c.L("UserID"), out var m))
                    throw new ApiException("该用户不在群聊中");
                m.IsAdmin = c.B("IsAdmin");
                s.GroupStatus(g, c.Uid, SystemNotificationSubTypes.UpdateStatus.ChatGroupMemberListInfoUpdated);
                return null;
            });
            api.Post("api/GroupChat/SetUserNickName", c =>
            {
                var g = s.GroupOf(c.L("Gid"), c.Uid);
                g.Members[c.Uid].Nickname = string.IsNullOrWhiteSpace(c.Str("DisplayName")) ? null : c.Str("DisplayName");
                s.GroupStatus(g, c.Uid, SystemNotificationSubTypes.UpdateStatus.ChatGroupMemberListInfoUpdated);
                return null;
            });
            api.Post("api/GroupChat/SetDisplayName", c =>
            {
                var g = s.GroupOf(c.L("Gid"), c.Uid);
                g.Name = string.IsNullOrWhiteSpace(c.Str("DisplayName")) ? throw new ApiException("群名称不能为空") : c.Str("DisplayName");
                string by = g.Members[c.Uid].Nickname ?? c.Me.DisplayName;
                s.GroupPrompt(g, c.Uid, APIGroupChatSysMsg.APIGroupChatSysSubType.GroupInfoChange, $"\"{by}\"修改群名为\"{g.Name}\"");
                return null;
            });
            api.Post("api/GroupChat/UpdateMuteSetting", c => Setting(c, g =>
            {
                g.MuteButAdmin = c.B("MuteButAdmin");
                g.MuteUtcTime = (c["MuteUtcTime"] as JArray ?? new JArray()).Select(t => ((int)t["Item1"], (int)t["Item2"])).ToList();
            }));
            api.Post("api/GroupChat/UpdateRejectSetting", c => Setting(c, g => g.RejectButAdmin = c.B("RejectButAdmin")));
            api.Post("api/GroupChat/UpdateAddUserPolicy", c => Setting(c, g => g.AddUserPolicy = c.L("AddUserPolicy")));

            api.Post("api/v1/ChatGroup/GetQRCodeLink", c => NewLink(s, "g", s.GroupOf(c.Num, c.Uid).Gid));
            api.Post("api/v1/ChatGroup/JoinGroupByAppLink", c =>
            {
                if (!s.Links.TryGetValue(c.Str("LinkID") ?? "", out var link) || link.Prefix != "g" || link.Target != c.L("ChatGroupID")
                    || link.Expire < DateTime.UtcNow.ToFileTimeUtc())
                    throw new ApiException("二维码已失效");
                var g = s.Group(link.Target);
                s.AddMembers(g, c.Uid, new[] { c.Uid });
                return new APIJoinedGroup { GID = g.Gid, Name = g.Name, Avatar = g.Avatar };
            });
        }

        /// <summary>
        /// Adds a user to a group: a member adds others (only an admin where joining needs approval, or as admin);
        /// a teacher of the class's school may enrol himself
        /// </summary>
        static object AddUser(Call c, bool asAdmin)
        {
            var g = c.S.Group(c.L("GroupID"));
            long uid = c.S.Invitee(c.L("UserID"), c.Str("RelationshipViaStr"));
            bool enrolsInClass = uid == c.Uid && g.SchoolId != null && c.S.School(g.SchoolId.Value).Roles.ContainsKey(c.Uid);
            if (!enrolsInClass)
            {
                if (!g.Members.ContainsKey(c.Uid))
                    throw new ApiException("您不在此群聊中");
                if ((asAdmin || g.AddUserPolicy == (long)AddUserPolicy.RequireVerifyJoin) && !g.IsAdmin(c.Uid))
                    throw new ApiException("只有管理员可以邀请成员");
            }
            c.S.AddMembers(g, c.Uid, new[] { uid }, asAdmin);
            return null;
        }

        static object Setting(Call c, Action<Group> change)
        {
            var g = c.S.AdminGroup(c.L("Gid"), c.Uid);
            change(g);
            c.S.GroupStatus(g, c.Uid, SystemNotificationSubTypes.UpdateStatus.ChatGroupInfoSnapshotVersionUpdated);
            return null;
        }

        /// <summary>A QR-code app link to a user ("u") or a group ("g"), valid for 7 days</summary>
        public static APIQRCodeLink NewLink(Store s, string prefix, long target)
        {
            string id = Store.RandomText("abcdefghijkmnpqrstuvwxyz23456789", 12);
            long expire = DateTime.UtcNow.AddDays(7).ToFileTimeUtc();
            s.Links[id] = new AppLinkEntry { Prefix = prefix, Target = target, Expire = expire };
            return new APIQRCodeLink { AppLink = $"https://bellanex.com/{prefix}/{id}", ExpireTime = expire };
        }
    }
}
