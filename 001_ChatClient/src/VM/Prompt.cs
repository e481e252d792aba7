/*
 * Table of counts keyed by Catalog, holding one PromptNumber per catalog value.
 */
using SQLite;

namespace Bellanex.ChatClient.VM
{
	[Table("Prompts")]
	public class PromptNum
	{
		/// <summary>
		/// MainPageCatalog
		/// </summary>
		[PrimaryKey]
		public int Catalog { get; set; }
		public int PromptNumber { get; set; }

	}
}
