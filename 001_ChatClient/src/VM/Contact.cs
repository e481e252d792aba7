/*
 * Cache row mapping a user Uid to a mobile number; FromWebResponse copies only those two values
 * from the API user record.
 */
using SQLite;
using AccessPoint.API.Models;

namespace Bellanex.ChatClient.VM
{
	[Table("Contacts")]
	public class ContactItem
	{
		[PrimaryKey]
		public long Uid { get; set; }

		public string MobilePhone { get; set; }

        public static ContactItem FromWebResponse(APIUserInfo user)
		{
			return new ContactItem()
			{
				Uid = user.Uid,
				MobilePhone = user.MobileNum
			};
		}
	}
}
