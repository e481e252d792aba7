/*
 * Tests the Me tab of the Android client and what opens from it: the profile card and nickname,
 * logout, the push switch, about, notifications, the scratch pad log and the update check. Most
 * tests log in through LoggedInOnMeTab and then pick OptionsList rows by index, so they depend on
 * the row order: 1 nickname, 2 about, 3 settings, 4 logout. Server effects are checked through
 * WebApis. Failures are forced by disposing _server, and StubServer instances stand up update
 * servers on local ports.
 */
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Stubs.Server;
using JPush.Xamarin;
using Xunit;
using ChatActivity = Bellanex.Client.AndroidClient.Activities.Chat;

namespace Bellanex.Tests
{
    /// <summary>
    /// As a user does them: the Me tab, settings, about, notifications and push, the update check, the scratch pad (the app's log)
    /// </summary>
    public class MeSettingsAboutPushUpdateTests : AppTestBase
    {
        void LoggedInOnMeTab(string mobile)
        {
            LoggedIn(mobile);
            _device.Menu("DashboardNavMe");
        }

        /// <summary>
        /// The found view is cast to TextView, so a view of another kind throws.
        /// </summary>
        string Shown(string id) => ((TextView)_device.Find(id)).Text;

        [Fact]
        public void Me_ShowsTheCard_ChangesTheNickname_AndLogsOutToTheLoginScreen()
        {
            LoggedInOnMeTab("13800000251");
            // A new user's nickname defaults to "User " plus the mobile number. The test waits
            // because the nickname may load after the tab opens.
            Assert.True(_device.WaitFor(() => Shown("ProfileNickname") == "User 13800000251"));
            Assert.Equal("13800000251", Shown("ProfileMobile"));

            _device.TapItem("OptionsList", 1);
            _device.Type("Editor", "Amy");
            _device.Tap("Confirm");
            Assert.Equal("Amy", Shown("ProfileNickname"));
            // The new name is checked on the server as well as on the screen.
            Assert.Equal("Amy", WebApis.GetMyUserInfo(Main.Client.Uid, Main.Client.SessionKey).DisplayName);

            _device.TapItem("OptionsList", 4);
            _device.Tap("OK");
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("You have been logged out.")));
            _device.Tap("Confirm");
            Assert.IsType<AccountLogin>(_device.CurrentActivity);
            // A relaunch on the same phone after logout stays on the login screen.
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
            // JPushInterface.IsStopped shows the switch paused push.
            Assert.True(JPushInterface.IsStopped);

            Launch(); // the same phone again
            // The switch is stored as EnablePush in Main.Settings with a default of true, and it
            // still reads false after the relaunch.
            Assert.False(Main.Settings.GetBoolean("EnablePush", true));
            _device.Menu("DashboardNavMe");
            _device.TapItem("OptionsList", 3);
            // The switch is shown off after the restart; tapping it again resumes push.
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

        [Fact]
        public void Notifications_AMessageWhileTheAppIsAwayIsNotified_AndTappingItOpensTheChat()
        {
            Launch();
            Register("13800000291", "secret");
            LogIn("13800000291", "secret");
            var bob = OtherUser("13800000292");
            ChatTests.MakeFriends(bob, Main.Client, "13800000291");
            _device.Idle();
            _device.Back(); // the app leaves the screen

            bob.PostMessageAsync(bob.PreparePostMessage("are you there?", Main.Client.Uid));
            // Exactly one notification must arrive. Its title is the sender's name and its text is
            // the message.
            Assert.True(_device.WaitFor(() => _device.Notifications.Count == 1));
            Assert.Equal("User 13800000292: are you there?", _device.Notifications[0].Title + ": " + _device.Notifications[0].Text);
            _device.TapNotification(0);
            Assert.Equal("User 13800000292", Assert.IsType<ChatActivity>(_device.CurrentActivity).SupportActionBar.Title);
            // Opening the chat from the notification clears it.
            Assert.Empty(_device.Notifications);
        }

        [Fact]
        public void ScratchPad_ShowsTheLinesTheLibraryLogged_AndSaysWhenThereAreNone()
        {
            LoggedInOnMeTab("13800000311");
            _device.Menu("menuDebugLog");
            // With no log lines, the pad shows the empty-log text from resources.
            Assert.Equal(_device.Resources.String(Resource.String.scratchPad_emptyLog), Shown("LogsText"));
            _device.Back();

            _server.Dispose(); // the server unreachable
            _device.TapItem("OptionsList", 1);
            _device.Type("Editor", "Amy");
            _device.Tap("Confirm");
            _device.Menu("menuDebugLog");
            Assert.IsType<ScratchPad>(_device.CurrentActivity);
            // The failed nickname save is logged with its level, its class and the JSON body it
            // tried to send, including the uid.
            Assert.Contains("|ERROR|Bellanex.ChatClient.WebApis|Error sending JSON object: {\"Uid\":" + Main.Client.Uid + ",\"DisplayName\":\"Amy\"}", Shown("LogsText"));
        }

        [Fact]
        public void UpdateCheck_OffersANewerVersionWithItsNotesAndLink_AndNothingForTheSame()
        {
            Launch();
            Register("13800000301", "secret");
            // A stub update server reports the app's own version, so login reaches the dashboard
            // with no dialog.
            using (var same = StubServer.Start(0, 0, _device.VersionName, "http://example.com/old.apk"))
            {
                // Hosts maps the update host name to the local stub's port.
                _device.Hosts["chat.updates.example"] = "127.0.0.1:" + same.ApiPort;
                LogIn("13800000301", "secret");
                Assert.IsType<Dashboard>(_device.CurrentActivity);
                Assert.Null(_device.CurrentDialog);
            }

            // The user logs in again on another phone, this time against a stub offering version
            // 9.1.
            Launch("other phone");
            using (var newer = StubServer.Start(0, 0, "9.1", "http://example.com/new.apk", "Faster sync."))
            {
                _device.Hosts["chat.updates.example"] = "127.0.0.1:" + newer.ApiPort;
                LogIn("13800000301", "secret");
                Assert.True(_device.WaitFor(() => _device.CurrentDialog != null));
                // The dialog text joins the version, the notes and the link.
                Assert.Contains("-- dialog \"Update available\": Version 9.1 is out. Faster sync. http://example.com/new.apk", _device.Screen());
            }
        }
    }
}
