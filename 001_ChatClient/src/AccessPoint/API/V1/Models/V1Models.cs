/*
 * Request and result bodies for the V1 routes reached through the Operations classes, such as QR
 * links, group joins, school teachers and admins, and file checks, plus a small FileType enum. The
 * types only carry data and are serialized by their property names.
 */
using AccessPoint.API.Models;
using Bellanex.Interfaces;

namespace AccessPoint.API.V1.Models
{
    /// <summary>
    /// Type 2: 视频的封面图, OriginalFile 为视频的路径
    /// </summary>
    public class APIUploadMediaFile
    {
        /// <summary>
        /// Only the value 2 is described, marking a video cover image whose OriginalFile is the
        /// video's path. This body travels as the "info" form part in
        /// FileOperations.MultipartUploadUserMediaFileAsync.
        /// </summary>
        public int Type { get; set; }
        public string OriginalFile { get; set; }
    }

    /// <summary>
    /// 二维码链接 https://bellanex.com/{Prefix}/{LinkID} 的内容
    /// </summary>
    public class APIGetAppLinkData
    {
        /// <summary>
        /// Prefix and LinkID correspond to the two path segments that AppLinkParser.Parse extracts
        /// from a scanned link.
        /// </summary>
        public string LinkID { get; set; }
        public string Prefix { get; set; }
        public int Level { get; set; }
    }

    /// <summary>
    /// 二维码链接; ExpireTime 为 FILETIME UTC
    /// </summary>
    public class APIQRCodeLink
    {
        public string AppLink { get; set; }
        /// <summary>
        /// Counts in 100-nanosecond units, so a link valid for ten minutes ends 6,000,000,000 units
        /// later.
        /// </summary>
        public long ExpireTime { get; set; }
    }

    public class APIJoinGroupByAppLink
    {
        public long ChatGroupID { get; set; }
        public string LinkID { get; set; }
    }

    public class APIJoinedGroup
    {
        public long GID { get; set; }
        public string Name { get; set; }
        public string Avatar { get; set; }
    }

    /// <summary>
    /// JoinType 1 为管理员
    /// </summary>
    public class APIAddUserToChatGroup
    {
        /// <summary>
        /// Has the same first three fields as APIAddUserInGroupChat, plus the relationship fields
        /// that say how the added user is known.
        /// </summary>
        public long GroupID { get; set; }
        public long UserID { get; set; }
        public byte JoinType { get; set; }
        public APIRelationshipVia Relationship { get; set; }
        public long RelationshipVia { get; set; }
        public string RelationshipViaStr { get; set; }
    }

    public class APIGetSchoolsForRouting
    {
        public string Username { get; set; }
    }

    public class APISchoolForRouting
    {
        public long School_ID { get; set; }
    }

    public class APIChangeChatGroupUserPermission
    {
        public long GroupID { get; set; }
        public long UserID { get; set; }
        /// <summary>
        /// True grants admin rights in the group and false removes them, through
        /// ChatGroupOperations.ChangeUserPermissionAsync.
        /// </summary>
        public bool IsAdmin { get; set; }
    }

    public class APIGetSchoolTeachers
    {
        public long School_ID { get; set; }
    }

    public class APIUserInfoInSchool
    {
        public long Uid { get; set; }
        public string MobileNum { get; set; }
        public UserRoleInSchool UserRoleInSchool { get; set; }
    }

    public class APIAddTeacherToSchool
    {
        public long SchoolID { get; set; }
        public long UserID { get; set; }
        public APIRelationshipVia Relationship { get; set; }
        public long RelationshipVia { get; set; }
        public string RelationshipViaStr { get; set; }
        /// <summary>
        /// Also carries the relationship fields, so the server can see how the teacher was found.
        /// </summary>
        public string RemarkName { get; set; }
    }

    public class APIAddSchoolAdmin
    {
        public long User_ID { get; set; }
        public long School_ID { get; set; }
    }

    public class APIRemoveSchoolAdmin
    {
        public long User_ID { get; set; }
        public long School_ID { get; set; }
    }

    public class APIDeleteUserFriend
    {
        public long FriendUserID { get; set; }
    }

    public class APICheckFileForwardState
    {
        public string PathName { get; set; }
        /// <summary>
        /// A byte, the same underlying type as FileType, so (byte)FileType.File can be stored here.
        /// </summary>
        public byte Type { get; set; }
    }
}

namespace AccessPoint.API.V1.Statics
{
    public enum FileType : byte
    {
        File = 1,
    }
}
