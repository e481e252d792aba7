/*
 * Shows one video, named by a URI extra, in an ExoPlayer view and finishes with a result that says
 * what the user chose: Canceled, FirstUser for a retake, or Ok with the URI echoed back. OnCreate
 * reads the extras and wires the buttons. OnResume builds or resumes the player, OnPause only
 * pauses it, and OnStop releases it, so a player exists only between resume and stop. The views
 * come from a binding that the SetContentView overrides create, so OnCreate must set the layout
 * before it touches any button.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Button;
using Android.Support.V7.App;
using Android.Views;

using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.UI;
using Com.Google.Android.Exoplayer2.Upstream;

using Bellanex.Client.AndroidClient.Utilities;

namespace Bellanex.Client.AndroidClient.Activities
{
	/// <summary>
	/// Plays a video: a received one (playback only), or one just shot, to be confirmed, retaken or cancelled.
	/// </summary>
	[Activity(Name = "com.bellanex.android.MediaPlayerActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
	public class MediaPlayer : AppCompatActivity
	{
		/// <summary>
		/// Intent extra keys the caller sets; without ExtraMediaUri the activity reports an error,
		/// and ExtraPlaybackOnly defaults to false.
		/// </summary>
		public const string ExtraMediaUri = "MediaUri";
		public const string ExtraPlaybackOnly = "PlaybackOnly";

		public const string ResultPath = "Path";

		private string mediaUri;
		private SimpleExoPlayer player;
		private Binding.video_player layoutBinding;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.video_player);
			mediaUri = Intent.GetStringExtra(ExtraMediaUri);
			// On a missing URI no button gets a handler, and OnResume later skips building a
			// player.
			if (mediaUri == null)
			{
				UIHelpers.ReportUnrecoverableError(this, "Player called without media.");
				return;
			}
			if (Intent.GetBooleanExtra(ExtraPlaybackOnly, false))
			{
				RetakeButton.Visibility = ViewStates.Gone;
				ConfirmButton.Visibility = ViewStates.Gone;
			}
			CancelButton.Click += (sender, e) =>
			{
				SetResult(Result.Canceled);
				Finish();
			};
			RetakeButton.Click += (sender, e) =>
			{
				SetResult(Result.FirstUser);
				Finish();
			};
			ConfirmButton.Click += (sender, e) =>
			{
				// The result extra carries the same string that came in, not a new file.
				SetResult(Result.Ok, new Intent().PutExtra(ResultPath, mediaUri));
				Finish();
			};
		}

		protected override void OnResume()
		{
			base.OnResume();
			// A player kept from a pause resumes where it stopped; only after OnStop is a new one
			// built.
			if (player != null)
			{
				player.PlayWhenReady = true;
				return;
			}
			if (mediaUri == null)
				return;
			player = ExoPlayerFactory.NewSimpleInstance(this, new DefaultTrackSelector());
			var mediaSource = new ExtractorMediaSource.Factory(
				new DefaultDataSourceFactory(this, "RENVILIN")
			).CreateMediaSource(Uri.Parse(mediaUri));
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
			// Released and cleared so the next OnResume builds a fresh player, which starts again
			// from the beginning.
			player?.Release();
			player = null;
		}

		#region Layout

		public override void SetContentView(View view)
		{
			layoutBinding = new Binding.video_player(view, null);
			base.SetContentView(view);
		}

		public override void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			layoutBinding = new Binding.video_player(view, null);
			base.SetContentView(view, @params);
		}

		public override void SetContentView(int layoutResID)
		{
			layoutBinding = new Binding.video_player(this, null);
			base.SetContentView(layoutResID);
		}

		public PlayerView PlayerView => layoutBinding?.PlayerView;

		public MaterialButton CancelButton => layoutBinding?.CancelButton;

		public MaterialButton RetakeButton => layoutBinding?.RetakeButton;

		public MaterialButton ConfirmButton => layoutBinding?.ConfirmButton;

		#endregion
	}
}
