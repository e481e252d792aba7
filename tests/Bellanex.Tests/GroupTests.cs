/*
 * Tests the group screens of the Android client. The app's user acts on the simulated device,
 * while two friends, bob and carol, act and are checked through their own library clients.
 * LoggedInWithFriends sets up all three users and waits until both friendships reach the app
 * user's contacts. OpenGroupInfo waits for a group message in the conversation list, then moves to
 * the group's info screen. Checks on the members' side poll with ChatTests.WaitFor, because group
 * changes reach other members asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AccessPoint.API.Models;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Interfaces;
using Xunit;
using ChatActivity = Bellanex.Client.AndroidClient.Activities.Chat;

namespace Bellanex.Tests
{
    /// <summary>
    /// As a user does them: create a group and add members, the group's info, manage a group; the other members through the library
    /// </summary>
    public class GroupTests : AppTestBase
    {
        /// <summary>The app's user logged in on the dashboard, with two friends through the library</summary>
        (ViewModelClient, ViewModelClient) LoggedInWithFriends(string mobile, string bobMobile, string carolMobile)
        {
            LoggedIn(mobile);
            var bob = OtherUser(bobMobile);
            ChatTests.MakeFriends(bob, Main.Client, mobile);
            var carol = OtherUser(carolMobile);
            ChatTests.MakeFriends(carol, Main.Client, mobile);
            // Waits until both friends are in the app user's contact list; the count of exactly 2
            // expects a new user to start with none.
            ChatTests.WaitFor(() => Main.Client.GetContactsList().Count() == 2);
            return (bob, carol);
        }

        /// <summary>The group's chat opened from the conversation list, then its info</summary>
        void OpenGroupInfo(string lastMessage)
        {
            // The message text is both what is awaited and what is tapped, so it must appear on
            // the screen only in that conversation.
            Assert.True(_device.WaitFor(() => _device.Screen().Contains(lastMessage)));
            _device.Tap(lastMessage);
            _device.Menu("SessionInfo");
            Assert.IsType<GroupInfo>(_device.CurrentActivity);
        }

        [Fact]
        public void CreateGroup_WithTwoContacts_OpensInChat_AndAnEmptyChoiceIsRefused()
        {
            var (bob, carol) = LoggedInWithFriends("13800000181", "13800000182", "13800000183");
            _device.Menu("menuCreateGroup");
            Assert.IsType<CreateGroup>(_device.CurrentActivity);
            // Done throws ArgumentException before any name or member is chosen, and no group is
            // made.
            Assert.Throws<ArgumentException>(() => _device.Menu("CreateGroup_Done"));

            _device.Type("CreateGroupNameEditor", "Team");
            _device.TapItem("CreateGroupOptionsList", 0);
            // Searching "0183" narrows the choices to carol, so bob's row disappears; clearing the
            // search brings both back.
            _device.Type("SelectionSearch", "0183");
            Assert.DoesNotContain("User 13800000182", _device.Screen());
            _device.Type("SelectionSearch", "");
            _device.Tap("User 13800000182");
            _device.Tap("User 13800000183");
            _device.Menu("SelectionConfirm");
            // The invitation list fills after the selection is confirmed, so Done is tapped only
            // once it holds both picks.
            Assert.True(_device.WaitFor(() => ((CreateGroup)_device.CurrentActivity).CreateGroupInvitationsList.GetAdapter().ItemCount == 2));
            _device.Menu("CreateGroup_Done");

            Assert.IsType<ChatActivity>(_device.CurrentActivity);
            Assert.Equal("Team", ((ChatActivity)_device.CurrentActivity).SupportActionBar.Title);
            // The new group's id is read from the chat's intent extra, or -1 if the extra is
            // missing.
            var gid = _device.CurrentActivity.Intent.GetLongExtra(CreateGroup.ExtraGroupId, -1);
            // Both members' local caches must learn the group's name.
            ChatTests.WaitFor(() => bob.GetChatGroupInfoFromLocalCache(gid)?.Name == "Team" && carol.GetChatGroupInfoFromLocalCache(gid)?.Name == "Team");
        }

        [Fact]
        public void GroupInfo_MyNicknameIsSeenByAnotherMember_AndLeaving()
        {
            var (bob, carol) = LoggedInWithFriends("13800000191", "13800000192", "13800000193");
            // Bob creates the group with the app's user and carol. His message then makes the
            // group appear in the app's conversation list.
            var group = bob.CreateGeneralGroup("Club", new List<APICreateGroupChatItem> { new APICreateGroupChatItem { Uid = Main.Client.Uid }, new APICreateGroupChatItem { Uid = carol.Uid } });
            bob.PostMessageAsync(bob.PreparePostMessage("welcome", group.GID, UidType.ChatGroup));
            OpenGroupInfo("welcome");

            // Items are tapped by their localized text, taken from the app's resources.
            _device.Tap(_device.Resources.String(Resource.String.item_change_mygroupnickname));
            _device.Type("Editor", "Ace");
            _device.Tap(_device.Resources.String(Resource.String.dialog_button_confirm));
            // Carol must see the app user's group nickname, looked up with the group id.
            ChatTests.WaitFor(() => carol.GetUserDisplayName(Main.Client.Uid, group.GID, false) == "Ace");

            _device.Tap("LeaveGroupButton");
            _device.Tap(_device.Resources.String(Resource.String.dialog_button_confirm));
            Assert.IsType<Dashboard>(_device.CurrentActivity);
            // Bob's member list must no longer contain the app's user.
            ChatTests.WaitFor(() => bob.GetGroupMembersInfo(group.GID).All(m => m.Uid != Main.Client.Uid));
        }

        [Fact]
        public void ManageGroup_RemoveAndPromoteMembers_TheMuteScheduleIsSaved_AndThePictureShows()
        {
            var (bob, carol) = LoggedInWithFriends("13800000201", "13800000202", "13800000203");
            // The app's user creates this group, so the management steps below are done by the
            // creator.
            var group = Main.Client.CreateGeneralGroup("Crew", new List<APICreateGroupChatItem> { new APICreateGroupChatItem { Uid = bob.Uid }, new APICreateGroupChatItem { Uid = carol.Uid } });
            bob.PostMessageAsync(bob.PreparePostMessage("ahoy", group.GID, UidType.ChatGroup));
            OpenGroupInfo("ahoy");

            _device.Tap(_device.Resources.String(Resource.String.item_view_groupmembers));
            _device.Tap("User 13800000202");
            _device.Menu("MemberToggleAdmin");
            // Toggling admin on bob is confirmed from his own client.
            ChatTests.WaitFor(() => bob.GetGroupMemberInfo(group.GID, bob.Uid)?.IsAdmin == true);
            _device.Tap("User 13800000203");
            _device.Menu("MemberRemove");
            _device.Tap(_device.Resources.String(Resource.String.generic_yes));
            ChatTests.WaitFor(() => bob.GetGroupMembersInfo(group.GID).All(m => m.Uid != carol.Uid));

            _device.Back();
            _device.Tap(_device.Resources.String(Resource.String.item_view_grouppreferences));
            _device.Tap("GroupDNDOption/SwitchWidget");
            _device.Tap("GroupDNDSetTime");
            // The two time pickers come in turn, start and then end, giving a range from 22:00 to
            // 7:30 that crosses midnight.
            _device.Type("HH:MM", "22:00");
            _device.Tap("OK");
            _device.Type("HH:MM", "7:30");
            _device.Tap("OK");
            // The saved setting is read from the server with bob's session.
            var setting = WebApis.ChatGroupGetSetting(group.GID, bob.Uid, bob.SessionKey);
            Assert.True(setting.MuteButAdmin);
            // The expected UTC ranges come from Helpers.TimeSpanToUtc on the same local times, so
            // the check does not depend on the machine's time zone.
            Assert.Equal(Helpers.TimeSpanToUtc(new TimeSpan(22, 0, 0), new TimeSpan(7, 30, 0)).Select(t => (t.Item1, t.Item2)),
                setting.MuteUtcTime.Select(t => (t.FromMillisecond, t.ToMillisecond)));
            // The range is shown with two-digit hours, so 7:30 appears as 07:30.
            Assert.Contains("(22:00–07:30)", _device.Screen());

            // The group's picture: uploaded, then shown from its link
            PictureOnThePhone("Download/crest.png", 64, 48);
            // A 64×48 picture is picked and confirmed. The screen line must then report the same
            // size for the group icon view.
            _device.Tap("ChangeGroupIconButton");
            _device.Tap("Download/crest.png");
            _device.Menu("MI_Confirm");
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("#GroupIconImage AppCompatImageView  64×48 picture")));
        }
    }
}
