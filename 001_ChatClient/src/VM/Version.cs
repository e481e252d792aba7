/*
 * Properties row keyed by the int Release, with one long value each for Database, Contacts, Groups
 * and Schools.
 */
using SQLite;

namespace Bellanex.ChatClient.VM
{
	[Table("Properties")]
	public class Version
	{
		/// <summary>
		/// 2.2.9改名为ClientAppRelease，用作类型码
		/// </summary>
		[PrimaryKey]
		public int Release { get; set; }
		public long Database { get; set; }
		public long Contacts { get; set; }
		public long Groups { get; set; }
		public long Schools { get; set; }
	}
}
