/*
 * Starts an updater that reads release data from a JSON feed and shows a non-cancelable prompt,
 * with the launcher icon, every fifth check.
 */
using AppUpdate.Xamarin;
using AppUpdate.Xamarin.Enumerations;
using Java.Lang;

using Android.Content;

namespace Bellanex.Client.AndroidClient.Utilities
{
	static class UpdateHelpers
	{
		public static void CheckForUpdate(Context context)
		{
			new AppUpdater(context)
				.SetUpdateFrom(UpdateFrom.Json)
				.SetUpdateJSON("https://chat.updates.example/AppDownload/Android.json")
				.ShowEvery(new Integer(5))
				.SetCancelable(new Boolean(false))
				.SetIcon(Resource.Mipmap.icon_launcher)
				.Start();
		}
	}
}
