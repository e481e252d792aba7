using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Host;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient;
using Bellanex.Stubs.Server;
using Xunit;

namespace Bellanex.Tests
{
    /// <summary>
    /// The app started from its launcher on the Android stand-in, against this test's server stand-in
    /// </summary>
    public abstract class AppTestBase : IDisposable
    {
        protected readonly StubServer _server = StubServer.Start(0, 0);
        readonly StringWriter _console = new StringWriter();
        readonly string _root = Path.Combine(Path.GetTempPath(), "bellanex-app-" + Guid.NewGuid().ToString("N"));
        readonly List<TestDevice> _others = new List<TestDevice>();
        readonly List<ViewModelClient> _otherClients = new List<ViewModelClient>();
        protected Device _device;

        protected AppTestBase()
        {
            _server.Output = TextWriter.Synchronized(_console);
            // The app's Assets with connection.data pointing at this test's server, as the device's AssetsDir
            Directory.CreateDirectory(Path.Combine(_root, "Assets"));
            File.WriteAllText(Path.Combine(_root, "Assets", "connection.data"),
                $"<ClientConfig><ServerAddressList><string>127.0.0.1</string></ServerAddressList><Port>{_server.ChatPort}</Port><APIPort>{_server.ApiPort}</APIPort></ClientConfig>");
        }

        public virtual void Dispose()
        {
            Main.Client?.Dispose();
            NLog.LogManager.Configuration = null; // the app's log file goes with its phone
            _otherClients.ForEach(c => c.Dispose());
            _server.Dispose();
            foreach (var root in _others.Select(d => d.Root).Append(_root))
                try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>Starts the app from the launcher on the phone that keeps its data in the folder named (the app that ran before it ends)</summary>
        protected void Launch(string phone = "phone")
        {
            Main.Client?.Dispose();
            _device = new Device(typeof(Main).Assembly, Path.Combine(_root, phone)) { AssetsDir = Path.Combine(_root, "Assets") };
            _device.Hosts["chat.updates.example"] = "127.0.0.1:" + _server.ApiPort;
            // the library's file links at this test's server, as the device's -files does
            Helpers.UserFileStorage = $"http://127.0.0.1:{_server.ApiPort}/api/file/";
            Helpers.UserMediaFileStorage = $"http://127.0.0.1:{_server.ApiPort}/api/media/";
            _device.Launch();
        }

        /// <summary>The last text the server printed that matches, as a user reads it off the phone or the captcha</summary>
        protected string Printed(string pattern) => Regex.Matches(_console.ToString(), pattern).Last().Groups[1].Value;

        /// <summary>An account made on the server before the job (the app's WebApis point at it once the app runs)</summary>
        protected void Register(string mobile, string password)
        {
            WebApis.GetCaptcha();
            WebApis.AccountSendRegisterSMS(Printed(@"captcha \w+: (\w+)"), mobile);
            WebApis.AccountRegister("User " + mobile, Printed($@"SMS code for {mobile}: (\d+)"), mobile, password);
        }

        /// <summary>Another user, registered and logged in through the library on a phone of its own</summary>
        protected ViewModelClient OtherUser(string mobile)
        {
            Register(mobile, "secret");
            var device = new TestDevice(File.ReadAllText(Path.Combine(_root, "Assets", "connection.data")));
            _others.Add(device);
            var client = new ViewModelClient(device);
            _otherClients.Add(client);
            client.Connect(mobile, "secret");
            return client;
        }

        /// <summary>The app started, an account registered, and the user logged in on the dashboard</summary>
        protected void LoggedIn(string mobile)
        {
            Launch();
            Register(mobile, "secret");
            LogIn(mobile, "secret");
        }

        /// <summary>A blank PNG picture of the size given, put on the phone's storage (e.g. "DCIM/beach.png")</summary>
        protected static string PictureOnThePhone(string name, int width, int height)
        {
            var path = Path.Combine(Android.OS.Environment.Root, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
                Android.Graphics.Bitmap.CreateBitmap(width, height, Android.Graphics.Bitmap.Config.Argb8888).Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, stream);
            return path;
        }

        protected void LogIn(string mobile, string password)
        {
            _device.Type("LoginUsername", mobile);
            _device.Type("LoginPassword", password);
            _device.Tap("LoginButton");
        }
    }
}
