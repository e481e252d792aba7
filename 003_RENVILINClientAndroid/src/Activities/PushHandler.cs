/*
 * Handles VIEW intents for telnetec links under /msg by opening the matching chat, showing a
 * dialog that outside taps can't dismiss meanwhile. The link path is parsed on a worker thread. If
 * the client isn't set, the path is malformed, or the session type is not User or ChatGroup, the
 * dialog just finishes. Otherwise Chat is started on the UI thread and this dialog closes.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Sentry;
using Sentry.Protocol;
using Bellanex.Interfaces;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.Utilities;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Name = "com.bellanex.android.PushActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait,
		Theme = "@style/Theme.MaterialComponents.Light.Dialog.MinWidth", LaunchMode = LaunchMode.SingleInstance, ExcludeFromRecents = true)]
	[IntentFilter(new[] { "android.intent.action.VIEW" },
		AutoVerify = true,
		DataScheme = "telnetec",
		DataHost = "bellanex.example",
		DataPathPrefixes = new[] { "/msg" },
		Categories = new[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" })]
	public class PushHandler : AppCompatActivity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.push_handler);
			SetFinishOnTouchOutside(false);
			SentrySdk.AddBreadcrumb("Push Handler dialog created.");

			try
			{
				// A null or invalid DataString throws here and is caught below; errors inside the
				// Task.Run body are not caught by that block.
				var uri = new Uri(Intent.DataString);
				var segments = uri.Segments;
				if (Main.Client == null)
				{
					Finish();
					return;
				}
				Task.Run(() =>
				{
					// For a path /msg/chatgroup/123, Segments is "/", "msg/", "chatgroup/", "123",
					// so index 2 holds the type and index 3 the id once the trailing slash is
					// trimmed.
					if (segments.Length < 4)
					{
						Finish();
						return;
					}
					// The enum parse ignores case, so "chatgroup" matches ChatGroup; numeric text
					// can also parse, which the switch below filters.
					if (!Enum.TryParse<UidType>(segments[2].Trim('/'), true, out var sessionType) ||
						!long.TryParse(segments[3].Trim('/'), out var sessionId))
					{
						Finish();
						return;
					}
					// Only user and group sessions can be opened; any other parsed type ends the
					// dialog.
					switch (sessionType)
					{
						case UidType.User:
						case UidType.ChatGroup:
							break;
						default:
							Finish();
							return;
					}
					RunOnUiThread(() =>
					{
						StartActivity(new Intent(this, typeof(Chat)).PutExtra("ID", sessionId).PutExtra("Type", (int)sessionType));
						Finish();
					});
				});
			}
			catch
			{
				SentrySdk.CaptureMessage("Unrecognized URL scheme in push.", SentryLevel.Error);
				Finish();
			}
		}

		protected override void OnDestroy()
		{
			SentrySdk.AddBreadcrumb("Push Handler dialog destroyed.");
			base.OnDestroy();
		}
	}
}
