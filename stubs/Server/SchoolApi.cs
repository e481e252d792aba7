// Stands in for the maker's chat server: the web API of schools, classes and teachers, of
// announcements ("notifications") and their per-user statuses, and the typed api/v1/User operations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AccessPoint.API.Models;
using AccessPoint.API.V1.Models;
using Bellanex.AppLink;
using Bellanex.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bellanex.Stubs.Server
{
    static class SchoolApi
    {
        public static void Map(Api api)
        {
            var s = api.Store;

            api.Post("api/School/CreateSchool", c =>
            {
                var school = new School { Id = s.NewSchoolId(), Name = string.IsNullOrWhiteSpace(c.Text) ? throw new ApiException("学校名称不能为空") : c.Text };
                school.Roles[c.Uid] = School.Teacher | School.Admin;
                s.Schools[school.Id] = school;
                SchoolChanged(c, new[] { c.Uid });
                return school.Id;
            });
            api.Post("api/School/GetClassList", c => s.Classes.Values.Where(x => x.SchoolId == SchoolOf(c, c.Num).Id)
                .Select(x => new APIRespClassInfo { ClassID = x.Id, School_ID = x.SchoolId, ClassName = x.Name, GroupChatID = x.Gid }).ToList());
            api.Post("api/School/CreateClass", c =>
            {
                var school = SchoolOf(c, c.L("SchoolID"));
                var g = new Group { Gid = s.NewGid(), Name = c.Str("ClassName"), Owner = c.Uid, SchoolId = school.Id };
                var cls = new SchoolClass { Id = s.NewClassId(), SchoolId = school.Id, Gid = g.Gid, Name = g.Name };
                g.ClassId = cls.Id;
                g.Members[c.Uid] = new Member { IsAdmin = true };
                s.Groups[g.Gid] = g;
                s.Classes[cls.Id] = cls;
                return new APIRespClassInfo { ClassID = cls.Id, School_ID = school.Id, ClassName = cls.Name, GroupChatID = g.Gid };
            });
            api.Post("api/School/GetTeacherList", c => SchoolOf(c, c.Num).Roles.Keys.Select(u => s.UserInfo(s.Accounts[u])).ToList());
            api.Post("api/School/AddTeachers", c => AddTeachers(c, c.L("SchoolID"), (c["Ids"] as JArray ?? new JArray()).Select(x => (long)x)));
            api.Post("api/School/SearchUserInfo", c =>
            {
                string q = c.Str("query_string") ?? "";
                return SchoolOf(c, c.L("School_ID")).Roles.Keys.Select(u => s.Accounts[u])
                    .Where(a => a.Name.Contains(q, StringComparison.OrdinalIgnoreCase) || a.MobileNum.Contains(q) || a.DisplayName.Contains(q, StringComparison.OrdinalIgnoreCase))
                    .Select(a => s.UserInfo(a)).ToList();
            });
            api.Post("api/v1/School/GetTeachers", c => SchoolOf(c, c.L("School_ID")).Roles
                .Select(r => new APIUserInfoInSchool { Uid = r.Key, MobileNum = s.Accounts[r.Key].MobileNum, UserRoleInSchool = (UserRoleInSchool)r.Value }).ToArray());
            api.Post("api/v1/School/AddTeacher", c => AddTeachers(c, c.L("SchoolID"), new[] { s.Invitee(c.L("UserID"), c.Str("RelationshipViaStr")) }));
            api.Post("api/v1/School/AddAdmin", c => SetAdmin(c, true));
            api.Post("api/v1/School/RemoveAdmin", c => SetAdmin(c, false));

            // Announcements
            api.Post("api/Notification/SendNotification", c =>
            {
                var n = new Notice
                {
                    Id = s.NewNoticeId(), Sender = c.Uid, Created = DateTime.UtcNow.ToFileTimeUtc(),
                    Title = c.Str("Title"), Content = c.Str("Content") ?? "", ContentType = (int)c.L("ContentType"), RequireConfirm = (int)c.L("RequireConfirm"),
                };
                if (string.IsNullOrWhiteSpace(n.Title))
                    throw new ApiException("标题不能为空");
                var receivers = new HashSet<long> { c.Uid };
                if (c.L("ChatGroup_ID") != 0)
                    receivers.UnionWith(s.GroupOf(c.L("ChatGroup_ID"), c.Uid).Members.Keys);
                foreach (var r in (c["Receivers"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    if ((long?)r["UidType"] == Store.GroupType)
                        receivers.UnionWith(s.GroupOf((long)r["Uid"], c.Uid).Members.Keys);
                    else
                        receivers.Add(s.User((long)r["Uid"]).Uid);
                }
                // The announcement's own group chat, named by its title: the sender (admin) and the receivers
                var g = new Group { Gid = s.NewGid(), Name = n.Title, Owner = c.Uid };
                foreach (long u in receivers)
                {
                    n.Status[u] = (0, n.Created);
                    g.Members[u] = new Member { IsAdmin = u == c.Uid };
                }
                n.GroupId = g.Gid;
                s.Notices[n.Id] = n;
                s.NewGroup(g, c.Uid);
                Remind(s, n, "SMS", c.L("ExpectingSMSPromtTime"));
                Remind(s, n, "Phone call", c.L("ExpectingPhoneCallTime"));
                return new APINotificationInfo { ID = n.Id };
            });
            api.Post("api/Notification/GetNotification", c =>
            {
                var n = NoticeOf(c);
                return new APINotificationDetailInfo
                {
                    ID = n.Id, ChatGroup_ID = n.GroupId, Sender = n.Sender, Title = n.Title, Content = n.Content,
                    ContentType = n.ContentType, CreatedTime = n.Created, RequireConfirm = n.RequireConfirm,
                };
            });
            api.Post("api/Notification/GetNotificationStatus", c => new APINotificationStatusInfo
            {
                UserStatus = NoticeOf(c).Status.Select(x => new APINotificationUserStatus { User_ID = x.Key, Status = (byte)x.Value.Status, UpdateTime = x.Value.Time }).ToList(),
            });
            api.Post("api/Notification/UpdateStatus", c =>
            {
                var n = NoticeOf(c);
                int status = (int)c.L("Status");
                if (status != 1 && status != 2)
                    throw new ApiException("状态不正确");
                if (status > n.Status[c.Uid].Status)
                    n.Status[c.Uid] = (status, DateTime.UtcNow.ToFileTimeUtc());
                return null;
            });

            // Typed User operations
            api.Post("api/v1/User/GetSchoolsForRouting", c =>
            {
                var user = s.FindUser(c.Str("Username")) ?? throw new ApiException("用户不存在");
                return s.Schools.Values.Where(x => x.Roles.ContainsKey(user.Uid)).Select(x => new APISchoolForRouting { School_ID = x.Id }).ToArray();
            });
            api.Post("api/v1/User/GetQRCodeLink", c => GroupApi.NewLink(s, "u", c.Uid));
            api.Post("api/v1/User/GetAppLinkData", c =>
            {
                if (!s.Links.TryGetValue(c.Str("LinkID") ?? "", out var link) || link.Prefix != c.Str("Prefix") || link.Expire < DateTime.UtcNow.ToFileTimeUtc())
                    throw new ApiException("二维码已失效");
                bool v2 = c.L("Level") >= 2;
                IAppLink data;
                if (link.Prefix == "u")
                {
                    var a = s.User(link.Target);
                    data = v2 ? new AppLink_UserInfo_V2 { UserName = a.Name, User_ID = a.Uid, Avatar = a.AvatarUri } : new AppLink_UserInfo_V1 { UserName = a.Name };
                }
                else
                {
                    var g = s.Group(link.Target);
                    var school = g.SchoolId != null ? s.School(g.SchoolId.Value) : null;
                    data = v2 ? new AppLink_ChatGroupInfo_V2 { Chat_Group_ID = g.Gid, Name = g.Name, Avatar = g.Avatar, School_ID = school?.Id, School_Name = school?.Name }
                        : new AppLink_ChatGroupInfo_V1 { Chat_Group_ID = g.Gid, Name = g.Name, Avatar = g.Avatar };
                }
                return JsonConvert.SerializeObject(data);
            });
        }

        /// <summary>The school, if the caller teaches there</summary>
        // The SMS or phone-call reminder of an announcement, printed when it falls due to each receiver who has not yet answered it
        // (confirmed it if it asks for that, else read it), as the phone would get it
        static void Remind(Store s, Notice n, string kind, long time)
        {
            if (time <= 0)
                return;
            Task.Delay(TimeSpan.FromTicks(Math.Max(0, time - DateTime.UtcNow.ToFileTimeUtc()))).ContinueWith(_ =>
            {
                lock (s)
                    foreach (var r in n.Status.Where(r => r.Key != n.Sender && r.Value.Status < (n.RequireConfirm == 1 ? 2 : 1)))
                        s.Output.WriteLine($"{kind} reminder to {s.Accounts[r.Key].MobileNum}: announcement \"{n.Title}\"");
            });
        }

        static School SchoolOf(Call c, long id)
        {
            var school = c.S.School(id);
            if (!school.Roles.ContainsKey(c.Uid))
                throw new ApiException("您不是该学校的教师");
            return school;
        }

        static School AdminSchool(Call c, long id)
        {
            var school = SchoolOf(c, id);
            if ((school.Roles[c.Uid] & School.Admin) == 0)
                throw new ApiException("只有学校管理员可以进行此操作");
            return school;
        }

        static object AddTeachers(Call c, long schoolId, IEnumerable<long> uids)
        {
            var school = AdminSchool(c, schoolId);
            var added = uids.Select(u => c.S.User(u).Uid).Where(u => !school.Roles.ContainsKey(u)).ToList();
            foreach (long u in added)
                school.Roles[u] = School.Teacher;
            SchoolChanged(c, added);
            return null;
        }

        static object SetAdmin(Call c, bool admin)
        {
            var school = AdminSchool(c, c.L("School_ID"));
            long uid = c.L("User_ID");
            if (!school.Roles.ContainsKey(uid))
                throw new ApiException("该用户不是本校教师");
            school.Roles[uid] = admin ? school.Roles[uid] | School.Admin : school.Roles[uid] & ~School.Admin;
            SchoolChanged(c, new[] { uid });
            return null;
        }

        static void SchoolChanged(Call c, IEnumerable<long> users) =>
            c.S.StatusUpdate(c.Uid, Store.UserType, SystemNotificationSubTypes.UpdateStatus.SchoolInfoChanged, null, users);

        static Notice NoticeOf(Call c)
        {
            if (!c.S.Notices.TryGetValue(c.L("ID"), out var n)
                || !n.Status.ContainsKey(c.Uid) && !(c.S.Groups.TryGetValue(n.GroupId, out var g) && g.Members.ContainsKey(c.Uid)))
                throw new ApiException("通知不存在");
            n.Status.TryAdd(c.Uid, (0, null));
            return n;
        }
    }
}
