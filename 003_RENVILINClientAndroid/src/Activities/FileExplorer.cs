/*
 * Shows the file attached to a chat message and opens it in another app, downloading it first when
 * needed. OnCreate takes the first attachment file of the message ID passed in the intent and maps
 * it to Files/<messageId>/<name> under the app's files directory. If that file exists it is shown
 * at once; otherwise Download fetches it into a ".part" file, and OnDownloadCompleted renames it
 * on success or shows a retry button on failure. The downloader field links Download to OnDestroy,
 * which cancels a running download. OpenWith hands the file to a viewer through a FileProvider
 * content URI.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Utilities;
using Sentry;
using ZhangHai.MaterialProgressBar;

namespace Bellanex.Client.AndroidClient.Activities
{
    /// <summary>
    /// Downloads the file of a file message and opens it with another app.
    /// </summary>
    [Activity(Label = "@string/app_name",
        Name = "com.bellanex.android.FileExplorerActivity",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class FileExplorer : AppCompatActivity
    {
        /// <summary>
        /// Intent extra holding the message ID as a long.
        /// </summary>
        public const string ExtraMessageId = "Message";

        private UserFile file;
        private string filePath;
        private WebClient downloader;
        private Binding.single_file_browser layoutBinding;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.single_file_browser);
            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.bundle_browser);

            // An absent extra gives -1.
            var messageId = Intent.GetLongExtra(ExtraMessageId, -1);
            // Only the first file of the message is used; a null at any step leaves file null.
            file = Main.Client.GetAttachmentsByMessageId(messageId, out _)?.Files?.FirstOrDefault();
            if (file == null)
            {
                UIHelpers.ReportUnrecoverableError(this, "No file in message " + messageId);
                // Returning here leaves the buttons unwired and starts no download.
                return;
            }

            // A directory per message keeps files with the same name from different messages
            // apart.
            var directory = Path.Combine(FilesDir.AbsolutePath, "Files", messageId.ToString(CultureInfo.InvariantCulture));
            Directory.CreateDirectory(directory);
            // GetFileName strips any directory parts of the message's file name, so the file stays
            // inside this directory.
            filePath = Path.Combine(directory, Path.GetFileName(file.Name));
            BundledFileName.Text = file.Name;

            RetryDownload.Click += (sender, e) => Download();
            OpenWith.Click += OnOpenWith;

            // Data is written under the final name only after a completed download, so an existing
            // file counts as complete.
            if (File.Exists(filePath))
                ShowDownloaded();
            else
                Download();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            // Cancelling makes the completion handler see Cancelled and return without touching
            // the views of the destroyed activity.
            downloader?.CancelAsync();
            base.OnDestroy();
        }

        private void Download()
        {
            RetryDownload.Visibility = ViewStates.Gone;
            OpenWith.Visibility = ViewStates.Gone;
            ProgressBar.Visibility = ViewStates.Visible;
            ProgressBar.Progress = 0;

            // Each attempt, including a retry, gets a new client and replaces the field.
            downloader = new WebClient();
            // Handlers update views only through RunOnUiThread.
            downloader.DownloadProgressChanged += (sender, e) => RunOnUiThread(() => ProgressBar.Progress = e.ProgressPercentage);
            downloader.DownloadFileCompleted += OnDownloadCompleted;
            // The address is Helpers.UserFileStorage followed by the file's Url. Writing to
            // ".part" keeps a partial download from passing the File.Exists check in OnCreate.
            downloader.DownloadFileAsync(new System.Uri(Helpers.UserFileStorage + file.Url), filePath + ".part");
        }

        private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            RunOnUiThread(() =>
            {
                if (e.Error != null)
                {
                    SentrySdk.CaptureException(e.Error);
                    ProgressBar.Visibility = ViewStates.Gone;
                    RetryDownload.Visibility = ViewStates.Visible;
                    Snackbar.Make(RetryDownload, Resource.String.error_retrieving_file, Snackbar.LengthLong).Show();
                    return;
                }

                // Overwrite is true, so an older file at the final path is replaced.
                File.Move(filePath + ".part", filePath, true);
                ShowDownloaded();
            });
        }

        private void ShowDownloaded()
        {
            ProgressBar.Visibility = ViewStates.Gone;
            RetryDownload.Visibility = ViewStates.Gone;
            OpenWith.Visibility = ViewStates.Visible;
            // The size shown is read from the file on disk.
            BundledFileSize.Text = Helpers.GetFileDisplaySize(new FileInfo(filePath).Length);
        }

        private void OnOpenWith(object sender, EventArgs e)
        {
            // The content URI authority is the package name plus ".fileprovider".
            var uri = FileProvider.GetUriForFile(this, PackageName + ".fileprovider", new Java.IO.File(filePath));
            var intent = new Intent(Intent.ActionView)
                .SetDataAndType(uri, FileHelpers.GetMimeFromExtension(filePath))
                .AddFlags(ActivityFlags.GrantReadUriPermission);
            ActivityHelpers.SafeStartActivity(this, intent, GetString(Resource.String.no_app_to_handle_this_file));
        }

        #region Layout

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.single_file_browser(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.single_file_browser(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.single_file_browser(this, null);
            base.SetContentView(layoutResID);
        }

        public MaterialProgressBar ProgressBar => layoutBinding?.ProgressBar;

        public AppCompatTextView BundledFileName => layoutBinding?.BundledFileName;

        public AppCompatTextView BundledFileSize => layoutBinding?.BundledFileSize;

        public AppCompatButton RetryDownload => layoutBinding?.RetryDownload;

        public AppCompatButton OpenWith => layoutBinding?.OpenWith;

        #endregion
    }
}
