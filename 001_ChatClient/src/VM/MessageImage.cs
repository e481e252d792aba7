using System;

namespace Bellanex.ChatClient.VM
{
	public class MessageImage
	{
		public int Type { get; set; }
		// Thumbnail image if any
		public byte[] Thumbnail { get; set; }
		public string MediaUrl { get; set; }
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
