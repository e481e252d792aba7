#pragma warning disable 1591

namespace Bellanex.Client.AndroidClient
{
	public partial class Resource
	{
		
		public partial class Style
		{
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public class Xml
		{
			
			// aapt resource value: 0x7f080000
			public const int com_jaiselrahman_filepicker_provider_paths = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int preferences = 2131230721;
			
			// aapt resource value: 0x7f080002
			public const int searchable = 2131230722;
			
			// aapt resource value: 0x7f080003
			public const int shares = 2131230723;
			
			// aapt resource value: 0x7f080004
			public const int shortcuts = 2131230724;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591
