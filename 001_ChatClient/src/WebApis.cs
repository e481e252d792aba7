/*
 * Wraps the chat server's HTTP endpoints in static calls. Most public methods fill a request model
 * and pass it to SendJson. SendJson retries PostJson and turns repeated exceptions into an error
 * response with code -1. The caller then throws ChatClientException on a non-zero ErrorCode, or
 * deserializes the JSON text in Results into the expected type. Uploads go through SendFile as
 * multipart posts, and GetCaptcha fetches raw bytes through GetByteArray. State shared by every
 * call: ServerAddr must be set (via InitWebAPI or directly) before any request, HostName drives
 * the Host header and certificate matching, and GetCaptcha stores the captcha Guid that the
 * Guid-less SMS methods send back.
 */
using AccessPoint.API.Models;
using Bellanex.Interfaces;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;

namespace Bellanex.ChatClient
{


	/// <summary>
	/// Everything here is static, so the address, host name, timeout and captcha id are
	/// process-wide and shared by every caller.
	/// </summary>
	public static class WebApis
	{

		/// <summary>
		/// Every failure path below logs through this logger before it returns an error response or
		/// rethrows.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Written by GetCaptcha and read by AccountSendRegisterSMS and
		/// AccountSendResetPasswordSMS, so those two must run after GetCaptcha. A later GetCaptcha
		/// call replaces the id, so the SMS call always pairs with the most recently fetched
		/// captcha.
		/// </summary>
		private static Guid _guid;

		/// <summary>
		/// Milliseconds for captcha, GET and JSON requests; set to 5000 (5 s) in the static
		/// constructor. SendFile ignores it and uses 5 minutes.
		/// </summary>
		private static int Timeout;

		/// <summary>
		/// Sent as the Host header on every request, independent of the host part of ServerAddr.
		/// The certificate callback also matches against this name when the TLS name check fails,
		/// so a request can go to an address that does not appear in the certificate.
		/// </summary>
		public static string HostName { get; internal set; } = "chat.example";

		static WebApis()
		{
			Timeout = 5000;
		}

		/// <summary>
		/// The comparison only skips a redundant write; the result is the same as assigning
		/// ServerAddr directly.
		/// </summary>
		public static void InitWebAPI(string host)
		{
			if (ServerAddr != host)
				ServerAddr = host;
		}

		public static byte[] GetCaptcha()
		{
			try
			{
				// A fresh id per captcha is kept in _guid so a later SMS request can identify
				// which captcha the user answered. Format "N" gives 32 hex digits without hyphens,
				// and the SMS models use the same format.
				_guid = Guid.NewGuid();
				return GetByteArray(string.Format("{0}/account/captcha/{1:N}", ServerAddr, _guid));
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				// Any failure, including a non-2xx status from GetByteArray, reaches the caller as
				// ChatClientException with the original exception kept as the inner one.
				throw new ChatClientException( "Error retrieving Captcha from server.", ex);
			}
		}

		/// <summary>
		/// The helpers join this base to relative paths with a single "/", so it should carry the
		/// scheme and no trailing slash. GetByteArray is the exception: its callers build the full
		/// URL themselves.
		/// </summary>
		public static string ServerAddr { get; set; }

		/// <summary>
		/// Sent in a header with each authenticated JSON or file request, that is, whenever uid is
		/// non-zero.
		/// </summary>
		public static string APIVer { get; private set; } = "1.0";

		/// <summary>
		/// Issues a GET to a complete URL and returns the whole body as bytes. It throws on a
		/// non-2xx status and on any transport error.
		/// </summary>
		private static byte[] GetByteArray(string api)
		{

			// The three handles are declared outside the try so that the finally block can release
			// whatever was opened, even if a later step throws.
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream rs = null;
			try
			{
				request = (HttpWebRequest)WebRequest.Create(api);
				// The callback is set per request, so the custom name matching applies only to
				// requests built in this class.
				request.ServerCertificateValidationCallback = ServerCertificateValidationCallback;
				request.KeepAlive = true;
				// Overrides the host taken from the URL, so the server sees HostName even when
				// ServerAddr names a different address.
				request.Host = HostName;
				request.Timeout = Timeout;

				try
				{
					// GetResponse itself throws WebException for error statuses such as 404 or
					// 500. The status check below therefore mainly rejects responses outside
					// 200–299 that do not throw, such as an unfollowed 3xx.
					response = (HttpWebResponse)request.GetResponse();
					if (!WebApis.IsSuccessStatusCode(response.StatusCode))
					{
						throw new Exception("服务器开小差了，请稍后再试");
					}
					rs = response.GetResponseStream();
					using (var ms = new MemoryStream())
					{
						// The full body is buffered in memory before it is returned. No size limit
						// applies.
						rs.CopyTo(ms);
						return ms.ToArray();
					}
				}
				catch (Exception ex1)
				{
					// The exception is logged with the request URL and rethrown; GetCaptcha then
					// logs it again and wraps it.
					Logger.Error(ex1, "Error sending JSON object: " + api);
					throw ex1;
				}
			}
			finally
			{
				// Runs on success and on exception. The body stream is released first, then the
				// response is closed and disposed so its connection is freed for keep-alive reuse.
				if (rs != null)
					rs.Dispose();
				
				if (response != null)
					response.Close();
				
				response?.Dispose();
			}
		}

