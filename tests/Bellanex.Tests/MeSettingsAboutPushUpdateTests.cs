using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using JPush.Xamarin;
using Xunit;

namespace Bellanex.Tests
{
    /// <summary>
    /// Jobs 25-27, 29 and 30 as a user does them: the Me tab, settings, about, notifications and push, the update check
    /// </summary>
    public class MeSettingsAboutPushUpdateTests : AppTestBase
    {
        void LoggedInOnMeTab(string mobile)
        {
            Launch();
            Register(mobile, "secret");
            LogIn(mobile, "secret");
            _device.Menu("DashboardNavMe");
        }

        string Shown(string id) => ((TextView)_device.Find(id)).Text;

        [Fact]
        public void Me_ShowsTheCard_ChangesTheNickname_AndLogsOutToTheLoginScreen()
        {
            LoggedInOnMeTab("13800000251");
            Assert.True(_device.WaitFor(() => Shown("ProfileNickname") == "User 13800000251"));
            Assert.Equal("13800000251", Shown("ProfileMobile"));

            _device.TapItem("OptionsList", 1);
            _device.Type("Editor", "Amy");
            _device.Tap("Confirm");
            Assert.Equal("Amy", Shown("ProfileNickname"));
            Assert.Equal("Amy", WebApis.GetMyUserInfo(Main.Client.Uid, Main.Client.SessionKey).DisplayName);

            _device.TapItem("OptionsList", 4);
            _device.Tap("OK");
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("You have been logged out.")));
            _device.Tap("Confirm");
            Assert.IsType<AccountLogin>(_device.CurrentActivity);
            Launch(); // the same phone again
            Assert.IsType<AccountLogin>(_device.CurrentActivity);
        }

        [Fact]
        public void Settings_PushSwitchedOffPausesPush_AndIsKeptAfterARestart()
        {
            LoggedInOnMeTab("13800000261");
            _device.TapItem("OptionsList", 3);
            Assert.IsType<Settings>(_device.CurrentActivity);
            _device.Tap("Push notifications");
            Assert.True(JPushInterface.IsStopped);

            Launch(); // the same phone again
            Assert.False(Main.Settings.GetBoolean("EnablePush", true));
            _device.Menu("DashboardNavMe");
            _device.TapItem("OptionsList", 3);
            Assert.False(((CompoundButton)_device.Find("Push notifications")).Checked);
            _device.Tap("Push notifications");
            Assert.False(JPushInterface.IsStopped);
        }

        [Fact]
        public void About_ShowsTheAppNameEditionAndBuild()
        {
            LoggedInOnMeTab("13800000271");
            _device.TapItem("OptionsList", 2);
            Assert.Equal("Bellanex (Android, Student Version)", Assert.IsType<About>(_device.CurrentActivity).Title);
            Assert.Equal("Built for Android SDK 28, running on Stand-in", Shown("AboutApp"));
        }
    }
}
