/*
 * Route groups for the V1 API. The abstract Operations class stores the client and a group name,
 * and each subclass binds its own name and maps its methods to operation names. Results come back
 * in one of three ways: Post returns the APIResult<T> unchanged, Call throws APICommonException
 * when the server rejects the request, and Upload appends a file part to a multipart form before
 * posting it. The subclass constructors are internal, and AccessPointAPI creates one of each.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using AccessPoint.API.Models;
using AccessPoint.API.V1.Models;

namespace Bellanex.AccessPoint.WebAPI
{
    /// <summary>
    /// 一组操作, 路径段为分组名
    /// </summary>
    public abstract class Operations
    {
        readonly AccessPointAPI _client;
        readonly string _group;

        protected Operations(AccessPointAPI client, string group)
        {
            _client = client;
            _group = group;
        }

        protected Task<APIResult<T>> Post<T>(string operation, object body)
        {
            // The body is serialized to JSON by AccessPointAPI.Json and posted to
            // api/v1/{group}/{operation}.
            return _client.PostAsync<T>(_group, operation, AccessPointAPI.Json(body));
        }

        protected Task<APIResult<T>> Upload<T>(string operation, MultipartFormDataContent content, Stream file, string fileName,
            EventHandler<UploadProgressEventArgs> progress = null)
        {
            // The file part is added last, after any form parts the caller already put in, under
            // the form field name "uplTheFile" with the caller's file name.
            var part = new ProgressStreamContent(file, progress);
            part.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            content.Add(part, "uplTheFile", fileName);
            return _client.PostAsync<T>(_group, operation, content);
        }

        /// <summary>
        /// 没有结果的操作: 被拒绝时抛出 APICommonException
        /// </summary>
        protected async Task Call(string operation, object body)
        {
            // The result value is ignored. Only Success and Message matter here.
            var r = await Post<object>(operation, body).ConfigureAwait(false);
            if (!r.Success)
                throw new APICommonException(r.Message);
        }
    }

    public class UserOperations : Operations
    {
        internal UserOperations(AccessPointAPI client) : base(client, "User") { }

        public Task<APIResult<APISchoolForRouting[]>> GetSchoolsForRoutingAsync(APIGetSchoolsForRouting request) =>
            Post<APISchoolForRouting[]>("GetSchoolsForRouting", request);

        /// <summary>
        /// The empty-string body is serialized as the JSON string "" and not as an empty body.
        /// </summary>
        public Task<APIResult<APIQRCodeLink>> GetQRCodeLink() => Post<APIQRCodeLink>("GetQRCodeLink", "");

        public Task<APIResult<string>> GetAppLinkData(APIGetAppLinkData request) => Post<string>("GetAppLinkData", request);
    }

    public class ChatGroupOperations : Operations
    {
        internal ChatGroupOperations(AccessPointAPI client) : base(client, "ChatGroup") { }

        /// <summary>
        /// The group id is posted as a bare JSON number rather than inside an object.
        /// </summary>
        public Task<APIResult<APIQRCodeLink>> GetQRCodeLink(long groupId) => Post<APIQRCodeLink>("GetQRCodeLink", groupId);

        public Task<APIResult<APIJoinedGroup>> JoinGroupByAppLinkAsync(APIJoinGroupByAppLink request) =>
            Post<APIJoinedGroup>("JoinGroupByAppLink", request);

        public Task ChangeUserPermissionAsync(APIChangeChatGroupUserPermission request) => Call("ChangeUserPermission", request);

        public Task AddUserAsync(APIAddUserToChatGroup request) => Call("AddUser", request);
    }

    public class FileOperations : Operations
    {
        internal FileOperations(AccessPointAPI client) : base(client, "File") { }

        /// <summary>
        /// Unlike MultipartUploadUserMediaFileAsync, this throws APICommonException on a server
        /// rejection and returns only the file info.
        /// </summary>
        public async Task<APIFileInfo> UploadUserFileAsync(Stream content, string fileName, EventHandler<UploadProgressEventArgs> progress)
        {
            var r = await Upload<APIFileInfo>("UploadUserFile", new MultipartFormDataContent(), content, fileName, progress).ConfigureAwait(false);
            if (!r.Success)
                throw new APICommonException(r.Message);
            return r.Result;
        }

        public Task<APIResult<APIFileInfo>> MultipartUploadUserMediaFileAsync(APIUploadMediaFile request, Stream content, string fileName)
        {
            var form = new MultipartFormDataContent();
            // The JSON "info" part goes in before Upload adds the file part, so it comes first in
            // the form.
            form.Add(AccessPointAPI.Json(request), "info");
            return Upload<APIFileInfo>("MultipartUploadUserMediaFile", form, content, fileName);
        }

        public Task CheckFileForwardStateAsync(APICheckFileForwardState request) => Call("CheckFileForwardState", request);
    }

    public class SchoolOperations : Operations
    {
        internal SchoolOperations(AccessPointAPI client) : base(client, "School") { }

        public Task<APIResult<APIUserInfoInSchool[]>> GetTeachersAsync(APIGetSchoolTeachers request) =>
            Post<APIUserInfoInSchool[]>("GetTeachers", request);

        public Task AddTeacherAsync(APIAddTeacherToSchool request) => Call("AddTeacher", request);

        public Task AddAdminAsync(APIAddSchoolAdmin request) => Call("AddAdmin", request);

        public Task RemoveAdminAsync(APIRemoveSchoolAdmin request) => Call("RemoveAdmin", request);
    }

    public class AccountOperations : Operations
    {
        internal AccountOperations(AccessPointAPI client) : base(client, "Account") { }

        /// <summary>
        /// Call completes without a value on success and throws APICommonException if the server
        /// rejects the request.
        /// </summary>
        public Task DeleteUserFriendAsync(APIDeleteUserFriend request) => Call("DeleteUserFriend", request);
    }
}
