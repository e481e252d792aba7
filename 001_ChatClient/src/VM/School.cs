/*
 * Local SQLite row for a school keyed by SchooldID. The web response fills roles but leaves Avatar
 * unset, while app-link group info fills the avatar, leaves roles at their default and maps a
 * missing id to -1.
 */
using SQLite;
using Bellanex.Interfaces;
using AccessPoint.API.Models;


namespace Bellanex.ChatClient.VM
{
	[Table("School")]
	public class School
	{
		[PrimaryKey]
		public long SchooldID { get; set; }
		public string DisplayName { get; set; }
		public UserRoleInSchool Roles { get; set; }

		public string Avatar { get; set; }

		public static School FromWebResponse(APISchool response)
		{
			return new School()
			{
				SchooldID = response.SchoolID,
				DisplayName = response.DisplayName,
				Roles = response.Roles
			};
		}

		public static School FromAppLink(AppLink.AppLink_ChatGroupInfo_V2 info)
		{
			return new School()
			{
				SchooldID = info.School_ID ?? -1,
				DisplayName = info.School_Name,
				Avatar = info.School_Avatar
			};
		}
	}
}
