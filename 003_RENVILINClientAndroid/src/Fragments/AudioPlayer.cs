/*
 * Plays a message's voice clip in a bottom sheet that cannot be hidden. On start it looks for a
 * cached file named after MessageID in the app's Audio folder; if the file is absent, it downloads
 * it from AudioPath first, then starts playback automatically. OnPlayClicked is the one play/pause
 * toggle, used by the button, by download completion and by resume. It builds the MediaPlayer on
 * first use, along with a 100 ms Timer that pushes the playback position to the seek bar and
 * timestamp. Pausing, seeking and lifecycle callbacks suspend that timer, and the end of playback
 * dismisses the sheet.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Bellanex.Client.AndroidClient.Utilities;
using Sentry;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Bellanex.Client.AndroidClient.Fragments
{
    public class AudioPlayer: BottomSheetDialogFragment, IDialogInterfaceOnShowListener, SeekBar.IOnSeekBarChangeListener
    {
        Binding.voice_player R;

        public long MessageID { get; set; }
        public string AudioPath { get; set; }

        WebClient downloader;

        /// <summary>
        /// Recorded when a drag on the seek bar begins, so OnStopTrackingTouch restarts only
        /// playback that the drag interrupted.
        /// </summary>
        bool resumeAfterSeek;

        MediaPlayer player;
        /// <summary>
        /// Fires PlayerLoop on a thread-pool thread. It is created once together with the player
        /// and is afterwards only suspended or restarted through Change, never recreated.
        /// </summary>
        Timer playerLooper;

        /// <summary>
        /// Stays null below Lollipop or when the device does not support the proximity-screen-off
        /// level, and every use goes through ?. so playback works without it.
        /// </summary>
        PowerManager.WakeLock proximityLock = null;

        /// <summary>
        /// Set in OnStart. It is the download target, the MediaPlayer data source, and the file
        /// deleted after a failed or cancelled download.
        /// </summary>
        string filePath;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.voice_player, container, false);
            R = new Binding.voice_player(rootView);

            // Routes drags on the seek bar to OnStartTrackingTouch, OnProgressChanged and
            // OnStopTrackingTouch below.
            R.AudioProgress.SetOnSeekBarChangeListener(this);
            R.AudioPlay.Click += OnPlayClicked;

            return rootView;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);

            if (!(dialog is BottomSheetDialog bottomSheetDialog))
                return dialog;

            // OnShow needs the dialog's internal sheet view, which exists only once the dialog is
            // shown.
            bottomSheetDialog.SetOnShowListener(this);

            return dialog;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // IsWakeLockLevelSupported is an API from Lollipop on, so older devices skip the wake
            // lock entirely.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                if (Activity.GetSystemService(Context.PowerService) is PowerManager powerManager && powerManager.IsWakeLockLevelSupported((int) WakeLockFlags.ProximityScreenOff))
                    proximityLock = powerManager.NewWakeLock(WakeLockFlags.ProximityScreenOff, "ProximityLock");
            }
        }

        public override void OnStart()
        {
            base.OnStart();

            var directory = Path.Combine(Activity.FilesDir.AbsolutePath, "Audio");
            Directory.CreateDirectory(directory);

            // For example, MessageID 42 gives Audio/42.m4a, so each clip is downloaded once and
            // reused on later openings.
            filePath = Path.Combine(directory, $"{MessageID}.m4a");

            if (!File.Exists(filePath))
            {
                // While downloading, the bar spins indeterminately and the button is disabled and
                // lightened so playback cannot start on a partial file.
                R.AudioProgress.Enabled = false;
                R.AudioProgress.Indeterminate = true;
                R.AudioPlay.Enabled = false;
                R.AudioPlay.SetBackgroundColor(UIHelpers.ColorFromResource(Context, Resource.Color.primaryLight));

                downloader = new WebClient();
                downloader.DownloadFileCompleted += OnDownloadCompleted;
                downloader.DownloadFileAsync(new Uri(AudioPath), filePath);
            }
            else
                OnPlayClicked(this, EventArgs.Empty);
        }

        public override void OnResume()
        {
            base.OnResume();

            try
            {
                // Restarts only an existing paused player; while the download is still running the
                // player is null and nothing happens.
                if (player != null && !player.IsPlaying)
                    OnPlayClicked(this, EventArgs.Empty);
            }
            catch (Java.Lang.IllegalStateException)
            {
                // ignored
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            try
            {
                player?.Pause();
            }
            catch (Java.Lang.IllegalStateException)
            {
                // ignored
            }

            // Besides halting the timer, this releases the wake lock and puts the play icon back.
            StopLooper();
        }

        void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Cancellation comes from OnDestroy, which deletes the partial file itself.
            if (e.Cancelled)
                return;
            
            if (e.Error != null)
            {
                // Removing the partial file makes the next OnStart download again instead of
                // trying to play a broken file.
                File.Delete(filePath);
                new AlertDialog.Builder(Activity)
                    .SetIcon(Resource.Drawable.icon)
                    .SetTitle(Resource.String.errorTranscode)
                    .SetMessage(GetString(Resource.String.errorException))
                    .SetPositiveButton(Resource.String.ok, (o, i) => { return; })
                    .Show();

                return;
            }

            R.AudioProgress.Indeterminate = false;
            R.AudioProgress.Enabled = true;
            R.AudioPlay.Enabled = true;
            R.AudioPlay.SetBackgroundColor(UIHelpers.ColorFromResource(Context, Resource.Color.primary));

            OnPlayClicked(this, EventArgs.Empty);
        }

        void OnPlayClicked(object sender, EventArgs e)
        {
            if (player?.IsPlaying == true)
            {
                player.Pause();

                StopLooper();

                return;
            }

            // First play: prepare synchronously, read the duration and create the position timer.
            if (player == null)
            {
                player = new MediaPlayer();
                player.Completion += OnPlaybackFinished;

                try
                {
                    player.SetDataSource(filePath);
                    player.Prepare();
                }
                catch (Java.IO.IOException exception)
                {
                    SentrySdk.CaptureException(exception);

                    // Releasing and nulling the player lets the next tap retry the whole setup.
                    player.Release();
                    player = null;

                    new AlertDialog.Builder(Activity)
                        .SetIcon(Resource.Drawable.icon)
                        .SetTitle(Resource.String.errorGeneral)
                        .SetMessage(GetString(Resource.String.errorPlayAudio))
                        .SetPositiveButton(Resource.String.ok, (s, i) => { return; })
                        .Show();

                    return;
                }

                // The seek bar range is the duration in milliseconds, so positions map one to one;
                // for example, 83,500 ms shows as 01:23.
                R.AudioProgress.Max = player.Duration;
                R.Duration.Text = TimeSpan.FromMilliseconds(player.Duration).ToString(@"mm\:ss");

                playerLooper = new Timer(PlayerLoop, null, TimeSpan.Zero, TimeSpan.FromMilliseconds(100));
            }

            player.Start();

            // Restarts the timer at once, which also covers resuming after a pause that suspended
            // it.
            playerLooper.Change(TimeSpan.Zero, TimeSpan.FromMilliseconds(100));

            // While held, the screen turns off when the phone is near the ear. The IsHeld check
            // avoids acquiring it twice.
            if (proximityLock?.IsHeld == false)
                proximityLock?.Acquire();

            R.AudioPlay.SetImageResource(Resource.Drawable.ic_pause_24dp);
            R.AudioPlay.SetBackgroundColor(UIHelpers.ColorFromResource(Context, Resource.Color.primaryDark));
        }

        void OnPlaybackFinished(object sender, EventArgs e)
        {
            Dismiss();
        }

        void StopLooper()
        {
            // Infinite due time and period suspend the timer without disposing it, so Change can
            // start it again.
            playerLooper?.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);

            if (proximityLock?.IsHeld == true)
                proximityLock?.Release();

            R.AudioPlay.SetImageResource(Resource.Drawable.ic_play_24dp);
            R.AudioPlay.SetBackgroundColor(UIHelpers.ColorFromResource(Context, Resource.Color.primary));
        }

        /// <summary>
        /// Runs on the timer's thread: it reads the position there and posts only the view updates
        /// to the UI thread. Exceptions are sent to Sentry because an unhandled one on a timer
        /// thread would end the process.
        /// </summary>
        void PlayerLoop(object state)
        {
            try
            {
                if (player == null || !player.IsPlaying)
                    return;

                var currentPosition = player.CurrentPosition;

                // Keeps the bar from moving backwards; for example, if the bar shows 5,000 and the
                // player reports 4,980, that tick is skipped.
                if (R.AudioProgress.Progress > currentPosition)
                    return;

                Activity.RunOnUiThread(() =>
                {
                    R.Timestamp.Text = TimeSpan.FromMilliseconds(currentPosition).ToString(@"mm\:ss");

                    // Animated progress is available only from Nougat on.
                    if (OSHelpers.IsSystemVersionAtLeast(BuildVersionCodes.Nougat))
                        R.AudioProgress.SetProgress(currentPosition, true);
                    else
                        R.AudioProgress.Progress = currentPosition;
                });
            }
            catch (Exception e)
            {
                SentrySdk.CaptureException(e);
            }
        }

        public override void OnDestroy()
        {
            if (player?.IsPlaying == true)
                player.Stop();

            StopLooper();

            player?.Release();
            player = null;

            // Clean-up is best effort, so any failure here is swallowed to let base.OnDestroy run.
            try
            {
                if (downloader?.IsBusy == true)
                {
                    // After CancelAsync, OnDownloadCompleted sees Cancelled and returns, so the
                    // partial file is deleted here instead.
                    downloader.CancelAsync();
                    File.Delete(filePath);
                }
            }
            catch
            {
                // ignored
            }

            base.OnDestroy();
        }

        public void OnShow(IDialogInterface dialog)
        {
            var bottomSheetDialog = dialog as BottomSheetDialog;

            var bottomSheet = bottomSheetDialog?.FindViewById(Resource.Id.design_bottom_sheet);

            if (bottomSheet == null)
                return;

            // Blocks swipe-down hiding, so the sheet closes only through Dismiss or the dialog's
            // other exits.
            BottomSheetBehavior.From(bottomSheet).Hideable = false;
        }

        public void OnStartTrackingTouch(SeekBar seekBar)
        {
            resumeAfterSeek = player?.IsPlaying == true;

            // Playback and timer pause during the drag so PlayerLoop does not move the thumb under
            // the finger. The icon and wake lock are left as they were.
            player?.Pause();

            playerLooper?.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);

            R.AudioPlay.Enabled = false;
            R.AudioPlay.SetBackgroundColor(UIHelpers.ColorFromResource(Context, Resource.Color.primaryLight));
        }

        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {
            // Ignores the updates PlayerLoop makes itself, which would otherwise seek the player
            // to its own position on every tick.
            if (!fromUser)
                return;

            try
            {
                // Seeks live while dragging, so releasing needs no extra seek.
                player?.SeekTo(progress);
            }
            catch (Java.Lang.IllegalStateException)
            {
                // ignored
            }
        }

        public void OnStopTrackingTouch(SeekBar seekBar)
        {
            // The icon and wake lock kept their playing state during the drag, so resuming only
            // needs the player and the timer.
            if (resumeAfterSeek)
            {
                player?.Start();

                playerLooper?.Change(TimeSpan.Zero, TimeSpan.FromMilliseconds(100));
            }

            R.AudioPlay.Enabled = true;
            R.AudioPlay.SetBackgroundColor(UIHelpers.ColorFromResource(Context, Resource.Color.primary));
        }
    }
}
