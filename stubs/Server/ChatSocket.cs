// Stands in for the maker's chat server: the chat socket (TCP, frames of Bellanex.Chat.Common.Protocol):
// login, push of newer messages, relay to users and group members, sender echo, SyncStatus, logout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Bellanex.Chat.Common.Protocol;
using Bellanex.Interfaces;

namespace Bellanex.Stubs.Server
{
    class ChatSocket : IDisposable
    {
        readonly Store _store;
        readonly TcpListener _listener;

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public ChatSocket(Store store, int port)
        {
            _store = store;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "chat accept" }.Start();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    var c = new ChatConnection(_store, client);
                    new Thread(c.Run) { IsBackground = true, Name = "chat connection" }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { } // stopped before it listened
        }

        public void Dispose()
        {
            _listener.Stop();
            lock (_store)
            {
                foreach (var c in _store.Online.Values.SelectMany(l => l).ToList())
                    c.Close();
            }
        }
    }

    class ChatConnection
    {
        readonly Store _store;
        readonly TcpClient _client;
        readonly NetworkStream _stream;
        Account _me;
        byte[] _key;

        public ChatConnection(Store store, TcpClient client)
        {
            _store = store;
            _client = client;
            _stream = client.GetStream();
        }

        public void Send(FrameKind kind, object body)
        {
            try
            {
                Frame.Write(_stream, kind, body);
            }
            catch (Exception)
            {
                Close();
            }
        }

        public void Close()
        {
            lock (_store)
            {
                if (_me != null && _store.Online.TryGetValue(_me.Uid, out var l))
                    l.Remove(this);
            }
            _client.Close();
        }

        public void Run()
        {
            try
            {
                byte[] payload;
                while ((payload = Frame.Read(_stream, out var kind)) != null)
                {
                    lock (_store)
                    {
                        if (kind == FrameKind.Login)
                            Login(Frame.Body<LoginMessage>(payload));
                        else if (_me == null)
                            Send(FrameKind.Error, new ErrorProtocolMessage { ErrCode = 7, ErrorMessageInSimpleChinese = "尚未登录" });
                        else if (kind == FrameKind.SendMessage)
                            Relay(Frame.Body<SendMessage>(payload));
                        else if (kind == FrameKind.SyncStatus)
                        {
                            var s = Frame.Body<SyncStatusMessage>(payload);
                            SendRange(s.LowerBound, s.UpperBound);
                        }
                        else if (kind == FrameKind.Logout)
                        {
                            _store.Sessions.Remove(Convert.ToBase64String(_key));
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }
            Close();
        }

        void Login(LoginMessage login)
        {
            var ok = _store.Login(login.UserName, login.Password, login.Device);
            if (ok == null)
            {
                Send(FrameKind.LoginResponse, new LoginResponseMessage { ErrCode = 6, ErrorMessage = "用户名或密码错误" });
                _client.Close();
                return;
            }
            (_me, _key, long device) = ok.Value;
            Send(FrameKind.LoginResponse, new LoginResponseMessage { ErrCode = 0, Uid = _me.Uid, SessionKey = _key, DeviceID = device });
            if (!_store.Online.TryGetValue(_me.Uid, out var l))
                _store.Online[_me.Uid] = l = new List<ChatConnection>();
            l.Add(this);
            SendRange(login.LastTimestamp, Math.Max(_store.LastStampOf(_me.Uid), login.LastTimestamp));
        }

        /// <summary>Sends the user's messages in (lower, upper] as one SyncResponse</summary>
        void SendRange(long lower, long upper) => Send(FrameKind.SyncResponse,
            new SyncResponseMessage { LowerBound = lower, UpperBound = upper, Messages = _store.MessagesOf(_me.Uid, lower, upper) });

        void Relay(SendMessage m)
        {
            long me = _me.Uid;
            string content = Encoding.UTF8.GetString(m.Content ?? new byte[0]);
            if (m.Type == (byte)ClientMessageType.SystemMessage)
            {
                // Only to oneself: read status for one's other devices
                if (m.ReceiverID == me && m.ReceiverType == Store.UserType)
                    _store.Post(me, Store.UserType, me, Store.UserType, m.Type, m.CompositedContent, content, new[] { me });
                return;
            }

            if (_store.Tracked.TryGetValue((me, m.ClientTrackID), out var done))
            {
                // A retry of a message already handled: send its echo again
                SendRange(done.Msg.InstanceReceiveTime - 1, done.Msg.InstanceReceiveTime);
                return;
            }

            IEnumerable<long> audience;
            SystemNotificationSubTypes.ReceiverReject? reject = null;
            if (m.ReceiverType == Store.GroupType)
            {
                _store.Groups.TryGetValue(m.ReceiverID, out var g);
                if (g == null || !g.Members.ContainsKey(me))
                    reject = SystemNotificationSubTypes.ReceiverReject.UserNotInGroup;
                else if (g.RejectButAdmin && !g.IsAdmin(me))
                    reject = SystemNotificationSubTypes.ReceiverReject.GroupInMuteMode;
                audience = g?.Members.Keys.Append(me) ?? new[] { me };
            }
            else
            {
                if (!_store.Accounts.ContainsKey(m.ReceiverID) || !MayWrite(me, m.ReceiverID, m.RouteBy))
                    reject = SystemNotificationSubTypes.ReceiverReject.IAmNotReceiverFriend;
                audience = new[] { me, m.ReceiverID };
            }

            // A rejected message is kept for its sender alone: the echo ends the sender's retries, the rejection names it
            var s = _store.Post(me, Store.UserType, m.ReceiverID, m.ReceiverType, m.Type, m.CompositedContent, content,
                reject == null ? audience : new[] { me }, echo: true, clientTrackId: m.ClientTrackID);
            _store.Tracked[(me, m.ClientTrackID)] = s;
            if (reject != null)
                _store.Notify(me, Store.UserType, m.ReceiverID, m.ReceiverType, SystemNotificationType.Reject,
                    (long)reject.Value, $"{m.ClientTrackID} {s.Msg.InstanceReceiveTime}", new[] { me });
        }

        /// <summary>
        /// A user may write to a friend, to oneself, or along a route: a group both are in (RouteBy above 2^32,
        /// the group id in its low 32 bits), or a school (RouteBy) where one of them teaches
        /// </summary>
        bool MayWrite(long me, long to, long routeBy)
        {
            if (me == to || _store.Accounts[me].Friends.Contains(to))
                return true;
            if (routeBy > 0x100000000L)
                return _store.Groups.TryGetValue(routeBy & 0xFFFFFFFFL, out var g) && g.Members.ContainsKey(me) && g.Members.ContainsKey(to);
            return routeBy > 0 && _store.Schools.TryGetValue(routeBy, out var s) && (s.Roles.ContainsKey(me) || s.Roles.ContainsKey(to));
        }
    }
}
