/*
 * A client for the server's V1 web API. AccessPointAPI owns one operations object per route group,
 * and each group sends its requests through PostAsync, which builds the URL, lets
 * DYHAuthenticationCredentials add the identity headers, and unwraps the APICommonResponse
 * envelope into an APIResult<T>. A transport failure or a non-success HTTP status becomes an
 * APICommonException, while a non-zero ErrorCode from the server is returned as an unsuccessful
 * result and is not thrown. ProgressStreamContent streams upload bodies in chunks and reports
 * progress after each chunk.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using AccessPoint.API.Models;
using Newtonsoft.Json;

namespace Bellanex.AccessPoint.WebAPI
{
    /// <summary>
    /// 登录用户的身份: uid 和 base64 的会话密钥
    /// </summary>
    public interface IDYHCredentialProvider
    {
        string UserID { get; }
        string SessionKey { get; }
    }

    /// <summary>
    /// 给请求加上与 WebApis 相同的认证头
    /// </summary>
    public class DYHAuthenticationCredentials
    {
        readonly IDYHCredentialProvider _provider;

        public DYHAuthenticationCredentials(IDYHCredentialProvider provider)
        {
            _provider = provider;
        }

        public void ProcessHttpRequest(HttpRequestMessage request)
        {
            // When there is no user id, no headers are added at all. Any non-null id, even an
            // empty one, adds all three headers.
            if (_provider.UserID == null)
                return;
            request.Headers.Add("dyhid", _provider.UserID);
            request.Headers.Add("dyhsesskey", _provider.SessionKey);
            request.Headers.Add("dyhapi", ChatClient.WebApis.APIVer);
        }
    }

    public class APIResult<T>
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public T Result { get; set; }
    }

    public class APIErrorInfo
    {
        public string Message { get; set; }
    }

    /// <summary>
    /// 连接失败, 服务器出错, 或无结果的操作被拒绝
    /// </summary>
    public class APICommonException : Exception
    {
        public APIErrorInfo ErrorInfo { get; }

        public APICommonException(string message, Exception inner = null) : base(message, inner)
        {
            ErrorInfo = new APIErrorInfo { Message = message };
        }
    }

    public class UploadProgressEventArgs : EventArgs
    {
        public long TransferredBytes { get; set; }
        public long TotalBytes { get; set; }
    }

    /// <summary>
    /// 服务器的 V1 接口: POST {base}/api/v1/{分组}/{操作}, 返回 {ErrorCode, ErrorMessage, Results}
    /// </summary>
    public class AccessPointAPI
    {
        /// <summary>
        /// A single HttpClient shared by every AccessPointAPI instance. The five-minute timeout
        /// covers the whole request, uploads included.
        /// </summary>
        static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };

        readonly DYHAuthenticationCredentials _credentials;

        public Uri BaseUri { get; }
        public UserOperations User { get; }
        public ChatGroupOperations ChatGroup { get; }
        public FileOperations File { get; }
        public SchoolOperations School { get; }
        public AccountOperations Account { get; }

        public AccessPointAPI(Uri baseUri, DYHAuthenticationCredentials credentials)
        {
            BaseUri = baseUri;
            _credentials = credentials;
            // Each group receives this instance and calls back into PostAsync, so the groups share
            // its base address and credentials.
            User = new UserOperations(this);
            ChatGroup = new ChatGroupOperations(this);
            File = new FileOperations(this);
            School = new SchoolOperations(this);
            Account = new AccountOperations(this);
        }

        internal static HttpContent Json(object body)
        {
            // Serializes with JsonConvert's default settings as a UTF-8 JSON body.
            return new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
        }

        internal async Task<APIResult<T>> PostAsync<T>(string group, string operation, HttpContent content)
        {
            // The relative path resolves against BaseUri by normal Uri rules. With a base path of
            // /app/ the request goes to /app/api/v1/User/GetQRCodeLink, but without the trailing
            // slash the /app segment is dropped.
            var request = new HttpRequestMessage(HttpMethod.Post, new Uri(BaseUri, $"api/v1/{group}/{operation}")) { Content = content };
            _credentials.ProcessHttpRequest(request);
            APICommonResponse response;
            try
            {
                using (var reply = await Http.SendAsync(request).ConfigureAwait(false))
                {
                    // A 401 response gets the not-logged-in message, and any other failing status
                    // gets a generic server message. The filter below lets this exception through
                    // without wrapping it.
                    if (!reply.IsSuccessStatusCode)
                        throw new APICommonException(reply.StatusCode == HttpStatusCode.Unauthorized
                            ? "尚未登录，请稍后再试" : "服务器开小差了，请稍后再试");
                    response = JsonConvert.DeserializeObject<APICommonResponse>(
                        await reply.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
            catch (Exception ex) when (!(ex is APICommonException))
            {
                throw new APICommonException("连接服务器失败，请稍后再试", ex);
            }
            // A server rejection is returned rather than thrown here. Operations.Call and
            // FileOperations.UploadUserFileAsync are the methods that turn it into an exception.
            if (response.ErrorCode != 0)
                return new APIResult<T> { Message = response.ErrorMessage };
            return new APIResult<T>
            {
                Success = true,
                Result = string.IsNullOrEmpty(response.Results) ? default(T) : JsonConvert.DeserializeObject<T>(response.Results)
            };
        }
    }

    /// <summary>
    /// 上传文件内容并报告进度
    /// </summary>
    class ProgressStreamContent : HttpContent
    {
        readonly Stream _source;
        readonly EventHandler<UploadProgressEventArgs> _progress;

        public ProgressStreamContent(Stream source, EventHandler<UploadProgressEventArgs> progress)
        {
            _source = source;
            _progress = progress;
        }

        protected override async Task SerializeToStreamAsync(Stream stream, TransportContext context)
        {
            var buffer = new byte[64 * 1024];
            // One args instance is reused for every callback, so a handler that keeps it will see
            // later values.
            var args = new UploadProgressEventArgs { TotalBytes = _source.Length };
            int n;
            while ((n = await _source.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
            {
                await stream.WriteAsync(buffer, 0, n).ConfigureAwait(false);
                args.TransferredBytes += n;
                // Raised after each chunk has been written, on whatever thread runs the upload.
                // For example, a 150 KB file gives three calls with 64, 128 and 150 KB
                // transferred.
                _progress?.Invoke(this, args);
            }
        }

        protected override bool TryComputeLength(out long length)
        {
            // Returning a known length lets HttpClient send a Content-Length header instead of a
            // chunked body. This reads Length, so the stream must support it.
            length = _source.Length;
            return true;
        }
    }
}
