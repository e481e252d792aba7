/*
 * Shows a full-screen camera preview that switches between picture and video sessions, and returns
 * the captured file's path to the calling activity under the ResultPath extra with Result.Ok. The
 * click handlers change the session and the button state, and the nested listener receives the
 * camera's callbacks. A picture arrives as JPEG bytes and is written to the cache directory here.
 * A video is written by the camera to the cache file named when recording starts. Both outcomes
 * set the result and finish the activity, while camera errors offer a retry or a cancel that
 * finishes without a result.
 */
using System;
using System.IO;

using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Support.V7.App;
using Android.Views;

using OtaliaStudios.CameraView;

using Bellanex.Client.AndroidClient.Utilities;

using Intent = Android.Content.Intent;
using Result = Android.App.Result;
using Toast = Android.Widget.Toast;
using Activity = Android.App.Activity;
using FrameLayout = Android.Widget.FrameLayout;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Android.App.Activity(Name = "com.bellanex.android.CameraActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/RENVILIN.App.Fullscreen", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public partial class Camera : AppCompatActivity
    {
        /// <summary>
        /// True between starting and stopping a video capture; OnShootClicked uses it to decide
        /// whether a tap starts or stops recording.
        /// </summary>
        private bool isRecording;
        /// <summary>
        /// Set once the user accepts recording without sound, so later switches to video skip the
        /// microphone permission prompt for the rest of this activity instance.
        /// </summary>
        private bool continueSilently;

        /// <summary>
        /// Intent extra key under which the captured file's absolute path is returned to the
        /// caller.
        /// </summary>
        public const string ResultPath = "MediaFile";
        
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.camera);
            
            Window.DecorView.SystemUiVisibility = StatusBarVisibility.Hidden;
            // Binds the preview to this activity as its lifecycle owner, then registers the
            // listener that receives captures and errors.
            CameraPreview.SetLifecycleOwner(this);
            CameraPreview.AddCameraListener(new CameraListener(this));

            Shoot.Click += OnShootClicked;
            SwitchMode.Click += OnSessionSwitched;
        }

        /// <summary>
        /// Toggles between picture and video sessions, updating the tooltip, the icons, the
        /// microphone indicator and which bottom corner holds the switch button.
        /// </summary>
        private void OnSessionSwitched(object sender, EventArgs e)
        {
            if (CameraPreview.SessionType == SessionType.Picture)
            {
                if (OSHelpers.IsSystemVersionAtLeast(23))
                {
                    // On API 23+ without the audio permission, video is only allowed after the
                    // user agrees to continue silently.
                    if (!continueSilently && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.RecordAudio) != Permission.Granted)
                    {
                        new AlertDialog.Builder(this)
                            .SetCancelable(false)
                            .SetTitle(Resource.String.camera_failed)
                            .SetMessage(Resource.String.camera_scratchPadContinueSilent)
                            .SetPositiveButton(Resource.String.continue_, (v, i) =>
                            {
                                // Audio is turned off before re-entering the handler; because
                                // continueSilently is now true, the second call passes the check
                                // and completes the switch to video.
                                continueSilently = true;
                                CameraPreview.Audio = Audio.Off;
                                OnSessionSwitched(sender, e);
                            })
                            .Show();
                        // The session stays in picture mode until the dialog's button re-invokes
                        // this method.
                        return;
                    }
                }

                MicIndicator.Visibility = ViewStates.Visible;
                CameraPreview.SessionType = SessionType.Video;
                Tooltip.SetText(Resource.String.camera_videoTooltip);
                SwitchMode.SetImageResource(Resource.Drawable.ic_camera);
                Shoot.SetImageResource(Resource.Drawable.ic_videocam);

                // In video mode the switch button moves to the bottom-start corner, and it returns
                // to bottom-end in picture mode.
                FrameLayout.LayoutParams lp = (FrameLayout.LayoutParams) SwitchMode.LayoutParameters;
                lp.Gravity = GravityFlags.Bottom | GravityFlags.Start;
                SwitchMode.LayoutParameters = lp;
            }
            else if (CameraPreview.SessionType == SessionType.Video)
            {
                CameraPreview.SessionType = SessionType.Picture;
                MicIndicator.Visibility = ViewStates.Gone;
                Tooltip.SetText(Resource.String.camera_shootTooltip);
                SwitchMode.SetImageResource(Resource.Drawable.ic_videocam);
                Shoot.SetImageResource(Resource.Drawable.ic_camera);

                FrameLayout.LayoutParams lp = (FrameLayout.LayoutParams)SwitchMode.LayoutParameters;
                lp.Gravity = GravityFlags.Bottom | GravityFlags.End;
                SwitchMode.LayoutParameters = lp;
            }
        }

        /// <summary>
        /// Handles three states: picture capture, start recording, or stop recording, chosen by
        /// session type and isRecording.
        /// </summary>
        private void OnShootClicked(object sender, EventArgs e)
        {
            if (CameraPreview.SessionType == SessionType.Picture)
            {
                Tooltip.SetText(Resource.String.camera_shootingText);
                // The picture is delivered asynchronously to CameraListener.OnPictureTaken, which
                // saves it and finishes the activity.
                CameraPreview.CapturePicture();
            }
            else if (CameraPreview.SessionType == SessionType.Video && !isRecording)
            {
                // The video goes to the app cache directory, named by local time to the second
                // with an .mp4 extension.
                CameraPreview.StartCapturingVideo(new Java.IO.File(System.IO.Path.Combine(CacheDir.AbsolutePath, $"{DateTime.Now:yyyy-MM-dd HHmmss}.mp4")));
                Tooltip.SetText(Resource.String.camera_videoStartedTooltip);
                // The switch button is hidden while recording so the session type cannot change
                // mid-capture.
                SwitchMode.Visibility = ViewStates.Gone;
                Shoot.SetImageResource(Resource.Drawable.ic_stop);
                Shoot.BackgroundTintList = ColorStateList.ValueOf(new Color(ResourcesCompat.GetColor(Resources, Resource.Color.burning_orange, null)));
                isRecording = true;
            }
            else if (CameraPreview.SessionType == SessionType.Video && isRecording)
            {
                // The finished file is reported through CameraListener.OnVideoTaken, which returns
                // its path and finishes the activity.
                CameraPreview.StopCapturingVideo();
                Tooltip.SetText(Resource.String.camera_videoTooltip);
                Shoot.SetImageResource(Resource.Drawable.ic_videocam);
                Shoot.BackgroundTintList = ColorStateList.ValueOf(new Color(ResourcesCompat.GetColor(Resources, Resource.Color.primary_dark, null)));
                SwitchMode.Visibility = ViewStates.Visible;
                isRecording = false;
            }
        }

        /// <summary>
        /// Translates camera callbacks into dialogs or activity results on the owning Camera
        /// activity.
        /// </summary>
        private class CameraListener : OtaliaStudios.CameraView.CameraListener
        {
            /// <summary>
            /// Compared against CameraException.Reason; any other reason falls to the generic
            /// failure texts.
            /// </summary>
            private const int ReasonFailedToRecord = 1;
            private const int ReasonFailedToTakePicture = 2;
            private const int ReasonInsufficientStorage = 3;

            public Camera Parent { get; }

            public CameraListener(Camera parent)
            {
                Parent = parent;
            }

            /// <summary>
            /// Picks title and message strings from the error reason, then offers retry, which
            /// restarts the preview, or cancel, which finishes without setting a result, so the
            /// caller sees the default canceled result.
            /// </summary>
            public override void OnCameraError(CameraException exception)
            {
                int title, message;

                switch (exception.Reason)
                {
                    case ReasonInsufficientStorage:
                        title = Resource.String.camera_lowStorage;
                        message = Resource.String.camera_lowStorageTips;
                        break;
                    case ReasonFailedToRecord:
                        title = Resource.String.camera_recordFailed;
                        message = Resource.String.camera_recordFailedTips;
                        break;
                    case ReasonFailedToTakePicture:
                        title = Resource.String.camera_saveFailed;
                        message = Resource.String.camera_saveFailedTips;
                        break;
                    default:
                        title = Resource.String.camera_failed;
                        message = Resource.String.camera_failedTips;
                        break;
                }

                new AlertDialog.Builder(Parent)
                    .SetCancelable(true)
                    .SetIcon(Resource.Mipmap.error_picture)
                    .SetTitle(title)
                    .SetMessage(message)
                    .SetPositiveButton(Resource.String.retry, (e, i) =>
                    {
                        Parent.CameraPreview.Start();
                    })
                    .SetNegativeButton(Resource.String.cancel, (e, i) =>
                    {
                        Parent.Finish();
                    })
                    .Show();
            }

            public override void OnPictureTaken(byte[] jpeg)
            {
                // Named with the same local-time pattern as videos but with a .jpg extension in
                // the cache directory.
                string file = System.IO.Path.Combine(Parent.CacheDir.AbsolutePath, $"{DateTime.Now:yyyy-MM-dd HHmmss}.jpg");
                // Written synchronously before the result is set, so the path handed back already
                // refers to the saved image.
                File.WriteAllBytes(file, jpeg);

                Parent.SetResult(Result.Ok, new Intent().PutExtra(ResultPath, file));
                Parent.Finish();
            }

            /// <summary>
            /// The file is the one passed to StartCapturingVideo, so only its path needs to be
            /// returned.
            /// </summary>
            public override void OnVideoTaken(Java.IO.File video)
            {
                Parent.SetResult(Result.Ok, new Intent().PutExtra(ResultPath, video.AbsolutePath));
                Parent.Finish();
            }
        }
    }
}
