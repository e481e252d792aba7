using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Host;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Stubs.Server;
using Xunit;

namespace Bellanex.Tests
{
    /// <summary>
    /// Jobs 1-4 as a user does them: the app started from its launcher on the Android stand-in, against this test's server stand-in
    /// </summary>
    public class AppTests : IDisposable
    {
        readonly StubServer _server = StubServer.Start(0, 0);
        readonly StringWriter _console = new StringWriter();
        readonly string _root = Path.Combine(Path.GetTempPath(), "bellanex-app-" + Guid.NewGuid().ToString("N"));
        Device _device;

        public AppTests()
        {
            _server.Output = TextWriter.Synchronized(_console);
            // The app's Assets with connection.data pointing at this test's server, as the device's AssetsDir
            Directory.CreateDirectory(Path.Combine(_root, "Assets"));
            File.WriteAllText(Path.Combine(_root, "Assets", "connection.data"),
                $"<ClientConfig><ServerAddressList><string>127.0.0.1</string></ServerAddressList><Port>{_server.ChatPort}</Port><APIPort>{_server.ApiPort}</APIPort></ClientConfig>");
        }

        public void Dispose()
        {
            Main.Client?.Dispose();
            _server.Dispose();
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        /// <summary>Starts the app from the launcher on the phone that keeps its data in the folder named (the app that ran before it ends)</summary>
        void Launch(string phone = "phone")
        {
            Main.Client?.Dispose();
            _device = new Device(typeof(Main).Assembly, Path.Combine(_root, phone)) { AssetsDir = Path.Combine(_root, "Assets") };
            _device.Hosts["chat.updates.example"] = "127.0.0.1:" + _server.ApiPort;
            _device.Launch();
        }

        /// <summary>The last text the server printed that matches, as a user reads it off the phone or the captcha</summary>
        string Printed(string pattern) => Regex.Matches(_console.ToString(), pattern).Last().Groups[1].Value;

        /// <summary>An account made on the server before the job (the app's WebApis point at it once the app runs)</summary>
        void Register(string mobile, string password)
        {
            WebApis.GetCaptcha();
            WebApis.AccountSendRegisterSMS(Printed(@"captcha \w+: (\w+)"), mobile);
            WebApis.AccountRegister("User " + mobile, Printed($@"SMS code for {mobile}: (\d+)"), mobile, password);
        }

        void LogIn(string mobile, string password)
        {
            _device.Type("LoginUsername", mobile);
            _device.Type("LoginPassword", password);
            _device.Tap("LoginButton");
        }

        [Fact]
        public void Start_OpensTheLoginScreen_AndWithASavedLoginTheDashboardConnected()
        {
            Launch();
            Assert.IsType<AccountLogin>(_device.CurrentActivity);
            Register("13800000011", "secret");
            LogIn("13800000011", "secret");

            Launch(); // the same phone again
            Assert.IsType<Dashboard>(_device.CurrentActivity);
            Assert.True(Main.Client.HasLoggedIn());
        }

        [Fact]
        public void Login_ShowsTheErrorForAWrongPassword_AndOpensTheDashboardWithTheRightOne()
        {
            Launch();
            Register("13800000012", "secret");

            LogIn("13800000012", "wrong");
            Assert.IsType<AccountLogin>(_device.CurrentActivity);
            Assert.Equal("用户名或密码错误", _device.Snackbar?.Text);

            LogIn("13800000012", "secret");
            Assert.IsType<Dashboard>(_device.CurrentActivity);
            Assert.True(Main.Client.HasLoggedIn());
        }

        [Fact]
        public void Register_RefusesAWrongSmsCode_AndTheNewAccountLogsIn()
        {
            Launch();
            _device.Tap("RegisterButton");
            _device.Type("RegisterUsername", "13800000013");
            _device.Type("RegisterCaptcha", Printed(@"captcha \w+: (\w+)"));
            _device.Tap("RegisterSMSButton");
            string code = Printed(@"SMS code for 13800000013: (\d+)");
            _device.Type("RegisterPassword", "secret");
            _device.Type("RegisterNickname", "Ann");

            _device.Type("RegisterTFA", code == "000000" ? "111111" : "000000");
            _device.Tap("RegisterButton");
            Assert.IsType<AccountRegister>(_device.CurrentActivity);
            Assert.Equal("短信验证码不正确", _device.Snackbar?.Text);

            _device.Type("RegisterTFA", code);
            _device.Tap("RegisterButton");
            Assert.IsType<Dashboard>(_device.CurrentActivity);
            Assert.True(Main.Client.HasLoggedIn());
        }

        [Fact]
        public void Recovery_ResetsThePassword_AndTheNewOneLogsIn()
        {
            Launch();
            Register("13800000014", "old secret");
            _device.Type("LoginUsername", "13800000014");
            _device.Tap("ResetButton");
            _device.Type("RecoveryCaptcha", Printed(@"captcha \w+: (\w+)"));
            _device.Tap("RecoverySMSButton");
            _device.Type("RecoveryTFA", Printed(@"SMS code for 13800000014: (\d+)"));
            _device.Type("RecoveryPassword", "new secret");
            _device.Tap("ResetButton");
            Assert.IsType<Dashboard>(_device.CurrentActivity);

            Launch("another phone");
            LogIn("13800000014", "old secret");
            Assert.Equal("用户名或密码错误", _device.Snackbar?.Text);
        }
    }
}
