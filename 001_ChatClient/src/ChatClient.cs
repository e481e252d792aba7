/*
 * Owns one TCP session with the chat server. Connect picks a server, writes a Login frame and
 * waits synchronously for LoginResponse. It then starts a background reader that turns
 * SyncResponse and Error frames into OnNewEvent callbacks. Connection fields change only under
 * _sync, while sends use a snapshot of the current stream. Disconnect writes Logout, closes the
 * socket and joins the reader. The reader, when its stream ends or fails, tears down and raises
 * ShouldDisconnected only if its socket is still the current one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bellanex.Chat.Common.Protocol;
using Bellanex.Interfaces;

namespace Bellanex.ChatClient
{
    /// <summary>
    /// The arg value depends on the event type: a SyncResponseMessage for NewMessage, an
    /// ErrorProtocolMessage for Error, a ClientStatus for ClientStatusChanged, true for
    /// ShouldCleanIPCache, and null otherwise.
    /// </summary>
    public delegate void ChatClientEventHandler(ChatClient client, ClientEventType eventtype, object arg);

    /// <summary>
    /// 与聊天服务器的连接: 登录, 收发消息, 同步。事件在读线程上触发。
    /// </summary>
    public class ChatClient : IDisposable
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        const int ConnectTimeout = 5000;
        const int LoginTimeout = 10000;

        readonly ClientDeviceInfo _deviceInfo;
        /// <summary>
        /// Guards _tcp, _stream, _reader and status changes. ReadLoop also takes it to check
        /// whether its connection has been replaced.
        /// </summary>
        readonly object _sync = new object();
        TcpClient _tcp;
        Stream _stream;
        Thread _reader;

        public event ChatClientEventHandler OnNewEvent;

        public ClientConfig cfg { get; private set; }
        public IPAddress ConnectedServer { get; private set; }
        public long Uid { get; private set; }
        public byte[] SessionKey { get; private set; }
        public long DeviceID { get; private set; }
        public ClientStatus Status { get; private set; }

        public ChatClient(ClientDeviceInfo deviceInfo)
        {
            _deviceInfo = deviceInfo;
        }

        /// <summary>
        /// 连接并登录, 成功后由读线程推送消息。用户名或密码错误时抛出 HResult 为 6 的 ChatClientException。
        /// </summary>
        public void Connect(ClientConfig config, string user, string password, byte[] clientFlags, long lastMessageTimestamp)
        {
            // Called before taking _sync because Disconnect joins the old reader, and that reader
            // ends by locking _sync. Because locks are reentrant, joining while this thread held
            // the lock would hang forever.
            Disconnect();
            lock (_sync)
            {
                cfg = config;
                SetStatus(ClientStatus.Connecting);
                TcpClient tcp = null;
                Stream stream;
                try
                {
                    // May set ConnectedServer and raise ShouldCleanIPCache before login even
                    // starts.
                    tcp = OpenConnection(config);
                    FireEvent(ClientEventType.Connected, null);
                    stream = tcp.GetStream();
                    Frame.Write(stream, FrameKind.Login, new LoginMessage
                    {
                        UserName = user,
                        Password = password,
                        Flags = clientFlags,
                        LastTimestamp = lastMessageTimestamp,
                        Device = _deviceInfo?.DeviceID
                    });
                    // Bounds the wait for the login reply to 10 s. A timeout raises an
                    // IOException, which the catch below wraps as a connection failure.
                    stream.ReadTimeout = LoginTimeout;
                    var payload = Frame.Read(stream, out FrameKind kind);
                    // A null payload is treated as no answer, the same way ReadLoop treats null as
                    // the end of the stream.
                    if (payload == null || kind != FrameKind.LoginResponse)
                        throw new ChatClientException("登录失败：服务器没有响应");
                    var response = Frame.Body<LoginResponseMessage>(payload);
                    // A nonzero ErrCode becomes the exception's HResult through the (long, string)
                    // constructor, so callers can branch on it; for example 6 means wrong
                    // credentials.
                    if (response.ErrCode != 0)
                        throw new ChatClientException(response.ErrCode, response.ErrorMessage ?? "登录失败");
                    // After login the reader must block indefinitely waiting for pushes, so the
                    // login timeout is removed.
                    stream.ReadTimeout = Timeout.Infinite;
                    Uid = response.Uid;
                    SessionKey = response.SessionKey;
                    DeviceID = response.DeviceID;
                }
                catch (Exception ex)
                {
                    tcp?.Dispose();
                    SetStatus(ClientStatus.NotConnected);
                    // A ChatClientException already carries a message fit for the user and is
                    // rethrown unchanged. Any other error is wrapped with a generic message and
                    // kept as the inner exception.
                    if (ex is ChatClientException)
                        throw;
                    throw new ChatClientException("连接服务器失败，请稍后再试", ex);
                }
                // The fields are assigned only after a successful login, so Send and ReadLoop's
                // identity check never see a half-logged-in connection.
                _tcp = tcp;
                _stream = stream;
                FireEvent(ClientEventType.Loggedin, null);
                SetStatus(ClientStatus.Connected);
                // The thread captures the local tcp and stream rather than the fields, so it can
                // later tell by _tcp != tcp that it has been superseded. IsBackground means it
                // does not keep the process alive.
                _reader = new Thread(() => ReadLoop(tcp, stream)) { IsBackground = true, Name = "ChatClient" };
                _reader.Start();
            }
        }

        /// <summary>
        /// 先试缓存的首选服务器, 再试域名解析出的地址
        /// </summary>
        TcpClient OpenConnection(ClientConfig config)
        {
            // Collects the preferred IPs that were actually dialed so the DNS pass skips them.
            // Example: preferred [A] fails and DNS returns [A, B]; only B is dialed in the second
            // pass.
            var tried = new List<IPAddress>();
            foreach (var s in config.PreferredServer)
            {
                // Entries that do not parse are skipped without being recorded.
                if (!IPAddress.TryParse(s, out IPAddress ip))
                    continue;
                tried.Add(ip);
                var tcp = ServerConnetion.Open(ip, config.Port, ConnectTimeout);
                if (tcp != null)
                {
                    ConnectedServer = ip;
                    return tcp;
                }
            }
            foreach (var host in config.ServerAddressList)
            {
                // A null lookup result (failure or timeout) is treated as no addresses, and the
                // loop moves on to the next host.
                foreach (var ip in ServerConnetion.DNSLookup(host, ConnectTimeout) ?? new IPAddress[0])
                {
                    if (tried.Contains(ip))
                        continue;
                    var tcp = ServerConnetion.Open(ip, config.Port, ConnectTimeout);
                    if (tcp != null)
                    {
                        ConnectedServer = ip;
                        if (tried.Count > 0) //the cached addresses are stale
                            FireEvent(ClientEventType.ShouldCleanIPCache, true);
                        return tcp;
                    }
                }
            }
            // Reached when every candidate fails, and also when both address lists are empty.
            throw new ChatClientException("无法连接服务器，请检查网络");
        }

        void ReadLoop(TcpClient tcp, Stream stream)
        {
            Exception error = null;
            try
            {
                while (true)
                {
                    var payload = Frame.Read(stream, out FrameKind kind);
                    if (payload == null)
                        break;
                    // Frame kinds other than these two are read and dropped.
                    if (kind == FrameKind.SyncResponse)
                        FireEvent(ClientEventType.NewMessage, Frame.Body<SyncResponseMessage>(payload));
                    else if (kind == FrameKind.Error)
                        FireEvent(ClientEventType.Error, Frame.Body<ErrorProtocolMessage>(payload));
                }
            }
            catch (Exception ex)
            {
                // Kept only for the log line below. On a clean end of stream it stays null and the
                // warning carries no exception. An exception thrown by an event handler also lands
                // here and ends the loop.
                error = ex;
            }

            lock (_sync)
            {
                if (_tcp != tcp) //closed by Disconnect or a new Connect
                    return;
                // Closing and resetting the status happen under _sync, so a concurrent Connect or
                // Disconnect sees either the old connection or none.
                Close();
                SetStatus(ClientStatus.NotConnected);
            }
            Logger.Warn(error, "Chat connection lost.");
            // Raised after _sync is released. A handler on this thread may call Connect or
            // Disconnect, because Disconnect skips joining the current thread.
            FireEvent(ClientEventType.ShouldDisconnected, null);
        }

        public bool IsSocketConnected()
        {
            // TcpClient.Connected reflects the socket state as of the last I/O, not a live probe
            // of the server.
            return _tcp?.Connected ?? false;
        }

        public void PostMessage(SendMessage message)
        {
            Send(FrameKind.SendMessage, message);
        }

        /// <summary>
        /// The content is UTF-8 encoded and always sent as a PlainMessage. compositedType carries
        /// the CompositedMessageType value that tells the receiver how to parse the bytes.
        /// </summary>
        public void PostMessage(string content, long clientTrackId, long receiverId, byte receiverType, long routeBy, byte compositedType)
        {
            PostMessage(new SendMessage
            {
                ClientTrackID = clientTrackId,
                Type = (byte)ClientMessageType.PlainMessage,
                CompositedContent = compositedType,
                Content = Encoding.UTF8.GetBytes(content),
                ReceiverID = receiverId,
                ReceiverType = receiverType,
                RouteBy = routeBy
            });
        }

        /// <summary>
        /// 请求 [lowerBound, upperBound] 之间的消息, 由 NewMessage 事件返回 (后两个参数 ViewModelClient 传 0)
        /// </summary>
        public void SyncStatus(long lowerBound, long upperBound, int reserved1, int reserved2)
        {
            // Only the two bounds are sent; the last two parameters are not used.
            Send(FrameKind.SyncStatus, new SyncStatusMessage { LowerBound = lowerBound, UpperBound = upperBound });
        }

        void Send(FrameKind kind, object body)
        {
            // Reads _stream once into a local, so a concurrent Close that nulls the field cannot
            // change it between the null check and the write.
            var stream = _stream;
            if (stream == null)
                throw new IOException("尚未连接服务器");
            Frame.Write(stream, kind, body);
        }

        /// <summary>
        /// 注销并断开, 不触发 ShouldDisconnected; 返回时读线程的事件都已处理完
        /// </summary>
        public void Disconnect()
        {
            Thread reader;
            lock (_sync)
            {
                try
                {
                    // Logout is best effort. A write failure is only logged and the close still
                    // happens.
                    if (_stream != null)
                        Frame.Write(_stream, FrameKind.Logout, new Dictionary<string, object>());
                }
                catch (Exception ex)
                {
                    Logger.Warn(ex, "Error sending logout.");
                }
                Close();
                // Repeated Disconnect calls stay quiet because SetStatus fires only on an actual
                // change.
                SetStatus(ClientStatus.NotConnected);
                reader = _reader;
                _reader = null;
            }
            // Joined outside _sync because the reader locks _sync before it exits. The join is
            // skipped when called on the reader itself, since a thread joining itself never
            // returns.
            if (reader != null && reader != Thread.CurrentThread)
                reader.Join();
        }

        void Close()
        {
            // Disposing the socket unblocks the reader's pending Frame.Read. The reader then finds
            // _tcp changed and exits without raising ShouldDisconnected.
            _tcp?.Dispose();
            _tcp = null;
            _stream = null;
        }

        void SetStatus(ClientStatus status)
        {
            if (Status == status)
                return;
            Status = status;
            FireEvent(ClientEventType.ClientStatusChanged, status);
        }

        void FireEvent(ClientEventType type, object arg)
        {
            // Handlers run synchronously on the calling thread, so a slow handler delays the
            // reader's next frame.
            OnNewEvent?.Invoke(this, type, arg);
        }

        public void Dispose()
        {
            Disconnect();
        }
    }
}
