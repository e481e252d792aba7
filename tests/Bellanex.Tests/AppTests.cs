/*
 * Exercises the app's account screens on the test device against the stub server: launching,
 * logging in, registering and password recovery. Captcha and SMS codes are read with Printed from
 * the stub server's output, which returns the last match, so the step that makes the server print
 * a code has to come before the read. Launching again with the same phone name keeps that phone's
 * saved login, while another name starts with no data.
 */
using System;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using Xunit;

namespace Bellanex.Tests
{
    /// <summary>
    /// As a user does them: the app started from its launcher on the Android stand-in, against this test's server stand-in
    /// </summary>
    public class AppTests : AppTestBase
    {
        [Fact]
        public void Start_OpensTheLoginScreen_AndWithASavedLoginTheDashboardConnected()
        {
            Launch();
            // A first start with no saved login opens the login screen.
            Assert.IsType<AccountLogin>(_device.CurrentActivity);
            Register("13800000011", "secret");
            LogIn("13800000011", "secret");

            // The relaunch reuses the phone's folder, so the saved login skips the login screen.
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
            // A wrong password keeps the login screen, and the snackbar must show this exact error
            // text.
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
            _device.Tap("ResetButton"); // to the recovery screen, and from there on to registration
            _device.Tap("RegisterButton");
            Assert.IsType<AccountRegister>(_device.CurrentActivity);
            _device.Type("RegisterUsername", "13800000013");
            // The register screen has already asked for a captcha, and Printed takes the last one
            // the server printed.
            _device.Type("RegisterCaptcha", Printed(@"captcha \w+: (\w+)"));
            _device.Tap("RegisterSMSButton");
            string code = Printed(@"SMS code for 13800000013: (\d+)");
            _device.Type("RegisterPassword", "secret");
            _device.Type("RegisterNickname", "Ann");

            // The typed code always differs from the real one: 111111 when the code is 000000,
            // otherwise 000000.
            _device.Type("RegisterTFA", code == "000000" ? "111111" : "000000");
            _device.Tap("RegisterButton");
            Assert.IsType<AccountRegister>(_device.CurrentActivity);
            // The wrong code keeps the register screen and shows the SMS code error text.
            Assert.Equal("短信验证码不正确", _device.Snackbar?.Text);

            // Typing again replaces the field's text, so the retry sends the real code.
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
            // The username is typed only on the login screen here, unlike the second reset below,
            // which types RecoveryUsername itself.
            _device.Tap("ResetButton");
            _device.Type("RecoveryCaptcha", Printed(@"captcha \w+: (\w+)"));
            _device.Tap("RecoverySMSButton");
            _device.Type("RecoveryTFA", Printed(@"SMS code for 13800000014: (\d+)"));
            _device.Type("RecoveryPassword", "new secret");
            // The same ResetButton id submits the new password on the recovery screen, and a
            // successful reset logs the user in.
            _device.Tap("ResetButton");
            Assert.IsType<Dashboard>(_device.CurrentActivity);

            // A fresh phone has no saved login, so the old password has to be refused by the
            // server.
            Launch("another phone");
            LogIn("13800000014", "old secret");
            Assert.Equal("用户名或密码错误", _device.Snackbar?.Text);

            // reset again from the registration screen: the new password logs in all the same
            _device.Tap("RegisterButton");
            // From the register screen, ResetButton leads back to recovery.
            _device.Tap("ResetButton");
            _device.Type("RecoveryUsername", "13800000014");
            _device.Type("RecoveryCaptcha", Printed(@"captcha \w+: (\w+)"));
            _device.Tap("RecoverySMSButton");
            _device.Type("RecoveryTFA", Printed(@"SMS code for 13800000014: (\d+)"));
            _device.Type("RecoveryPassword", "third secret");
            _device.Tap("ResetButton");
            Assert.IsType<Dashboard>(_device.CurrentActivity);
        }
    }
}
