/*
 * Drives the Android app's school features through `_device`, while a second account acts through
 * `WebApis` or the chat client library. `OpenSchool` goes to Contacts → My schools, pulls to
 * reload from the server, waits for the school's name, opens it and checks that the overview
 * activity is showing. Each test checks both the screen and the server's view, querying `WebApis`
 * with the relevant user's uid and session key.
 */
using System;
using System.Linq;
using AccessPoint.API.Models;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;
using Xunit;
using ChatActivity = Bellanex.Client.AndroidClient.Activities.Chat;

namespace Bellanex.Tests
{
    /// <summary>
    /// As a user does them: schools and classes, enrolment, inviting teachers and making them admins; a teacher through the library
    /// </summary>
    public class SchoolTests : AppTestBase
    {
        /// <summary>Contacts → My schools, pulled from the server, then the school named</summary>
        void OpenSchool(string name)
        {
            _device.Menu("DashboardNavContacts");
            _device.Tap(_device.Resources.String(Resource.String.string_my_schools));
            // The pull forces a reload from the server; schools made through `WebApis` or the
            // client library do not otherwise reach the list this screen shows.
            _device.Pull("ReloadableTable");
            Assert.True(_device.WaitFor(() => _device.Screen().Contains(name)));
            _device.Tap(name);
            Assert.IsType<SchoolOverview>(_device.CurrentActivity);
        }

        [Fact]
        public void CreateSchool_AndAClassInIt_ListedUnderMySchools()
        {
            LoggedIn("13800000241");
            _device.Menu("menuCreateOrganization");
            _device.Type("CreateInstitutionSchoolName", "Riverside");
            _device.Menu("Done");
            Assert.IsType<SchoolOverview>(_device.CurrentActivity);
            // `Single` also checks that the new user owns exactly one school after this one
            // creation.
            var school = WebApis.GetSchoolList(Main.Client.Uid, Main.Client.SessionKey).Single();
            Assert.Equal("Riverside", school.DisplayName);

            _device.Menu("ClassAdd");
            _device.Type("CreateInstitutionClassName", "Class 1A");
            _device.Menu("Done");
            // Creating a class lands in its chat, whose action bar title is the class name.
            Assert.Equal("Class 1A", ((ChatActivity)_device.CurrentActivity).SupportActionBar.Title);
            Assert.Equal("Class 1A", WebApis.GetClassList(school.SchoolID, Main.Client.Uid, Main.Client.SessionKey).Single().ClassName);
            _device.Back();
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("0: Class 1A")));

            _device.Back();
            // Backing out and reopening through My schools shows the new school is listed there,
            // not only reached straight after creation.
            OpenSchool("Riverside");
        }

        [Fact]
        public void CreateSchool_WithAnEmptyName_IsRefused()
        {
            LoggedIn("13800000251");
            _device.Menu("menuCreateOrganization");
            // A whitespace-only name must be refused: `Done` throws and no school is stored on the
            // server.
            _device.Type("CreateInstitutionSchoolName", "   ");
            Assert.Throws<ArgumentException>(() => _device.Menu("Done"));
            Assert.Empty(WebApis.GetSchoolList(Main.Client.Uid, Main.Client.SessionKey));
        }

        [Fact]
        public void EnrolInAClass_MakesItAConversation()
        {
            LoggedIn("13800000261");
            var tom = OtherUser("13800000262");
            // Tom creates the school and class and adds the app user as a teacher, which is what
            // lets `OpenSchool` find Hilltop from the app user's side.
            long schoolId = WebApis.CreateSchool("Hilltop", tom.Uid, tom.SessionKey);
            var cls = WebApis.CreateClass("Class 2B", schoolId, tom.Uid, tom.SessionKey);
            WebApis.AddTeachers(schoolId, new() { Main.Client.Uid }, tom.Uid, tom.SessionKey);
            OpenSchool("Hilltop");

            _device.Tap("Class 2B");
            _device.Tap(_device.Resources.String(Resource.String.Fragment_School_Class_Enroll));
            Assert.Equal("Class 2B", ((ChatActivity)_device.CurrentActivity).SupportActionBar.Title);
            // An absent member record gives null through `?.`, which also fails `Assert.True`.
            Assert.True(Main.Client.GetGroupMemberInfo(cls.GroupChatID, Main.Client.Uid)?.IsAdmin);
            _device.Back();
            // Three backs leave the class chat, the class and the school, returning to the
            // dashboard, where Home should list the class as a conversation.
            _device.Back();
            _device.Back();
            _device.Menu("DashboardNavHome");
            Assert.True(_device.WaitFor(() => _device.Screen().Contains(": Class 2B | ")));
        }

        [Fact]
        public void InviteATeacher_FromMyContacts_ThenMakeThemAdmin()
        {
            LoggedIn("13800000271");
            var tom = OtherUser("13800000272");
            ChatTests.MakeFriends(tom, Main.Client, "13800000271");
            // This time the app user creates the school through the client library, so the app
            // must load it from the server.
            long schoolId = Main.Client.CreateSchool("Lakeside").SchooldID;
            OpenSchool("Lakeside");

            _device.Menu("SchoolNavTeachers");
            _device.Menu("MembersAdd");
            _device.TapItem("CreateGroupOptionsList", 0);
            _device.Tap("User 13800000272");
            _device.Menu("SelectionConfirm");
            _device.Menu("done");
            // The snackbar text is the success string formatted with 1, the number of teachers
            // just added.
            Assert.True(_device.WaitFor(() => _device.Snackbar?.Text == _device.Resources.String(Resource.String.create_group_successfully, new object[] { 1 })));
            _device.Tap(_device.Resources.String(Resource.String.got_it));
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("User 13800000272")));

            _device.Tap("User 13800000272");
            _device.Menu("TeacherToggleAdmin");
            // Polls Tom's own school list until his `Roles` value has the 8 bit set; the row on
            // screen should then read School admin.
            ChatTests.WaitFor(() => ((int)WebApis.GetSchoolList(tom.Uid, tom.SessionKey).Single().Roles & 8) == 8);
            Assert.True(_device.WaitFor(() => _device.Screen().Contains("User 13800000272 | 138 0000 0272 | School admin")));
        }
    }
}