		/// <summary>
		/// Issues a GET to ServerAddr + "/" + api and returns the body as text, with the same
		/// status check, logging and cleanup as GetByteArray.
		/// </summary>
		private static string GetString(string api)
		{
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream rs = null;
			try
			{
				request = (HttpWebRequest)WebRequest.Create(ServerAddr + "/" + api);
				request.ServerCertificateValidationCallback = ServerCertificateValidationCallback;
				request.KeepAlive = true;
				request.Host = HostName;
				request.Timeout = Timeout;

				try
				{
					response = (HttpWebResponse)request.GetResponse();
					if (!WebApis.IsSuccessStatusCode(response.StatusCode))
					{
						throw new Exception("服务器开小差了，请稍后再试");
					}
					rs = response.GetResponseStream();
					// A StreamReader without an explicit encoding decodes as UTF-8 unless a
					// byte-order mark says otherwise. The underlying stream is disposed in the
					// finally block.
					return new StreamReader(rs).ReadToEnd();
				}
				catch (Exception ex1)
				{
					Logger.Error(ex1, "Error sending JSON object: " + api);
					throw ex1;
				}
			}
			finally
			{
				if (rs != null)
					rs.Dispose();
				if (response != null)
					response.Close();
				response?.Dispose();
			}
		}

		/// <summary>
		/// Calls PostJson up to retrycnt times and returns the first response it gets. Only
		/// exceptions cause a retry. For example, with retrycnt 3, a timeout, a timeout and then a
		/// success gives the success. Three timeouts log the first timeout once and return
		/// ErrorCode -1. With retrycnt 0 or less nothing is sent, nothing is logged, and the -1
		/// response comes straight back.
		/// </summary>
		private static APICommonResponse SendJson<TY>(TY ob, string api, long uid = 0, byte[] sesskey = null, int retrycnt = 3)
		{
			Exception firstexception = null;
			for (int i = 0; i < retrycnt; i++)
			{
				try
				{
					// PostJson returns non-2xx results (401 and others) as error responses instead
					// of throwing, so those come back at once without a retry.
					return PostJson<TY>(ob, api, uid, sesskey);
				}
				catch (Exception ex)
				{
					// Only the first exception is kept; later ones are dropped, and logging waits
					// until every attempt has failed.
					if (firstexception == null)
						firstexception = ex;
					continue;
				}
			}
			if (firstexception != null)
				Logger.Error(firstexception, "Error calling " + api);
			// The result is never null on this path. Callers treat -1 like any server error, so a
			// connection failure surfaces as ChatClientException(-1, …) in most wrappers.
			return new APICommonResponse()
			{
				ErrorCode = -1,
				ErrorMessage = "连接服务器失败，请稍后再试"
			};
		}

		/// <summary>
		/// Any code from 200 through 299 counts as success. For example, 204 gives true, and 304 or
		/// 401 gives false.
		/// </summary>
		public static bool IsSuccessStatusCode(HttpStatusCode statusCode)
		{
			int nStatusCode = (int)statusCode;
			return ((nStatusCode >= 200) && (nStatusCode <= 299));
		}

		// The server's answer, an error status too (GetResponse throws for one)
		static HttpWebResponse GetResponse(WebRequest request)
		{
			// Only a WebException that carries an HTTP response is turned into a return value.
			// Timeouts, DNS failures and refused connections have none and propagate to the
			// caller.
			try
			{
				return (HttpWebResponse)request.GetResponse();
			}
			catch (WebException wex) when (wex.Response is HttpWebResponse response)
			{
				return response;
			}
		}

