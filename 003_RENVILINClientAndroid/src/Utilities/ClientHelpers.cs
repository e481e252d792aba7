/*
 * Extension helpers on the view-model client: one adds invitees as teachers of a school and
 * reports how many were added, the other lists a group's members without the current user or
 * reserved IDs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Models;

namespace Bellanex.Client.AndroidClient.Utilities
{
    public static class ClientHelpers
    {
        public static async Task<int> AddInstructors(this ViewModelClient client, long schoolId, params Invitation[] invitees)
        {
            int count = 0;
            foreach (Invitation invitee in invitees)
            {
                try
                {
                    // Requests run one after another, and an invitee whose request throws is not
                    // counted, so the result is the number of successful requests, 0 for none.
                    await client.AccessPointClient.School.AddTeacherAsync(Invitation.ToAddInstructorRequest(invitee, schoolId))
                        .ConfigureAwait(false);
                    count++;
                }
                catch { }
            }

            return count;
        }

        public static List<GroupMember> GetOtherGroupMembers(this ViewModelClient client, long groupId) =>
            client.GetGroupMembersInfo(groupId).Where(x => x.Uid != client.Uid && x.Uid > MobileConst.ReservedUidRange).ToList();
    }
}
