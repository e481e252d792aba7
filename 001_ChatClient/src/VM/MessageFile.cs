/*
 * Plain classes with no table mapping: a bundle holding a list of files, each with a name,
 * extension and URL.
 */
using SQLite;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Bellanex.ChatClient.VM
{
    public class MessageFileBundle
	{
		public List<UserFile> Files { get; set; }
	}

	public class UserFile
	{
		public string Name { get; set; }
		public string Ext { get; set; }
		public string Url { get; set; }
	}
}