		/// <summary>
		/// 上传
		/// </summary>
		private static APICommonResponse PostJson<TY>(TY ob, string api, long uid = 0, byte[] sesskey = null)
		{
			// Posts ob as JSON to ServerAddr + "/" + api. It returns the parsed APICommonResponse,
			// or a -1 response for a non-2xx status, and throws on transport or parse errors.
			HttpWebRequest request = null;
			HttpWebResponse response = null;
			Stream rs = null;
			try
			{
				// Newtonsoft default settings apply. ContentLength must equal the UTF-8 byte
				// count, not the string length: "é" is one char but two bytes.
				string jsonString = JsonConvert.SerializeObject(ob);
				byte[] rdbytes = Encoding.UTF8.GetBytes(jsonString);

				request = (HttpWebRequest)WebRequest.Create(ServerAddr + "/" + api);
				request.Method = WebRequestMethods.Http.Post;
				request.Host = HostName;
				request.ServerCertificateValidationCallback = ServerCertificateValidationCallback;
				request.ContentType = "application/json";
				request.KeepAlive = true;
				request.ContentLength = rdbytes.Length;
				request.Timeout = Timeout;

				// A uid of 0 marks an anonymous call (the SMS and registration paths) and adds no
				// headers. A non-zero uid adds three headers, and then sesskey must be non-null,
				// because Convert.ToBase64String throws on null. That exception counts as a failed
				// attempt in SendJson.
				if (uid != 0)
				{
					request.Headers.Add("dyhid", uid.ToString());
					request.Headers.Add("dyhsesskey", Convert.ToBase64String(sesskey));
					request.Headers.Add("dyhapi", APIVer);
				}

				// The body is written and its stream closed before the response is requested. A
				// write failure here skips the inner catch, so it is not logged here but is still
				// retried by SendJson.
				using (Stream reqst = request.GetRequestStream())
				{
                    reqst.Write(rdbytes, 0, rdbytes.Length);
				}

				try
				{
					// The local helper returns error statuses as responses, which is what lets 401
					// be told apart from other failures below.
					response = GetResponse(request);
					if (!WebApis.IsSuccessStatusCode(response.StatusCode))
					{
						// A 401 gets its own fixed message; other codes are logged with their
						// status. Both return ErrorCode -1 without throwing, so SendJson does not
						// retry them.
						if (response.StatusCode == HttpStatusCode.Unauthorized)
						{
							return new APICommonResponse() { ErrorCode = -1, ErrorMessage = "尚未登录，请稍后再试，如问题依旧，请升级客户端" };
						}

						Logger.Error($"Fail to call {api}, StatusCode {response.StatusCode}");
						return new APICommonResponse() { ErrorCode = -1, ErrorMessage = "服务器开小差了，请稍后再试" };
					}
					rs = response.GetResponseStream();
					// The body must be a JSON APICommonResponse. Its Results field holds further
					// JSON text that the public wrappers deserialize a second time. A parse error
					// is caught below, logged and rethrown, so SendJson retries it.
					return JsonConvert.DeserializeObject<APICommonResponse>(new StreamReader(rs, Encoding.UTF8).ReadToEnd());
				}
				catch (Exception ex)
				{
					// Logs the serialized request body rather than the URL, then rethrows for
					// SendJson to count.
					Logger.Error(ex, "Error sending JSON object: " + jsonString);
					throw ex;
				}
			}
			finally
			{
				if (rs != null)
					rs.Dispose();
				if (response != null)
					response.Close();
				response?.Dispose();
			}
		}


		/// <summary>
		/// Accepts a certificate in two cases. The first is no policy errors at all. The second is
		/// when the only error is a name mismatch and HostName matches a DNS name in the
		/// certificate. A chain error, with or without a mismatch, always rejects. For example,
		/// NameMismatch plus ChainErrors gives false, and NameMismatch alone with a matching SAN
		/// entry gives true.
		/// </summary>
		private static bool ServerCertificateValidationCallback(
			object sender,
			X509Certificate certificate,
			X509Chain chain,
			SslPolicyErrors sslpolicyerrors)
		{
			if ((sslpolicyerrors & SslPolicyErrors.RemoteCertificateNameMismatch)
				== SslPolicyErrors.RemoteCertificateNameMismatch
				)
			{
				// Masking out the mismatch flag leaves any other error that came with it; one
				// extra flag is enough to reject.
				if ((sslpolicyerrors & ~SslPolicyErrors.RemoteCertificateNameMismatch) != SslPolicyErrors.None)
				{
					return false;
				}
				if (CertificateMatchesHost(certificate, HostName))
				{
					return true;
				}
				return false;
			}

			// Without a mismatch, only a result of exactly SslPolicyErrors.None passes.
			return (sslpolicyerrors == SslPolicyErrors.None);
		}

