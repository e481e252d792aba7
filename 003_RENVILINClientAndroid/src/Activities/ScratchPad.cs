/*
 * Runs one of three flows chosen by the integer Mode extra: shooting, QR scanning or showing the
 * log file. On API 23+ it first asks for missing permissions, and OnRequestPermissionsResult
 * resumes the flow through Continue. Shooting opens the Camera activity. A returned picture is
 * kept in Path and shown in a ScratchPadPicture fragment, while a video goes through the
 * MediaPlayer activity, whose chosen path is returned under ResultPath. Scanning reads a QR code,
 * or uses a URL passed in the extras, and decodes it through Main.Client. It then opens a user or
 * group screen, or shows an error dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Support.V7.App;
using Android.Views;

using Newtonsoft.Json;

using ZXing.Mobile;

using Bellanex.AppLink;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.Fragments;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Interfaces;

using Activity = Android.App.Activity;
using Intent = Android.Content.Intent;
using Result = Android.App.Result;
using Toast = Android.Widget.Toast;
using ToastLength = Android.Widget.ToastLength;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Android.App.Activity(Name = "com.bellanex.android.ScratchPadActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class ScratchPad : AppCompatActivity
    {
        /// <summary>
        /// ExtraMode selects the flow; ExtraURL supplies a link to decode instead of scanning.
        /// </summary>
        public const string ExtraMode = "Mode";
        public const string ExtraURL = "URL";

        /// <summary>
        /// Request codes for permission prompts and the video player; ShootMode is also reused as
        /// the request code for the Camera activity.
        /// </summary>
        public const int CameraPermissionsCallback = 10;
        public const int MicrophonePermissionsCallback = 11;
        public const int VideoPlayerCallback = 12;

        /// <summary>
        /// Values of ExtraMode; a third value, ScratchPadMode.LogsMode, is handled in Continue.
        /// </summary>
        public const int ShootMode = 1;
        public const int ScanMode = 2;

        /// <summary>
        /// Result key used by this activity; it differs from the Camera activity's MediaFile key.
        /// </summary>
        public const string ResultPath = "Path";

        /// <summary>
        /// Holds the requested mode, or -1 when the extra is absent.
        /// </summary>
        private int _mode;
        /// <summary>
        /// Holds the preset link from the intent, replaced by the scanned text when none was given.
        /// </summary>
        private string _link;
        
        /// <summary>
        /// Created in EnterScannerMode; the flashlight handler toggles its torch.
        /// </summary>
        private MobileBarcodeScanner _scanner;

        public FloatingActionButton FlashSwitch { get; private set; }
        
        /// <summary>
        /// Set only when the camera returns a .jpg, just before the picture fragment is shown.
        /// </summary>
        public string Path { get; private set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A loading layout stays visible until a mode's flow replaces or covers it.
            SetContentView(Resource.Layout.loading);

            SupportActionBar.SetTitle(Resource.String.stream_scratchPad);
            
            if ((_mode = Intent.GetIntExtra(ExtraMode, -1)) == -1)
            {
                UIHelpers.ReportUnrecoverableError(this, "Cannot determine camera mode.");
            }

            _link = Intent.GetStringExtra(ExtraURL);
            
            if (OSHelpers.IsSystemVersionAtLeast(23))
            {
                // A camera scan is needed only without a preset link; when _link is set, the scan
                // is skipped and no camera permission is asked.
                if (_mode == ScanMode && _link == null && (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) != Permission.Granted || 
                    ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Flashlight) != Permission.Granted))
                {
                    ActivityCompat.RequestPermissions(this, new [] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.Flashlight }, CameraPermissionsCallback);
                    // Returning here defers Continue to OnRequestPermissionsResult.
                    return;
                }
            }

            // Shooting checks camera, flashlight and microphone, but asks only for the first two
            // here; the microphone is requested in a second prompt after those are granted.
            if (OSHelpers.IsSystemVersionAtLeast(23) && _mode == ShootMode)
            {
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) != Permission.Granted || 
                    ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Flashlight) != Permission.Granted ||
                    ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.RecordAudio) != Permission.Granted)
                {
                    ActivityCompat.RequestPermissions(this, new[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.Flashlight }, CameraPermissionsCallback);
                    return;
                }
            }
            
            Main.Client.Connect(true);
            // Continue returns false for an unrecognised mode, which closes the activity.
            if (!Continue())
            {
                Finish();
            }
        }

        /// <summary>
        /// Dispatches to the mode's entry method; it is called from OnCreate or, after permission
        /// prompts, from OnRequestPermissionsResult.
        /// </summary>
        public bool Continue()
        {
            switch (_mode)
            {
                case ShootMode:
                    EnterCameraMode();
                    return true;
                case ScanMode:
                    EnterScannerMode();
                    return true;
                case (int)ScratchPadMode.LogsMode:
                    EnterLogsMode();
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Builds a custom scanner overlay with a flashlight button, then scans and decodes off the
        /// UI thread, so UI work is posted back with RunOnUiThread.
        /// </summary>
        public void EnterScannerMode()
        {
            SupportActionBar.SetTitle(Resource.String.camera_scanTitle);

            View deco = LayoutInflater.Inflate(Resource.Layout.barcode_scanner, null);
            FlashSwitch = deco.FindViewById<FloatingActionButton>(Resource.Id.Flashlight);
            FlashSwitch.Click += OnFlashlightToggled;
            _scanner = new MobileBarcodeScanner
            {
                UseCustomOverlay = true,
                CustomOverlay = deco
            };

            Task.Run(async () =>
            {
                if (string.IsNullOrEmpty(_link))
                {
                    // Scanning is limited to QR codes.
                    var result = await _scanner.Scan(new MobileBarcodeScanningOptions { PossibleFormats = new List<ZXing.BarcodeFormat> { ZXing.BarcodeFormat.QR_CODE } });
                    // A null result means the scan was canceled, so a toast is shown and the
                    // activity closes.
                    if (result == null)
                    {
                        RunOnUiThread(() =>
                        {
                            Toast.MakeText(this, Resource.String.camera_scanCanceled, ToastLength.Long).Show();
                            Finish();
                        });
                        return;
                    }

                    _link = result.Text;
                }

                await ProcessBarcode(_link);
            });
        }

        public void EnterLogsMode()
        {
            SetContentView(Resource.Layout.logs_scratch_pad);
            // A missing or empty log file shows the placeholder string instead of blank text.
            var log = File.Exists(Main.LogPath) ? File.ReadAllText(Main.LogPath) : string.Empty;
            FindViewById<Android.Support.V7.Widget.AppCompatTextView>(Resource.Id.LogsText).Text = log.Length > 0 ? log : GetString(Resource.String.scratchPad_emptyLog);
        }

        public void EnterCameraMode()
        {
            // Uses ShootMode as the request code, so the Camera activity's result lands in the
            // ShootMode case of OnActivityResult.
            StartActivityForResult(new Intent(this, typeof(Camera)), ShootMode);
        }

        /// <summary>
        /// Tints after toggling: primary_bright once the torch turns off, primary_dark once it
        /// turns on.
        /// </summary>
        private void OnFlashlightToggled(object sender, EventArgs e)
        {
            if (_scanner.IsTorchOn)
            {
                _scanner.ToggleTorch();
                FlashSwitch.BackgroundTintList = ColorStateList.ValueOf(new Color(ResourcesCompat.GetColor(Resources, Resource.Color.primary_bright, null)));
            }
            else
            {
                _scanner.ToggleTorch();
                FlashSwitch.BackgroundTintList = ColorStateList.ValueOf(new Color(ResourcesCompat.GetColor(Resources, Resource.Color.primary_dark, null)));
            }
        }
        
        private async Task ProcessBarcode(string barcode)
        {
            try
            {
                // DecodeLink's Item1 is passed to GroupPreview as the link ID and Item2 is
                // classified; ConfigureAwait(false) lets the continuation run on a pool thread,
                // hence the RunOnUiThread calls below.
                var link = await Main.Client.DecodeLink(new Uri(barcode)).ConfigureAwait(false);
                var type = Main.Client.BarcodeLinkToUidType(link.Item2);
                // Only user and chat group links open a screen; other types take no branch here.
                switch (type)
                {
                    case UidType.User:
                        var userInfo = Main.Client.BarcodeLinkToUserInfo(link.Item2);
                        RunOnUiThread(() =>
                        {
                            StartActivity(new Intent(this, typeof(UserInfo))
                                .PutExtra(UserInfo.ExtraUserId, userInfo.Uid));
                            Finish();
                        });
                        break;
                    case UidType.ChatGroup:
                        var group = Main.Client.BarcodeLinkToGroupInfo(link.Item2);
                        RunOnUiThread(() =>
                        {
                            StartActivity(new Intent(this, typeof(GroupPreview))
                                .PutExtra(GroupPreview.ExtraLinkID, link.Item1)
                                .PutExtra(GroupPreview.ExtraGroupID, group.Item1.GID)
                                .PutExtra(GroupPreview.ExtraGroupName, group.Item1.Name)
                                .PutExtra(GroupPreview.ExtraGroupAvatar, group.Item1.Avatar)
                                .PutExtra(GroupPreview.ExtraSchoolID, group.Item2?.SchooldID ?? -1L)
                                .PutExtra(GroupPreview.ExtraSchoolName, group.Item2?.DisplayName));
                            Finish();
                        });
                        break;
                }
            }
            catch (ChatClientException exception)
            {
                RunOnUiThread(() =>
                {
                    new AlertDialog.Builder(this)
                        .SetCancelable(false)
                        .SetIcon(Resource.Mipmap.error_picture)
                        .SetTitle(Resource.String.camera_scanTitle)
                        .SetMessage(exception.Message)
                        .SetPositiveButton(Resource.String.cancel, delegate
                        {
                            Finish();
                        })
                        .Show();
                });
            }
            catch
            {
                RunOnUiThread(() =>
                {
                    new AlertDialog.Builder(this)
                        .SetCancelable(false)
                        .SetIcon(Resource.Mipmap.error_picture)
                        .SetTitle(Resource.String.camera_scanTitle)
                        .SetMessage(Resource.String.scratchPad_failed)
                        .SetPositiveButton(Resource.String.cancel, delegate
                        {
                            Finish();
                        })
                        .Show();
                });
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                case ShootMode:
                    if (resultCode == Result.Ok && data != null && data.HasExtra(Camera.ResultPath))
                    {
                        string path = data.GetStringExtra(Camera.ResultPath);

                        // The extension is compared in upper case, so "clip.mp4" and "clip.MP4"
                        // both give ".MP4"; other extensions return without closing the activity.
                        switch (System.IO.Path.GetExtension(path)?.ToUpperInvariant())
                        {
                            case ".JPG":
                                // Path is set before the fragment replaces the content view.
                                Path = path;
                                SupportFragmentManager.BeginTransaction()
                                    .Replace(Android.Resource.Id.Content, new ScratchPadPicture())
                                    .CommitNowAllowingStateLoss();
                                return;

                            case ".MP4":
                                // The video is handed to MediaPlayer; its outcome returns under
                                // VideoPlayerCallback.
                                StartActivityForResult(new Intent(this, typeof(MediaPlayer))
                                        .PutExtra(MediaPlayer.ExtraMediaUri, path),
                                    VideoPlayerCallback);
                                break;
                        }
                        return;
                    }
                    else
                    {
                        // A canceled capture or a missing path propagates as a canceled result.
                        SetResult(Result.Canceled);
                        Finish();
                        return;
                    }
                
                case VideoPlayerCallback:
                    switch (resultCode)
                    {
                        case Result.Ok:
                        {
                            if (data != null && data.HasExtra(MediaPlayer.ResultPath))
                            {
                                string path = data.GetStringExtra(MediaPlayer.ResultPath);
                                // The path MediaPlayer returns is forwarded under this activity's
                                // own key, Path.
                                SetResult(Result.Ok, new Intent().PutExtra(ResultPath, path));
                                Finish();
                            }
                            else
                            {
                                SetResult(Result.Canceled);
                                Finish();
                            }
                        }
                            break;
                        // Result.FirstUser from the player reopens the camera for another take
                        // instead of finishing.
                        case Result.FirstUser:
                            EnterCameraMode();
                            break;
                        default:
                            SetResult(Result.Canceled);
                            Finish();
                            break;
                    }
                    break;
                default:
                    Finish();
                    break;
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            switch (requestCode)
            {
                case CameraPermissionsCallback:
                    // An empty grantResults array, as when the request is interrupted, counts as a
                    // denial.
                    if (grantResults.Length == 0 || grantResults.Any(x => x != Permission.Granted))
                    {
                        new AlertDialog.Builder(this)
                            .SetCancelable(false)
                            .SetIcon(Resource.Mipmap.error_picture)
                            .SetTitle(Resource.String.camera_failed)
                            .SetMessage(Resource.String.camera_missingPermissions)
                            .SetPositiveButton(Resource.String.finish, (e, i) =>
                            {
                                SetResult(Result.Canceled);
                                Finish();
                            })
                            .Show();
                    }
                    else if (_mode == ShootMode)
                    {
                        // In shoot mode, the microphone is requested only after camera and
                        // flashlight are granted.
                        ActivityCompat.RequestPermissions(this, new[] { Android.Manifest.Permission.RecordAudio }, MicrophonePermissionsCallback);
                    }
                    else
                    {
                        Continue();
                    }
                    break;

                case MicrophonePermissionsCallback:
                    if (grantResults.Length == 0 || grantResults.Any(x => x != Permission.Granted))
                    {
                        // A denied microphone still allows shooting: the dialog's button continues
                        // into camera mode.
                        new AlertDialog.Builder(this)
                            .SetCancelable(false)
                            .SetIcon(Resource.Mipmap.error_picture)
                            .SetTitle(Resource.String.camera_failed)
                            .SetMessage(Resource.String.camera_silentRecord)
                            .SetPositiveButton(Resource.String.micIsOff, (e, i) =>
                            {
                                Continue();
                            })
                            .Show();
                    }
                    else
                    {
                        Continue();
                    }
                    break;

                default:
                    Continue();
                    break;
            }
        }

        /// <summary>
        /// FlashSwitch exists only after scanner mode was entered, so the handler is removed only
        /// when it was attached.
        /// </summary>
        protected override void OnDestroy()
        {
            if (FlashSwitch != null)
            {
                FlashSwitch.Click -= OnFlashlightToggled;
            }

            base.OnDestroy();
        }
    }
}
