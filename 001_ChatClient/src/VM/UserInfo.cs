/*
 * Cached user profile keyed by Uid, built from the API user record or from a V2 app-link record.
 * DisplayName is computed and not stored.
 */
using SQLite;
using AccessPoint.API.Models;


namespace Bellanex.ChatClient.VM
{
	[Table("UserInfoCache")]
	public class UserInfo
	{
		[PrimaryKey]
		public long Uid { get; set; }
		public string Name { get; set; }

		[Ignore]
		public string DisplayName => (IsthereRemarkName ? RemarkName : OriginalDisplayName) ?? "Contoso用户";
		public bool IsthereRemarkName { get; set; }
		public string RemarkName { get; set; }
		public byte Mute { get; set; }
		public string OriginalDisplayName { get; set; }
		public string AvatarUri { get; set; }

		public long RouteBy { get; set; }

		public string PhoneticName { get; set; }

		public static UserInfo FromWebResponse(APIUserInfo response)
		{
			return new UserInfo()
			{
				Uid = response.Uid,
				Name = response.Name,
				OriginalDisplayName = response.DisplayName,
				AvatarUri = response.AvatarUri
			};
		}
		/// <summary>
		/// Name is set but OriginalDisplayName stays null, so DisplayName of such a row shows the
		/// default text until a remark or display name is filled in.
		/// </summary>
		public static UserInfo FromAppLink(AppLink.AppLink_UserInfo_V2 info)
		{
			
			return new UserInfo()
			{
				Name = info.UserName,
				Uid = info.User_ID,
				AvatarUri = info.Avatar
			};
		}
	}
}