		/// <summary>
		/// Collects candidate names from the subject and from the extension parsed below, then
		/// returns true if any one matches host. A null certificate or an empty host never matches.
		/// </summary>
		private static bool CertificateMatchesHost(X509Certificate certificate, string host)
		{
			if (certificate == null || string.IsNullOrEmpty(host))
				return false;

			// Extensions are only reachable on X509Certificate2, so a plain X509Certificate is
			// wrapped first.
			X509Certificate2 cert2 = certificate as X509Certificate2 ?? new X509Certificate2(certificate);
			// The subject's DNS-type name comes first (false selects the subject, not the issuer);
			// it may be empty, which DnsNameMatches rejects.
			var names = new List<string> { cert2.GetNameInfo(X509NameType.DnsName, false) };
			foreach (X509Extension ext in cert2.Extensions)
			{
				// Only the extension with this OID is parsed; others are skipped.
				if (ext.Oid == null || ext.Oid.Value != "2.5.29.17")
					continue;
				// Format(false) renders entries as text separated by commas or line breaks, such
				// as "DNS Name=x.y.z" or "DNS:x.y.z" depending on the platform. Splitting on both
				// the ',' and line-break characters, and then searching for '=' or ':', handles
				// either form.
				foreach (string entry in ext.Format(false).Split(new[] { ',', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string item = entry.Trim();
					int sep = item.IndexOfAny(new[] { '=', ':' });
					// "DNS Name=x.y.z" has '=' at index 8 and the prefix "DNS Name", so "x.y.z" is
					// added. Entries such as "IP Address=…" fail the prefix test and are skipped.
					if (sep > 0 && item.Substring(0, sep).Trim().StartsWith("DNS", StringComparison.OrdinalIgnoreCase))
						names.Add(item.Substring(sep + 1).Trim());
				}
			}
			return names.Any(n => DnsNameMatches(n, host));
		}

		/// <summary>
		/// Exact names match case-insensitively. A "*." pattern matches exactly one leading label.
		/// Against "*.y.z", the host "x.y.z" matches, "w.x.y.z" does not because ".x.y.z" ≠ ".y.z",
		/// and "y.z" does not because ".z" ≠ ".y.z".
		/// </summary>
		private static bool DnsNameMatches(string pattern, string host)
		{
			if (string.IsNullOrEmpty(pattern))
				return false;
			if (string.Equals(pattern, host, StringComparison.OrdinalIgnoreCase))
				return true;
			if (pattern.StartsWith("*.", StringComparison.Ordinal))
			{
				// dot > 0 needs at least one character before the first dot, so a host that starts
				// with '.' or has no dot fails.
				int dot = host.IndexOf('.');
				return dot > 0 && string.Equals(pattern.Substring(1), host.Substring(dot), StringComparison.OrdinalIgnoreCase);
			}
			return false;
		}

		/// <summary>
		/// Posts one file as multipart/form-data and maps the response like PostJson. It makes no
		/// retry and has no catch, so transport errors reach the caller as exceptions, not
		/// ChatClientException.
		/// </summary>
		private static APICommonResponse SendFile(Stream fileStream, string filename, string api, long uid = 0, byte[] sesskey = null)
		{
			// time to build the multipart request
			string boundary = "----------------------------" + DateTime.Now.Ticks.ToString("x");

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ServerAddr + "/" + api);
			request.ContentType = "multipart/form-data; boundary=" + boundary;
			request.Method = WebRequestMethods.Http.Post;
			request.KeepAlive = true;
			request.Host = HostName;
			// Uploads get 5 × 60 × 1000 = 300000 ms, instead of the 5000 ms used for JSON calls.
			request.Timeout = 5 * 60 * 1000;//5minute

			if (uid != 0)
			{
				request.Headers.Add("dyhid", uid.ToString());
				request.Headers.Add("dyhsesskey", Convert.ToBase64String(sesskey));
				request.Headers.Add("dyhapi", APIVer);
			}

			// Each delimiter is CRLF, "--", the boundary, then CRLF. The trailer ends with "--"
			// after the boundary, which closes the multipart body. The leading CRLF before the
			// first boundary falls in the preamble that multipart parsers ignore.
			byte[] boundarybytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
			byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--");
			string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n";

			//Post file
			using (Stream requestStream = request.GetRequestStream())
			{
				requestStream.Write(boundarybytes, 0, boundarybytes.Length);

				// A single part under the fixed field name uplTheFile. filename goes into the
				// quoted header as-is and is encoded as UTF-8.
				string header = string.Format(headerTemplate, "uplTheFile", filename);
				byte[] headerbytes = Encoding.UTF8.GetBytes(header);
                requestStream.Write(headerbytes, 0, headerbytes.Length);

				// Copies 2048 bytes at a time from the stream's current position to its end.
				// fileStream is neither rewound nor disposed, so the caller owns its position and
				// lifetime.
				byte[] buffer = new byte[2048];
				int bytesRead = 0;
				while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
				{
					requestStream.Write(buffer, 0, bytesRead);
				}

                requestStream.Write(trailer, 0, trailer.Length);
			}

			// The using block disposes the response. The 401 and other non-2xx handling mirrors
			// PostJson and returns ErrorCode -1.
			using (HttpWebResponse response = GetResponse(request))
			{
				if (!WebApis.IsSuccessStatusCode(response.StatusCode))
				{
					if (response.StatusCode == HttpStatusCode.Unauthorized)
					{
						return new APICommonResponse() { ErrorCode = -1, ErrorMessage = "尚未登录，请稍后再试，如问题依旧，请升级客户端" };
					}

					Logger.Error($"Fail to call {api}, StatusCode {response.StatusCode}");
					return new APICommonResponse() { ErrorCode = -1, ErrorMessage = "服务器开小差了，请稍后再试" };
				}

				// Parses the body as APICommonResponse; the wrappers then read their payload from
				// Results.
				return JsonConvert.DeserializeObject<APICommonResponse>(new StreamReader(response.GetResponseStream()).ReadToEnd());
			}
		}

		/// <summary>
		/// Takes the captcha Guid explicitly, unlike AccountSendRegisterSMS below, which uses the
		/// one stored by GetCaptcha.
		/// </summary>
		public static APICommonResponse AccountSendRegisterSms(string mobile, Guid guid, string captcha)
		{

			var ret = SendJson(new SendRegisterSMSModel
			{
				MobileNumber = mobile,
				CaptchaValue = captcha,
				Guid = guid.ToString("N"),
			}, "api/Account/SendRegisterSMS");

			// A non-zero code, including the -1 produced when SendJson gives up, becomes a
			// ChatClientException carrying the server's code and message. This check recurs in
			// most wrappers below.
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return ret;
		}

		public static APICommonResponse AccountSendResetSms(string mobile, Guid guid, string captcha)
		{

			var ret = SendJson(new SendResetPasswordSMSModel
			{
				MobileNumber = mobile,
				CaptchaValue = captcha,
				Guid = guid.ToString("N"),
			}, "api/Account/SendResetPasswordSMS");

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return ret;
		}

		/// <summary>
		/// Sends the id stored by the most recent GetCaptcha, so GetCaptcha must come first in this
		/// process.
		/// </summary>
		public static APICommonResponse AccountSendRegisterSMS(string captcha, string mobilenum)
		{
			var ret = SendJson(new SendRegisterSMSModel()
			{
				Guid = _guid.ToString("N"),
				CaptchaValue = captcha,
				MobileNumber = mobilenum
			}, "api/Account/SendRegisterSMS");

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return ret;
		}

		/// <summary>
		/// Same as AccountSendResetSms, but with the Guid taken from the last GetCaptcha.
		/// </summary>
		public static APICommonResponse AccountSendResetPasswordSMS(string captcha, string mobilenum)
		{
			var ret = SendJson(new SendResetPasswordSMSModel()
			{
				Guid = _guid.ToString("N"),
				CaptchaValue = captcha,
				MobileNumber = mobilenum
			}, "api/Account/SendResetPasswordSMS");

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return ret;
		}

		/// <summary>
		/// The password goes into both fields. retrycnt 1 means a single attempt: an exception is
		/// returned as -1 and thrown, not resent.
		/// </summary>
		public static APICommonResponse AccountRegister(string name, string mobilecode, string mobnum, string pwd)
		{
			var ret = SendJson(new APIRegisterViewModels()
			{
				Name = name,
				MobileCode = mobilecode,
				MobileNum = mobnum,
				Password = pwd,
				ConfirmPassword = pwd
			}, "api/Account/Register", retrycnt: 1);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return ret;
		}

		public static APICommonResponse AccountResetPassword(string mobilecode, string mobnum, string pwd)
		{
			// Default three attempts. Like registration, the same password is sent as both the
			// password and its confirmation.
			var ret = SendJson(new APIResetPasswordViewModels()
			{
				MobileCode = mobilecode,
				MobileNum = mobnum,
				Password = pwd,
				ConfirmPassword = pwd
			}, "api/Account/ResetPassword");

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return ret;
		}

		public static APICommonResponse RequestAddContact(string username, string intro, long myuid, byte[] sesskey)
		{
			// The first call here carrying myuid and sesskey, which adds the three auth headers in
			// PostJson.
			var ret = SendJson(new APIRequestAddFriends()
			{
				UserName = username,
                intro = intro

            }, "api/Account/RequestAddFriend", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return ret;
		}

		public static APICommonResponse AgreeAddContact(long friendid,long messageid, long myuid, byte[] sesskey)
		{
			// messageid and friendid are passed through unchanged.
			var ret = SendJson(new APIAddFriendsResponse()
			{
				friendsid = friendid,
                MessageID = messageid
			}, "api/Account/AgreeAddContact", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return ret;
		}

        public static long GroupChatCreate(string name, IList<APICreateGroupChatItem> members, ChatGroupType type, long schoolId,long uid, byte[] sessionKey)
        {
            // Converts the interface list and the enum so that the int-based overload below does
            // the actual request.
            return GroupChatCreate(name, members.ToList(), (int)type, schoolId, uid, sessionKey);
        }

		public static long GroupChatCreate(string name, List<APICreateGroupChatItem> Members, int GroupChatType, long SchoolID, long myuid, byte[] sesskey)
		{
			var ret = SendJson(new APICreateGroupChat()
			{
				Name = name,
				Members = Members,
				GroupChatType = GroupChatType,
				SchoolID = SchoolID

            }, "api/GroupChat/Create", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			// Results holds the new group id as text. For example, "17" gives 17, and a
			// non-numeric value makes long.Parse throw FormatException.
			return long.Parse(ret.Results);
		}

		public static void ChatGroupAddUser(long groupId, long userId, bool asAdmin, long clientUid, byte[] clientKey)
		{
			// asAdmin true sends JoinType 1, false sends 0.
			var ret = SendJson(new APIAddUserInGroupChat()
			{
				GroupID = groupId,
				UserID = userId,
				JoinType = (byte)(asAdmin ? 1 : 0)

			}, "api/GroupChat/AddUser", clientUid, clientKey);

           // after test, something return null
			if (ret !=null && ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static void LeaveGroupChat(long groupId, long clientId, byte[] clientKey)
		{
			// clientId is both the member removed and the caller authenticated, so the user
			// removes themselves; ChatGroupRemoveUser below removes someone else.
			var ret = SendJson(new APIRemoveUserInGroupChat()
			{
				GroupID = groupId,
				UserID = clientId

			}, "api/GroupChat/RemoveUser", clientId, clientKey);

			if (ret != null && ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static void ChatGroupRemoveUser(long groupId, long userId, long clientId, byte[] clientKey)
		{
			var ret = SendJson(new APIRemoveUserInGroupChat()
			{
				GroupID = groupId,
				UserID = userId,
			}, "api/GroupChat/RemoveUser", clientId, clientKey);

			if (ret != null && ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}
		/// <summary>
		/// Results is a single user object here; the school overload below returns a list.
		/// </summary>
		public static APIUserInfo SearchUserInfo(string query_string, long myuid, byte[] sesskey)
		{
			var ret = SendJson(new APIRequestSearchUsers()
			{
				query_string = query_string

			}, "api/Account/SearchUserInfo", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APIUserInfo>(ret.Results);
		}

		public static List<APIUserInfo> SearchUserInfo(long school_id, string query_string, long myuid, byte[] sesskey)
		{
			// A school_id of 0 or less is rejected before any request is made.
			if(school_id<=0)
				throw new Exception("Invalid Parameter");
			var ret = SendJson(new APIRequestSearchUsers()
			{
				School_ID = school_id,
				query_string = query_string

			}, "api/School/SearchUserInfo", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<APIUserInfo>>(ret.Results);
		}

		public static APIFileInfo UploadUserFile(Stream file_content, string filename, long myuid, byte[] sesskey)
		{
			// The route begins "API/" in upper case, unlike the other routes. Results holds the
			// file info.
			var ret = SendFile(file_content, filename, "API/File/Upload", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APIFileInfo>(ret.Results);
		}

		public static APIFileInfo UploadUserCoverFile(Stream file_content, string filename, long myuid, byte[] sesskey)
		{
			var ret = SendFile(file_content, filename, "API/File/UploadCover", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APIFileInfo>(ret.Results);
		}

		public static void UpdateUserDisplayName(string display_name, long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson(new APIUpdateUserDisplayName() {Uid = myuid, DisplayName = display_name }, "api/Account/UpdateUserDisplayName", myuid, sesskey);
			if (ret != null && ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static APIAvatarInfo UploadUserAvatarImage(Stream file_content, string filename, long myuid, byte[] sesskey)
		{
			// The user id appears in the route and in the auth header.
			var ret = SendFile(file_content, filename, $"api/Avatar/User/{myuid}", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APIAvatarInfo>(ret.Results);
		}

		public static APIAvatarInfo UploadChatGroupAvatarImage(Stream file_content, string filename, long group_id, long myuid, byte[] sesskey)
		{
			// The route carries both the group id and the caller's id.
			var ret = SendFile(file_content, filename, $"api/Avatar/GroupChat/{group_id}/{myuid}", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APIAvatarInfo>(ret.Results);
		}

		public static List<APIUserInfo> GetFriends(long myuid, byte[] sesskey)
		{
			// The JSON body is an empty string, so the call carries no data beyond the auth
			// headers.
			var ret = SendJson("", "api/Account/GetFriendsList", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<APIUserInfo>>(ret.Results);
		}

		public static APIUserInfo GetMyUserInfo(long myuid, byte[] sesskey)
		{
			// new object() serializes as {}. On any non-zero code, including a connection failure,
			// this returns null instead of throwing, so callers must check for null.
			APICommonResponse ret = SendJson(new object(), "api/Account/GetUserInfo", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				return null;
			}

			return JsonConvert.DeserializeObject<APIUserInfo>(ret.Results);
		}

		public static List<APIUserInfo> GetChatGroupUsersInfo(long chatgroup, long myuid, byte[] sesskey)
		{
			// Same endpoint as GetUsersInfoByMsgID; RouteBy tells it whether Id is a chat group id
			// or a message id.
			APICommonResponse ret = SendJson(new APIReqGetUsersInfo
			{
				Id = chatgroup,
				RouteBy = APIRelationshipVia.ViaChatGroup
			}, "api/Account/GetUsersInfo", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<APIUserInfo>>(ret.Results);
		}

		public static List<APIUserInfo> GetUsersInfoByMsgID(long instancereceivetime, long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson(new APIReqGetUsersInfo
			{
				Id = instancereceivetime,
				RouteBy = APIRelationshipVia.ViaMsgID
			}, "api/Account/GetUsersInfo", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<APIUserInfo>>(ret.Results);
		}

		public static List<APISchool> GetSchoolList(long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson("", "api/Account/GetSchoolList", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<APISchool>>(ret.Results);
		}

		public static void UpdatePushInfo(long devid, string provider, string devicetoken, Platform os, long myuid, byte[] sesskey)
		{
			// The response is not inspected, so the caller gets no sign of success or failure, not
			// even -1 after failed retries.
			var ret = SendJson(new APIUpdatePushInfo()
			{
				Provider = provider,
				DeviceToken = devicetoken,
				Devid = devid,
				os = os

			}, "api/Account/UpdatePushInfo", myuid, sesskey);
		}

		public static void RemovePushInfo(string provider, string devicetoken, Platform os, long myuid, byte[] sesskey)
		{
			// Like UpdatePushInfo, the result is ignored.
			var ret = SendJson(new APIRemovePushInfo()
			{
				Provider = provider,
				DeviceToken = devicetoken,
				os = os,

			}, "api/Account/RemovePushInfo", myuid, sesskey);
		}

		public static void UpdateBadgeNumber(long num, long myuid, byte[] sesskey)
		{
			// A bare number is serialized as a JSON number: 5 sends the body 5.
			var ret = SendJson(num, "api/Account/UpdateBadgeNumber", myuid, sesskey);
		}

		public static long CreateSchool(string s, long myuid, byte[] sesskey)
		{
			// The string is serialized as a JSON string literal. Results holds the new id, parsed
			// as in GroupChatCreate.
			var ret = SendJson(s, "api/School/CreateSchool", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return long.Parse(ret.Results);
		}

        public static List<APIRespClassInfo> GetClassList(long schoolid, long myuid, byte[] sesskey)
		{
			// schoolid is sent as a bare JSON number; the class list comes back in Results.
			var ret = SendJson(schoolid, "api/School/GetClassList", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

            return JsonConvert.DeserializeObject<List<APIRespClassInfo>>(ret.Results);
		}
        public static List<APIUserInfo> GetTeacherList(long schoolid, long myuid, byte[] sesskey)
		{
			// Same request shape as GetClassList; Results is a list of users.
			var ret = SendJson(schoolid, "api/School/GetTeacherList", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<APIUserInfo>>(ret.Results);
		}


        public static APIRespClassInfo CreateClass(string className, long schoolId,
                                                  long clientUid,
                                                  byte[] clientSessionKey)
        {
            // Results holds the created class as JSON, not just an id.
            APICommonResponse ret = SendJson(new APIReqCreateClass()
            {
                ClassName = className,
                SchoolID =  schoolId
            }, "api/School/CreateClass", clientUid, clientSessionKey);
            if (ret.ErrorCode != 0)
            {
                throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
            }

            return JsonConvert.DeserializeObject<APIRespClassInfo>(ret.Results);
		}


		public static void AddTeachers(long schoolid, List<long> uids, long myuid, byte[] sesskey)
		{
			// The whole uid list goes in one request.
			var ret = SendJson(new APIReqAddTeachers()
			{
				SchoolID = schoolid,
                Ids = uids
            }, "api/School/AddTeachers", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static APIGroupChatInfo GetGroupChatInfo(long gid, long myuid, byte[] sesskey)
		{
			// An id of 0 is rejected with InvalidDataException, not ChatClientException, before
			// any request.
			if (gid == 0)
				throw new InvalidDataException("参数不正确，请升级到最新版");

			// The id is sent as a JSON string, not a number: 42 sends the body "42" including the
			// quotes.
			var ret = SendJson(gid.ToString(), "api/GroupChat/GetInfo", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APIGroupChatInfo>(ret.Results);
		}

		public static List<long> GetChatGroupList(long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson("", "api/Account/GetChatGroupList", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<long>>(ret.Results);
		}


		public static APINotificationInfo SendNotification(APISendNotification req, long myuid, byte[] sesskey)
		{
			// retrycnt 1: a single attempt, so an exception is returned as -1 and thrown, not
			// resent.
			APICommonResponse ret = SendJson(req, "api/Notification/SendNotification", myuid, sesskey, 1);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APINotificationInfo>(ret.Results);
		}

		public static APINotificationDetailInfo GetNotification(long id, long clientUid, byte[] clientKey)
		{
			// Builds the request from an id; the overload below takes a prepared request.
			APICommonResponse ret = SendJson(new APIGetNotification() { ID = id }, 
											"api/Notification/GetNotification",
											 clientUid, 
											 clientKey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APINotificationDetailInfo>(ret.Results);
		}

		public static APINotificationDetailInfo GetNotification(APIGetNotification req, long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson(req, "api/Notification/GetNotification", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APINotificationDetailInfo>(ret.Results);
		}

		public static APINotificationStatusInfo GetNotificationStatus(long id, long clientId, byte[] clientKey)
		{
			// Builds the request from an id; the overload below takes a prepared request.
			APICommonResponse ret = SendJson(new APIGetNotificationStatus() { ID = id }, "api/Notification/GetNotificationStatus", 
											clientId,
											clientKey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APINotificationStatusInfo>(ret.Results);
		}

		public static APINotificationStatusInfo GetNotificationStatus(APIGetNotificationStatus req, long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson(req, "api/Notification/GetNotificationStatus", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APINotificationStatusInfo>(ret.Results);
		}

		public static void  UpdateNotificationStatus(long id, byte status, long clientId, byte[] clientKey)
		{
			// This overload throws on a non-zero code; the one below returns the code instead.
			var ret = SendJson(new APIUpdateNotificationStatus() {ID = id,Status = status},
								 "api/Notification/UpdateStatus",
								 clientId,
								 clientKey);
			
			if (ret != null && ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static long UpdateNotificationStatus(APIUpdateNotificationStatus req, long myuid, byte[] sesskey)
		{
			// Returns the raw code: 0 on success, -1 after failed retries or an HTTP error status,
			// otherwise the server's code.
			APICommonResponse ret = SendJson(req, "api/Notification/UpdateStatus", myuid, sesskey);
			return ret.ErrorCode;
		}

		public static long SendReadStatus(string lis, long myuid, byte[] sesskey)
		{
			// lis is sent as a JSON string literal, and the code is returned without throwing.
			var ret = SendJson(lis, "api/Message/Read", myuid, sesskey);
			return ret.ErrorCode;
		}

		public static long DeleteMessage(long instancereceivetime, long myuid, byte[] sesskey)
		{
			// The id is sent as a bare JSON number, and the code is returned without throwing.
			var ret = SendJson(instancereceivetime, "api/Message/Delete", myuid, sesskey);
			return ret.ErrorCode;
		}

		public static List<APIUserFigure> GetUsersFigure(long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson("", "api/Account/GetUsersFigure", myuid, sesskey);

			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<APIUserFigure>>(ret.Results);
		}

		public static List<APIUserFigure> GetUserFigure(long uid, UidType ty, long myuid, byte[] sesskey)
		{
			// ty says how the server should read Id; both values pass through unchanged.
			APICommonResponse ret = SendJson(new APIReqUserFigure
			{
				Id = uid,
				IdType = ty,
			}, "api/Account/GetUserFigure", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<List<APIUserFigure>>(ret.Results);
		}

		public static void SetUserRemarkName(long uid, UidType ty, string naem, long myuid, byte[] sesskey)
		{
			// Like GetUserFigure, the request carries the Id and its type, plus the new name.
			APICommonResponse ret = SendJson(new APIReqSetUserRemarkName
			{
				Id = uid,
				IdType = ty,
				Name = naem,
			}, "api/Account/SetUserRemarkName", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}
        
		public static void UserFigureSetUserShowDisplayName(long uid, UidType ty, byte showDisplayName, long myuid, byte[] sesskey)
		{
			// The flag is a byte and is sent through as-is.
			APICommonResponse ret = SendJson(new APIReqSetUserShowDisplayName
			{
				Id = uid,
				IdType = ty,
                ShowDisplayName = showDisplayName,
			}, "api/Account/SetUserShowDisplayName", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}


		public static void UserFigureSetUserMuted(long uid, UidType ty, byte Muted, long myuid, byte[] sesskey)
		{
			// The flag is a byte and is sent through as-is.
			APICommonResponse ret = SendJson(new APIReqSetUserMute
			{
				Id = uid,
				IdType = ty,
                Muted = Muted,
			}, "api/Account/SetUserMuted", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static void ChatGroupSetUserNickName(long gid, string displayName, long myuid, byte[] sesskey)
		{
			var ret = SendJson(new APIChatGroupSetUserDisplayName()
			{
				Gid = gid,
				DisplayName = displayName
			}, "api/GroupChat/SetUserNickName", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}
		public static void SetChatGroupDisplayName(long gid, string displayName, long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson(new APIChatGroupSetDisplayName()
			{
				Gid = gid,
				DisplayName = displayName
			}, "api/GroupChat/SetDisplayName", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static void ChatGroupSetMuted(long gid, bool muteButAdmin, List<Tuple<int, int>> muteUtcTime, long myuid, byte[] sesskey)
		{
			// Newtonsoft writes each Tuple as an object with Item1 and Item2 properties. The list
			// order is kept.
			APICommonResponse ret = SendJson(new APIChatGroupUpdateMute()
			{
				Gid = gid,
				MuteButAdmin = muteButAdmin,
				MuteUtcTime = muteUtcTime,
			}, "api/GroupChat/UpdateMuteSetting", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static void ChatGroupSetReject(long gid, bool rejectButAdmin, long myuid, byte[] sesskey)
		{
			APICommonResponse ret = SendJson(new APIChatGroupUpdateReject()
			{
				Gid = gid,
				RejectButAdmin = rejectButAdmin,
			}, "api/GroupChat/UpdateRejectSetting", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static void ChatGroupSetAddUserPolicy(long gid, bool rejectButAdmin, long myuid, byte[] sesskey)
		{
			// true sends RequireVerifyJoin and false sends DirectJoin.
			APICommonResponse ret = SendJson(new APIChatGroupUpdateAddUserPolicy()
			{
				Gid = gid,
				AddUserPolicy = (rejectButAdmin?AddUserPolicy.RequireVerifyJoin: AddUserPolicy.DirectJoin),
			}, "api/GroupChat/UpdateAddUserPolicy", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}
		}

		public static APIGroupChatSettings ChatGroupGetSetting(long gid, long myuid, byte[] sesskey)
		{
			// Like GetGroupChatInfo, the id is sent as a quoted JSON string, but here a gid of 0
			// is not rejected locally.
			APICommonResponse ret = SendJson(gid.ToString(), "api/GroupChat/GetSetting", myuid, sesskey);
			if (ret.ErrorCode != 0)
			{
				throw new ChatClientException(ret.ErrorCode, ret.ErrorMessage);
			}

			return JsonConvert.DeserializeObject<APIGroupChatSettings>(ret.Results);
		}
	}

}
