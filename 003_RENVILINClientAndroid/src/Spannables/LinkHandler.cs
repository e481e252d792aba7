/*
 * Intercepts WebView navigation to the custom URL scheme and hands such links to ProcessLink.
 * Returning true stops the WebView loading them; false lets other URLs load normally. The string
 * overload serves older Android versions and the request overload newer ones.
 */
using Android.Webkit;

namespace Bellanex.Client.AndroidClient.Spannables
{
	public class LinkHandler : WebViewClient
	{
#pragma warning disable CS0618 // Type or member is obsolete
		[System.Obsolete("The base class method is obsolete.")]
		public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url)
		{
			if (url.StartsWith("bellanex://", System.StringComparison.OrdinalIgnoreCase))
			{
				ProcessLink(url);
				return true;
			}
			return false;
		}
#pragma warning restore CS0618 // Type or member is obsolete

		public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
		{
			if (request.Url.Scheme == "bellanex")
			{
				ProcessLink(request.Url.ToString());
				return true;
			}
			return false;
		}

		private void ProcessLink(string url)
		{
		}
	}
}
