/*
 * Records a voice clip to an .m4a file in the activity's cache directory, plays it back, and
 * passes its path and length to the hosting chat screen when sent, all inside a bottom-sheet
 * dialog. The Record and Play buttons each toggle between starting and stopping, and the shared
 * inSession flag marks whichever of recording or playback is running. Two System.Threading timers
 * poll the recorder or player every 100 ms off the UI thread and post display updates back with
 * RunOnUiThread. When auto-record is on, proximity sensor readings start a recording when
 * something comes near and stop it when the reading returns to maximum range. A proximity wake
 * lock is held during a session, and once a clip path exists, back presses and outside taps ask
 * before discarding.
 */
using Binding;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hardware;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Client.AndroidClient.Utilities;
using Sentry;
using Net = Android.Net;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using MediaPlayer = Android.Media.MediaPlayer;

namespace Bellanex.Client.AndroidClient.Fragments
{
    /// <summary>
    /// Implements ISensorEventListener so the fragment can register itself with the SensorManager
    /// in OnResume and remove itself in OnStop.
    /// </summary>
    public class VoiceRecorder : BottomSheetDialogFragment, ISensorEventListener
    {
        /// <summary>
        /// Request code passed to RequestPermissions and matched in OnRequestPermissionsResult;
        /// results with any other code are ignored there.
        /// </summary>
        const int PermissionCallback = 100;
        voice_recorder R;
        /// <summary>
        /// Path of the current clip, null until the first recording starts; the back and
        /// outside-tap handlers use an empty value to dismiss without asking.
        /// </summary>
        string audioPath;
        MediaRecorder recorder;
        MediaPlayer player;
        Timer recorderLooper;
        Timer playerLooper;
        /// <summary>
        /// Becomes true only once RECORD_AUDIO is granted; playback sets it false and
        /// OnPlaybackFinished sets it back to true.
        /// </summary>
        bool canRecord;
        bool inSession;
        DateTime startTime;
        /// <summary>
        /// Updated on each recording tick, so after a stop it holds the last measured length, up to
        /// about 100 ms short of the real clip.
        /// </summary>
        TimeSpan audioLength;
        /// <summary>
        /// Drives proximity recording; setting R.AutoRecord.Checked to false clears it through
        /// OnToggleSensor when the box was checked.
        /// </summary>
        bool autoRecord;
        SensorManager sensors;
        Sensor proximitySensor;
        Vibrator vibrator;
        /// <summary>
        /// Stays null below API 21 or when the level is unsupported, which is why every use goes
        /// through the null-conditional operator.
        /// </summary>
        PowerManager.WakeLock proximityLock;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.voice_recorder, container, false);
            R = new voice_recorder(view);
            R.Record.Click += OnRecordClicked;
            R.Play.Click += OnPlayClicked;
            R.Send.Click += OnSendClicked;
            R.ShowHelp.CheckedChange += OnToggleHints;
            R.AutoRecord.CheckedChange += OnToggleSensor;
            return view;
        }

        /// <summary>
        /// Returns the custom bottom sheet so back presses can be intercepted and swiping the sheet
        /// away can be disabled.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new DialogContainer(Activity, Theme, this);
        }

        void OnToggleSensor(object sender, CompoundButton.CheckedChangeEventArgs e) => autoRecord = e.IsChecked;

        void OnToggleHints(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Each hint shows only when hints are on and its control is currently visible, so a
            // hidden control never leaves a hint behind.
            R.VolumeBarHelp.Visibility = e.IsChecked && R.VolumeBar.Visibility == ViewStates.Visible ? ViewStates.Visible : ViewStates.Invisible;
            R.PlayHelp.Visibility = e.IsChecked && R.Play.Visibility == ViewStates.Visible ? ViewStates.Visible : ViewStates.Invisible;
            R.RecordHelp.Visibility = e.IsChecked && R.Record.Visibility == ViewStates.Visible ? ViewStates.Visible : ViewStates.Invisible;
            R.SendHelp.Visibility = e.IsChecked && R.Send.Visibility == ViewStates.Visible ? ViewStates.Visible : ViewStates.Invisible;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Replaces the click listener of the sheet's touch_outside view, so taps outside the
            // sheet go to ClickOutsideListener and its discard prompt.
            Dialog.Window.DecorView.FindViewById(Resource.Id.touch_outside)?.SetOnClickListener(new ClickOutsideListener(this));
            // With permission already granted both flags are set now; otherwise they stay false
            // until OnRequestPermissionsResult.
            if (ContextCompat.CheckSelfPermission(Context, Manifest.Permission.RecordAudio) == Permission.Granted)
            {
                canRecord = true;
                autoRecord = true;
            }
            else
                RequestPermissions(new string[] { Manifest.Permission.RecordAudio }, PermissionCallback);
            // Any of these services can be missing, so later uses of sensors and proximitySensor
            // are null-conditional.
            sensors = Activity.GetSystemService(Context.SensorService) as SensorManager;
            proximitySensor = sensors?.GetDefaultSensor(SensorType.Proximity);
            vibrator = Activity.GetSystemService(Context.VibratorService) as Vibrator;
            // The ProximityScreenOff wake lock level and IsWakeLockLevelSupported are both API 21
            // additions.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                var manager = Activity.GetSystemService(Context.PowerService) as PowerManager;
                if (manager != null && manager.IsWakeLockLevelSupported((int)WakeLockFlags.ProximityScreenOff))
                    proximityLock = manager.NewWakeLock(WakeLockFlags.ProximityScreenOff, "ProximityLock");
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Registered on every resume and removed in OnStop, so sensor events arrive only while
            // the fragment is visible.
            sensors?.RegisterListener(this, proximitySensor, SensorDelay.Game);
        }

        public override void OnStop()
        {
            base.OnStop();
            sensors?.UnregisterListener(this);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            if (requestCode == PermissionCallback)
            {
                // An empty result array, as from an interrupted request, counts as a denial.
                if (grantResults.Length > 0 && grantResults.All(x => x == Permission.Granted))
                {
                    canRecord = true;
                    autoRecord = true;
                }
                else
                {
                    canRecord = false;
                    // On denial the dialog's only button dismisses the whole recorder.
                    new AlertDialog.Builder(Activity)
                                   .SetIcon(Resource.Drawable.App)
                                   .SetTitle(Resource.String.voice_recorder_no_work_today)
                                   .SetMessage(Resource.String.voice_recorder_no_work_today_context)
                                   .SetPositiveButton(Resource.String.dialog_sure, (s, e) => Dismiss())
                                   .Show();
                }
            }
        }

        void OnRecordClicked(object sender, EventArgs e)
        {
            if (inSession)
                StopRecording();
            else
            {
                if (!canRecord)
                    return;
                // A manual start unchecks auto-record, so the proximity sensor neither stops this
                // recording nor starts another one.
                R.AutoRecord.Checked = false;
                StartRecording();
            }
        }

        /// <summary>
        /// Timer callback on a thread-pool thread every 100 ms while recording.
        /// </summary>
        void RecordingLoop(object state)
        {
            if (recorder == null)
                return;
            try
            {
                // MaxAmplitude returns the peak sampled since its previous call, so each tick
                // shows the loudest point of roughly the last 100 ms.
                var amp = recorder.MaxAmplitude;
                audioLength = DateTime.Now - startTime;
                Activity.RunOnUiThread(() =>
                {
                    // The bar's maximum only grows to the loudest peak seen, so the level is
                    // relative: peaks of 2000 then 1000 show a full bar then a half bar.
                    if (amp > R.VolumeBar.Max)
                        R.VolumeBar.Max = amp;
                    // The animated SetProgress overload exists only from API 24.
                    if (OSHelpers.IsSystemVersionAtLeast(24))
                        R.VolumeBar.SetProgress(amp, true);
                    else
                        R.VolumeBar.Progress = amp;
                    // The five-minute limit keeps this between 00:00 and 05:00.
                    R.Duration.Text = audioLength.ToString(@"mm\:ss");
                });
            }
            catch (Exception ex)
            {
                // Errors go to Sentry and are swallowed so the timer keeps ticking.
                SentrySdk.CaptureException(ex);
            }
        }

        void StartRecording()
        {
            // The previous clip is deleted before a new path is chosen, so each new recording
            // replaces the earlier file.
            if (File.Exists(audioPath))
                File.Delete(audioPath);
            audioPath = System.IO.Path.Combine(Activity.CacheDir.AbsolutePath, string.Format("{0:yyyy-MM-dd HHmmss}.m4a", DateTime.Now));
            // The recorder is created once and reused; attaching Info here keeps the handler from
            // being added twice.
            if (recorder == null)
            {
                recorder = new MediaRecorder();
                recorder.Info += OnRecorderReported;
            }
            // Reset returns the recorder to its idle state so the setters can run again, in the
            // order MediaRecorder requires: source, format, encoder, then output file, all before
            // Prepare.
            recorder.Reset();
            recorder.SetAudioSource(AudioSource.VoiceCommunication);
            recorder.SetOutputFormat(OutputFormat.Mpeg4);
            recorder.SetAudioEncoder(AudioEncoder.HeAac);
            recorder.SetOutputFile(audioPath);
            // 5 minutes is 300000 ms; on reaching it the recorder raises Info with
            // MaxDurationReached, handled by OnRecorderReported.
            recorder.SetMaxDuration((int)TimeSpan.FromMinutes(5).TotalMilliseconds);
            try
            {
                recorder.Prepare();
            }
            catch (Java.IO.IOException ex)
            {
                SentrySdk.CaptureException(ex);
                new AlertDialog.Builder(Activity)
                               .SetIcon(Resource.Drawable.App)
                               .SetTitle(Resource.String.voice_recorder_no_work_today)
                               .SetMessage(GetString(Resource.String.voice_recorder_start_failed))
                               .SetPositiveButton(Resource.String.dialog_sure, (s, e) => Dismiss())
                               .Show();
                // Returning before Start leaves inSession false and the controls unchanged; the
                // dialog's button dismisses the recorder.
                return;
            }
            recorder.Start();
            startTime = DateTime.Now;
            // Fires at once, then every 100 ms; each start creates a new timer, and StopRecording
            // only pauses it.
            recorderLooper = new Timer(RecordingLoop, null, TimeSpan.Zero, TimeSpan.FromMilliseconds(100));
            // Acquired only when not held, since a reference-counted wake lock needs one Release
            // per Acquire.
            if (proximityLock?.IsHeld == false)
                proximityLock?.Acquire();
            inSession = true;
            R.AutoRecord.Enabled = false;
            // Cancelable stays false for the whole session and is set true again when it ends.
            Cancelable = false;
            // Starting from zero lets the first tick's peak set the scale.
            R.VolumeBar.Max = 0;
            R.Record.SetImageResource(Resource.Drawable.ic_stop);
            R.RecordHelp.SetText(Resource.String.voice_recorder_recording_help);
            R.Play.Visibility = ViewStates.Invisible;
            R.PlayHelp.Visibility = ViewStates.Invisible;
            R.Send.Visibility = ViewStates.Invisible;
            R.SendHelp.Visibility = ViewStates.Invisible;
            R.VolumeBarHelp.SetText(Resource.String.voice_recorder_recording_volume_help);
        }

        void StopRecording()
        {
            try
            {
                // Stop throws a RuntimeException when no valid audio was captured yet, such as an
                // immediate stop; it is logged and the UI still returns to idle.
                recorder?.Stop();
            }
            catch (Java.Lang.RuntimeException ex)
            {
                SentrySdk.CaptureException(ex);
            }
            // Pausing rather than disposing leaves the timer for OnDestroy to dispose.
            recorderLooper?.Change(Timeout.Infinite, Timeout.Infinite);
            if (proximityLock?.IsHeld ?? false)
                proximityLock?.Release();
            inSession = false;
            Cancelable = true;
            R.VolumeBar.Progress = 0;
            R.VolumeBar.Max = 0;
            // Unchecking the box turns auto-record off after any stop, so the sensor will not
            // immediately start a new recording.
            R.AutoRecord.Checked = false;
            R.Play.Visibility = ViewStates.Visible;
            if (R.ShowHelp.Checked)
                R.PlayHelp.Visibility = ViewStates.Visible;
            R.Send.Visibility = ViewStates.Visible;
            if (R.ShowHelp.Checked)
                R.SendHelp.Visibility = ViewStates.Visible;
            R.Record.SetImageResource(Resource.Drawable.ic_mic);
            R.RecordHelp.SetText(Resource.String.voice_recorder_record_help);
            R.VolumeBarHelp.SetText(Resource.String.voice_recorder_volume_help);
        }

        void OnRecorderReported(object sender, MediaRecorder.InfoEventArgs e)
        {
            if (e.What == MediaRecorderInfo.MaxDurationReached)
            {
                // The long vibration is given only when auto-record is on.
                if (autoRecord)
                    VibrationHelpers.VibrateLong(vibrator);
                StopRecording();
                // An indefinite snackbar with a no-op action stays until the user taps OK.
                Snackbar.Make(R.Record, Resource.String.voice_recorder_save_not_auto, Snackbar.LengthIndefinite)
                        .SetAction(Resource.String.dialog_ok, i => { })
                        .Show();
            }
        }

        void OnPlayClicked(object sender, EventArgs e)
        {
            // Play is hidden during recording, so a session seen here is playback; stopping runs
            // the same reset as natural completion.
            if (inSession)
            {
                player?.Stop();
                OnPlaybackFinished(this, EventArgs.Empty);
                return;
            }
            if (player == null)
            {
                player = new MediaPlayer();
                player.Completion += OnPlaybackFinished;
            }
            // Reset lets the reused player load the file again after an earlier playback.
            player.Reset();
            try
            {
                player.SetDataSource(audioPath);
                player.Prepare();
            }
            catch (Java.IO.IOException ex)
            {
                SentrySdk.CaptureException(ex);
                // Unlike a recording failure, this dialog's button does nothing, so the sheet
                // stays open.
                new AlertDialog.Builder(Activity)
                               .SetIcon(Resource.Drawable.App)
                               .SetTitle(Resource.String.voice_recorder_no_work_today)
                               .SetMessage(GetString(Resource.String.voice_recorder_start_failed))
                               .SetPositiveButton(Resource.String.dialog_sure, (s, i) => { })
                               .Show();
                return;
            }
            player.Start();
            canRecord = false;
            inSession = true;
            Cancelable = false;
            // The bar switches from volume to position: for a 12000 ms clip at 3000 ms it is a
            // quarter full.
            R.VolumeBar.Max = player.Duration;
            playerLooper = new Timer(PlayerLoop, null, TimeSpan.Zero, TimeSpan.FromMilliseconds(100));
            if (proximityLock?.IsHeld == false)
                proximityLock?.Acquire();
            R.Record.Visibility = ViewStates.Invisible;
            R.RecordHelp.Visibility = ViewStates.Invisible;
            R.Play.SetImageResource(Resource.Drawable.ic_stop);
            // The stop hint reuses the recording help text.
            R.PlayHelp.SetText(Resource.String.voice_recorder_recording_help);
            R.Timestamp.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Runs on the player's Completion event and directly when playback is stopped by Play or
        /// OnDestroy.
        /// </summary>
        void OnPlaybackFinished(object sender, EventArgs e)
        {
            playerLooper?.Change(Timeout.Infinite, Timeout.Infinite);
            if (proximityLock?.IsHeld ?? false)
                proximityLock?.Release();
            inSession = false;
            canRecord = true;
            Cancelable = true;
            R.Play.SetImageResource(Resource.Drawable.ic_play);
            R.PlayHelp.SetText(Resource.String.voice_recorder_play_help);
            R.Record.Visibility = ViewStates.Visible;
            if (R.ShowHelp.Checked)
                R.RecordHelp.Visibility = ViewStates.Visible;
            R.Timestamp.Visibility = ViewStates.Invisible;
        }

        void PlayerLoop(object state)
        {
            try
            {
                // Returns quietly when nothing is playing, such as after completion but before the
                // timer is paused.
                if (player == null || !player.IsPlaying)
                    return;
                var position = player.CurrentPosition;
                Activity.RunOnUiThread(() =>
                {
                    // Position is in milliseconds: 83500 shows as 01:23.
                    R.Timestamp.Text = TimeSpan.FromMilliseconds(position).ToString(@"mm\:ss");
                    if (OSHelpers.IsSystemVersionAtLeast(24))
                        R.VolumeBar.SetProgress(position, true);
                    else
                        R.VolumeBar.Progress = position;
                });
            }
            catch (Exception ex)
            {
                SentrySdk.CaptureException(ex);
            }
        }

        void OnSendClicked(object sender, EventArgs e)
        {
            // An ACTION_VIEW intent is built from the raw file path and started only if some
            // activity resolves it.
            var intent = new Intent(Intent.ActionView, Net.Uri.Parse(audioPath));
            if (intent.ResolveActivity(Activity.PackageManager) != null)
                StartActivity(intent);
            // A Chat host receives the path and the length in seconds, for example 12.3.
            if (Activity is Activities.Chat chat)
                chat.SendMessageWithAudio(audioPath, audioLength.TotalSeconds);
            // The sheet closes in every case.
            Dismiss();
        }

        /// <summary>
        /// Playback is stopped first so the session state and wake lock are reset, then timers,
        /// lock, recorder and player are released.
        /// </summary>
        public override void OnDestroy()
        {
            if (player?.IsPlaying ?? false)
            {
                player?.Stop();
                OnPlaybackFinished(this, EventArgs.Empty);
            }
            recorderLooper?.Dispose();
            playerLooper?.Dispose();
            if (proximityLock?.IsHeld ?? false)
                proximityLock?.Release();
            recorder?.Release();
            player?.Release();
            // Nulling the player makes a playback tick that is still running return at its null
            // check.
            player = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Accuracy changes are ignored.
        /// </summary>
        public void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy) { }

        public void OnSensorChanged(SensorEvent e)
        {
            if (e.Sensor.Type != SensorType.Proximity)
                return;
            // Proximity sensors often report only near or far, with far equal to MaximumRange;
            // with a range of 5.0, a reading of 5.0 is far and 0.0 is near.
            if (e.Values[0] == e.Sensor.MaximumRange)
            {
                // When the object moves away, a running session stops only if auto-record is on.
                if (autoRecord && inSession)
                {
                    StopRecording();
                    VibrationHelpers.VibrateLong(vibrator);
                }
            }
            else if (autoRecord && !inSession)
            {
                // An object coming near while idle with auto-record on starts a recording after a
                // short vibration.
                VibrationHelpers.VibrateShort(vibrator);
                StartRecording();
            }
        }

        /// <summary>
        /// Handles taps outside the sheet for the recorder it was given.
        /// </summary>
        class ClickOutsideListener : Java.Lang.Object, View.IOnClickListener
        {
            readonly VoiceRecorder dialog;

            public ClickOutsideListener(VoiceRecorder parent) => dialog = parent;

            public void OnClick(View v)
            {
                // With no clip yet the recorder closes at once; otherwise the user is asked first.
                if (string.IsNullOrEmpty(dialog.audioPath))
                {
                    dialog.Dismiss();
                    return;
                }
                var cancelButton = new SpannableStringBuilder(dialog.Context.GetString(Resource.String.show_draft_discard));
                // Colors the whole discard label with the accent color.
                cancelButton.SetSpan(new ForegroundColorSpan(UIHelpers.ColorFromResource(dialog.Context, Resource.Color.accent)), 0, cancelButton.Length(), SpanTypes.ExclusiveExclusive);
                // Keep closes only this prompt; the discard button dismisses the recorder.
                new AlertDialog.Builder(dialog.Context)
                               .SetCancelable(true)
                               .SetIcon(Resource.Drawable.App)
                               .SetTitle(Resource.String.voice_recorder_exit)
                               .SetMessage(Resource.String.voice_recorder_exit_context)
                               .SetPositiveButton(Resource.String.voice_recorder_exit_keep, (e, i) => { })
                               .SetNeutralButton(cancelButton, (e, i) => dialog.Dismiss())
                               .Show();
            }
        }

        /// <summary>
        /// Bottom sheet that asks before closing once a clip exists and cannot be swiped away.
        /// </summary>
        class DialogContainer : BottomSheetDialog, IDialogInterfaceOnShowListener
        {
            readonly VoiceRecorder parent;

            public DialogContainer(Context context, int theme, VoiceRecorder recorder)
                : base(context, theme)
                => parent = recorder;

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
                // Registers itself as the show listener so OnShow can change the sheet's behavior.
                SetOnShowListener(this);
            }

            public override void OnBackPressed()
            {
                // Mirrors the outside-tap logic; base.OnBackPressed is never called, so back never
                // cancels the sheet directly.
                if (string.IsNullOrEmpty(parent.audioPath))
                {
                    parent.Dismiss();
                    return;
                }
                var cancelButton = new SpannableStringBuilder(parent.Context.GetString(Resource.String.show_draft_discard));
                cancelButton.SetSpan(new ForegroundColorSpan(UIHelpers.ColorFromResource(parent.Context, Resource.Color.accent)), 0, cancelButton.Length(), SpanTypes.ExclusiveExclusive);
                new AlertDialog.Builder(parent.Context)
                               .SetCancelable(true)
                               .SetIcon(Resource.Drawable.App)
                               .SetTitle(Resource.String.voice_recorder_exit)
                               .SetMessage(Resource.String.voice_recorder_exit_context)
                               .SetPositiveButton(Resource.String.voice_recorder_exit_keep, (e, i) => { })
                               .SetNeutralButton(cancelButton, (e, i) => parent.Dismiss())
                               .Show();
            }

            public void OnShow(IDialogInterface dialog)
            {
                // Setting Hideable to false stops the sheet from being swiped away, leaving
                // closing to back presses, outside taps and the buttons.
                if (dialog is BottomSheetDialog d && d.FindViewById(Resource.Id.design_bottom_sheet) is View view)
                    BottomSheetBehavior.From(view).Hideable = false;
            }
        }
    }
}
