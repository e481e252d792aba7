/*
 * Tests the chat library directly: ViewModelClient for login and messaging, WebApis for account
 * and contact calls, against a StubServer started per test. TestDevice gives each client its
 * config text, a data folder of its own and a device id. ChatTests keeps every device and client
 * it makes, so Dispose can close the clients, stop the server and then delete the folders. WaitFor
 * and MakeFriends are internal and are reused by the app-level tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using AccessPoint.API.Models;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Interfaces;
using Bellanex.Stubs.Server;
using Xunit;

// WebApis is process-wide: the tests that use it run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bellanex.Tests
{
    /// <summary>
    /// The host's part, as the app's AndroidConfig does it: the device's data folder,
    /// connection.data pointing at this test's server, the device info
    /// </summary>
    class TestDevice : IPlatformInfo
    {
        readonly string _config;
        /// <summary>
        /// A new Guid per device keeps every client's data folder apart.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "bellanex-" + Guid.NewGuid().ToString("N"));

        public TestDevice(string config)
        {
            _config = config;
            Directory.CreateDirectory(Root);
        }

        public string GetClientConfig() => _config;
        public string GetRootFolder() => Root;
        /// <summary>
        /// The device id is the folder's name, so each device has its own id.
        /// </summary>
        public ClientDeviceInfo GetClientDeviceInfo() => new ClientDeviceInfo { DeviceID = Path.GetFileName(Root), Platform = "Test" };
    }

    /// <summary>
    /// Login, messages and the web API's session, through ViewModelClient and WebApis against the server stand-in
    /// </summary>
    public class ChatTests : IDisposable
    {
        readonly StubServer _server;
        readonly string _config;
        readonly StringWriter _console = new StringWriter();
        readonly List<TestDevice> _devices = new List<TestDevice>();
        readonly List<ViewModelClient> _clients = new List<ViewModelClient>();

        public ChatTests()
        {
            _server = StubServer.Start(0, 0);
            _server.Output = TextWriter.Synchronized(_console);
            // The same connection config the app reads, built from the ports the started server
            // reports.
            _config = $"<ClientConfig><ServerAddressList><string>127.0.0.1</string></ServerAddressList><Port>{_server.ChatPort}</Port><APIPort>{_server.ApiPort}</APIPort></ClientConfig>";
            // as the app's ConfigHelpers.InitClient
            global::Chat.Common.MsgPackInit.Init();
            // Calls made before login go to the not-logged-in API server named in the config.
            WebApis.InitWebAPI(ClientConfig.LoadFromString(_config).GetNotLoggedInAPIServer());
        }

        public void Dispose()
        {
            // Clients are closed before the server stops.
            _clients.ForEach(c => c.Dispose());
            _server.Dispose();
            foreach (var d in _devices)
                try { Directory.Delete(d.Root, true); } catch (IOException) { }
        }

        /// <summary>The last text the server printed that matches, as a user reads it off the screen</summary>
        string Printed(string pattern) => Regex.Matches(_console.ToString(), pattern).Last().Groups[1].Value;

        void Register(string mobile, string password)
        {
            // GetCaptcha makes the server print a captcha, which Printed reads for the SMS
            // request; that request then prints the SMS code used to register.
            WebApis.GetCaptcha();
            WebApis.AccountSendRegisterSMS(Printed(@"captcha \w+: (\w+)"), mobile);
            WebApis.AccountRegister("User " + mobile, Printed($@"SMS code for {mobile}: (\d+)"), mobile, password);
        }

        ViewModelClient NewClient()
        {
            var device = new TestDevice(_config);
            _devices.Add(device);
            var vm = new ViewModelClient(device);
            _clients.Add(vm);
            return vm;
        }

        ViewModelClient LoggedIn(string mobile)
        {
            // The account must exist before the client connects.
            Register(mobile, "secret");
            var vm = NewClient();
            vm.Connect(mobile, "secret");
            return vm;
        }

        internal static void WaitFor(Func<bool> condition)
        {
            // Checks up to 200 times, 50 ms apart, for about 10 seconds in all.
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            // One last check after the loop, so a condition that came true late still passes and
            // one that never did fails.
            Assert.True(condition());
        }

        static bool HasMessage(ViewModelClient vm, long session, string text) =>
            vm.GetSessionMessages(session, UidType.NormalUser).Any(m => m.Content == text);

        /// <summary>The server's echo has replaced the sender's copy of the message</summary>
        static bool Sent(ViewModelClient vm, SQLiteChatMessage m) =>
            vm.GetMessageByClientTrackId(m.ClientTrackID) is SQLiteChatMessage x && x.Status != (int)MessageStatus.Sending;

        /// <summary>a asks b to be friends, b accepts the request it received</summary>
        internal static void MakeFriends(ViewModelClient a, ViewModelClient b, string bMobile)
        {
            // a's request is sent with a's own session.
            WebApis.RequestAddContact(bMobile, "hello", a.Uid, a.SessionKey);
            WaitFor(() => b.GetPendingFriendRequestsList().Any(r => r.Uid == a.Uid));
            // The request's InstanceReceiveTime tells the server which request b agrees to.
            var request = b.GetPendingFriendRequestsList().First(r => r.Uid == a.Uid);
            WebApis.AgreeAddContact(a.Uid, request.InstanceReceiveTime, b.Uid, b.SessionKey);
        }

        [Fact]
        public void Login_RefusesAWrongPassword_AcceptsTheRightOne()
        {
            Register("13800000001", "secret");
            var vm = NewClient();

            // A wrong password makes Connect throw, and the test checks the refusal's HResult.
            var refused = Assert.Throws<ChatClientException>(() => vm.Connect("13800000001", "wrong"));
            Assert.Equal(6, refused.HResult);

            vm.Connect("13800000001", "secret");
            Assert.True(vm.HasLoggedIn());
        }

        [Fact]
        public void AStaleCachedServerAddress_FallsBackToTheHost_AndTheCacheIsDropped()
        {
            Register("13800000008", "secret");
            var vm = NewClient();
            var cached = ClientConfig.LoadFromString(_config);
            cached.PreferredServer.Add("127.0.0.2"); // nothing listens there
            // A connection.data file in the device's folder is where the client finds the cached
            // address list.
            string file = Path.Combine(_devices.Last().Root, "connection.data");
            cached.Save(file);

            // Connecting still succeeds after the cached address fails.
            vm.Connect("13800000008", "secret");

            Assert.True(vm.HasLoggedIn());
            // After the fallback the cached file is deleted.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void Registration_NeedsTheSmsCodeTheServerSent()
        {
            WebApis.GetCaptcha();
            WebApis.AccountSendRegisterSMS(Printed(@"captcha \w+: (\w+)"), "13800000002");
            string code = Printed(@"SMS code for 13800000002: (\d+)");

            // The typed code always differs from the real one, so registering with it must throw.
            Assert.Throws<ChatClientException>(() => WebApis.AccountRegister("Ann", code == "000000" ? "111111" : "000000", "13800000002", "secret"));
            WebApis.AccountRegister("Ann", code, "13800000002", "secret");

            // Connecting shows that the account was created with the real code.
            NewClient().Connect("13800000002", "secret");
        }

        [Fact]
        public void TextMessages_ReachTheOtherUser_AndStandInBothSessions()
        {
            var a = LoggedIn("13800000003");
            var b = LoggedIn("13800000004");
            MakeFriends(a, b, "13800000004");

            var hello = a.PreparePostMessage("hello b", b.Uid);
            a.PostMessageAsync(hello);
            WaitFor(() => HasMessage(b, a.Uid, "hello b"));
            // Once the server has echoed the message, the sender's own session holds it too.
            WaitFor(() => Sent(a, hello));
            Assert.True(HasMessage(a, b.Uid, "hello b"));

            b.PostMessageAsync(b.PreparePostMessage("hello a", a.Uid));
            WaitFor(() => HasMessage(a, b.Uid, "hello a"));
            Assert.True(HasMessage(b, a.Uid, "hello a"));
        }

        [Fact]
        public void AMessageSentWhileOffline_ArrivesAtTheNextLogin()
        {
            var a = LoggedIn("13800000005");
            var b = LoggedIn("13800000006");
            MakeFriends(a, b, "13800000006");
            // The saved login lets the parameterless Connect below log in again.
            b.SaveLogin("13800000006", "secret");
            b.Disconnect();

            var m = a.PreparePostMessage("while you were away", b.Uid);
            a.PostMessageAsync(m);
            // The server accepts the message while b is offline, and b does not have it yet.
            WaitFor(() => Sent(a, m));
            Assert.False(HasMessage(b, a.Uid, "while you were away"));

            b.Connect(); // the saved login
            WaitFor(() => HasMessage(b, a.Uid, "while you were away"));
        }

        [Fact]
        public void WebCalls_NeedTheSession()
        {
            var a = LoggedIn("13800000007");

            // A group with no members listed still gets a non-zero id.
            var group = a.CreateGeneralGroup("Team", new List<APICreateGroupChatItem>());
            Assert.NotEqual(0, group.GID);
            // The user's barcode link begins with the user link prefix.
            Assert.StartsWith("https://bellanex.com/u/", a.GenerateUserBarcode().Result.Item1);

            // Called through WebApis with no session key, the same request is refused with this
            // exact message.
            var refused = Assert.Throws<ChatClientException>(() => WebApis.GroupChatCreate("Team", new List<APICreateGroupChatItem>(), (int)ChatGroupType.Normal, 0, 0, null));
            Assert.Equal("尚未登录，请稍后再试，如问题依旧，请升级客户端", refused.Message);
        }
    }
}
