/*
 * Converts a chosen video with the transcoding library's 720p preset before it is sent from the
 * Chat activity. Progress is shown in a bottom sheet that keeps the screen on and cannot be
 * hidden, cancelled or tapped away. When the transcode completes, the new cache file goes to
 * Chat.SendMessageWithVideo; if it fails, the untouched original is sent instead. Stopping the
 * fragment cancels an unfinished transcode.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellanex.Client.AndroidClient.Activities;
using Java.Util.Concurrent;
using YuyaTanaka.Transcoder;
using YuyaTanaka.Transcoder.Format;

namespace Bellanex.Client.AndroidClient.Fragments
{
    public class Transcoder : BottomSheetDialogFragment, IDialogInterfaceOnShowListener, MediaTranscoder.IListener
    {
        Binding.transcoding R;

        public string VideoPath { get; set; }

        string output;
        /// <summary>
        /// The future returned by TranscodeVideo, kept only so OnStop can cancel it.
        /// </summary>
        IFuture task;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.transcoding, container, false);
            R = new Binding.transcoding(rootView);

            return rootView;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);

            if (!(dialog is BottomSheetDialog bottomSheetDialog))
                return dialog;

            bottomSheetDialog.SetOnShowListener(this);

            return dialog;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // Clearing the outside-tap listener, together with Cancelable = false, leaves
            // OnTranscodeCompleted and OnTranscodeFailed as the way the sheet normally closes.
            Dialog.Window.DecorView.FindViewById(Resource.Id.touch_outside)?.SetOnClickListener(null);
            Dialog.Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            Cancelable = false;

            // Results are delivered only to Chat, so under any other activity the sheet closes
            // immediately.
            if (!(Activity is Activities.Chat))
                Dismiss();
        }

        public override void OnStart()
        {
            base.OnStart();

            // Names the output after the current local time in yyyyMMdd HHmmss form in the cache
            // directory, keeping the source's extension.
            output = Path.Combine(Activity.CacheDir.AbsolutePath, DateTime.Now.ToString("yyyyMMdd HHmmss")) +
                Path.GetExtension(VideoPath);


            task = MediaTranscoder.Instance.TranscodeVideo(VideoPath, output,
                MediaFormatStrategyPresets.CreateAndroid720pStrategy(10000000), this);

            R.ProgressBar.Indeterminate = false;
        }

        public override void OnStop()
        {
            // Cancel(true) may interrupt the running transcode, so leaving the screen does not
            // keep it working in the background.
            if (task?.IsDone == false)
                task.Cancel(true);

            Dialog.Window.ClearFlags(WindowManagerFlags.KeepScreenOn);

            base.OnStop();
        }

        public void OnShow(IDialogInterface dialog)
        {
            if (!(dialog is BottomSheetDialog bottomSheetDialog))
                return;

            var bottomSheet = bottomSheetDialog.FindViewById(Resource.Id.design_bottom_sheet);

            if (bottomSheet == null)
                return;

            BottomSheetBehavior.From(bottomSheet).Hideable = false;
        }

        public void OnTranscodeCanceled()
        {
            
        }

        public void OnTranscodeCompleted()
        {
            Dismiss();
            (Activity as Activities.Chat)?.SendMessageWithVideo(output);
        }

        public void OnTranscodeFailed(Java.Lang.Exception exception)
        {
            // On failure the original file is sent unconverted rather than dropping the message.
            Dismiss();
            (Activity as Activities.Chat)?.SendMessageWithVideo(VideoPath);
        }

        public void OnTranscodeProgress(double progress)
        {
            // Library progress runs from 0 to 1; for example, 0.456 becomes 46.
            R.ProgressBar.Progress = (int) Math.Round(progress * 100);
        }
    }
}
