/*
 * Plays a local video file named by the path extra with ExoPlayer and lets the user confirm it,
 * returning the same path as the result. The player is built in OnResume when none exists, paused
 * in OnPause, and released and cleared in OnStop. After a stop, the next resume builds a new
 * player that starts from the beginning. Key events go to the player view first.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Widget;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;

using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Extractor;
using Com.Google.Android.Exoplayer2.Upstream;

using Bellanex.Client.AndroidClient.Utilities;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Name = "com.bellanex.android.PreviewVideoActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
	public partial class PreviewVideo : AppCompatActivity
	{
		public const string ExtraPath = "FilePath";

		private string path;
		private SimpleExoPlayer player;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.preview_video);
			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.preview_image_title);
			path = Intent.GetStringExtra(ExtraPath);
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.confirm_menu, menu);
			// The shared confirm menu's send item is hidden, leaving confirm as the action.
			menu.FindItem(Resource.Id.MI_Send).SetVisible(false);
			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					OnBackPressed();
					return true;
				case Resource.Id.MI_Confirm:
					// The result carries the path back under the same key it arrived with.
					SetResult(Android.App.Result.Ok, new Intent().PutExtra(ExtraPath, path));
					Finish();
					return true;
				default:
					return false;
			}
		}

		protected override void OnResume()
		{
			base.OnResume();
			// After a pause without a stop the player still exists, so playback just resumes.
			if (player != null)
			{
				player.PlayWhenReady = true;
				return;
			}
					if (!System.IO.File.Exists(path))
					{
						UIHelpers.ReportUnrecoverableError(this, "Preview called with non-exist file.");
						return;
					}
					var uri = Uri.Parse(path);
			var trackSelector = new DefaultTrackSelector();
			player = ExoPlayerFactory.NewSimpleInstance(this, trackSelector);
					var mediaSource = new ExtractorMediaSource.Factory(
						new DefaultDataSourceFactory(this, "RENVILIN")
					).CreateMediaSource(uri);
			PlayerView.Player = player;
			player.Prepare(mediaSource);
			player.PlayWhenReady = true;
		}

		protected override void OnPause()
		{
			base.OnPause();
			if (player != null)
				player.PlayWhenReady = false;
		}

		protected override void OnStop()
		{
			base.OnStop();
			// Releasing frees the player's resources; clearing the field makes the next OnResume
			// build a fresh player.
			player?.Release();
			player = null;
		}

		public override bool DispatchKeyEvent(KeyEvent e)
		{
			// The player view gets first chance at key events such as media keys; the rest fall
			// through to the activity.
			return PlayerView.DispatchKeyEvent(e) || base.DispatchKeyEvent(e);
		}
	}
}
