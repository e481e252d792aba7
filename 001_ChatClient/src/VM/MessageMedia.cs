/*
 * Plain classes with no table mapping: a bundle holding a list of media items, each with a
 * MediaType, a URL and pixel dimensions.
 */
using System;

namespace Bellanex.ChatClient.VM
{
	public class MessageMediaBundle
	{
		public System.Collections.Generic.List<Media> Media { get; set; }
	}

	public class Media
	{
		public MediaType Type { get; set; }
		public string Url { get; set; }
		/// <summary>
		/// 图片原始宽度
		/// </summary>
		public int Width { get; set; }
		/// <summary>
		/// 图片原始高度
		/// </summary>
		public int Height { get; set; }
	}
}
