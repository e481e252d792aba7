/*
 * Shows a barcode for the link passed in the intent, with a tip giving its expiry time. The
 * barcode is generated, watermarked and saved to a file, and the saved file's path is loaded into
 * the image view with Glide. Screen brightness is raised through UIHelpers, and the close button
 * finishes the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Support.Design.Button;
using BumpTech.GlideLib;
using Bellanex.Client.AndroidClient.Utilities;
using Android.Widget;
using BumpTech.GlideLib.Requests;
using BumpTech.GlideLib.Load.Engines;
using Android.Views;
using System;
using Sentry;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name",
        Name = "com.bellanex.android.BeamActivity",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class Transponder : AppCompatActivity
    {
        /// <summary>
        /// Both extras are required, and a missing one reports an unrecoverable error and stops
        /// OnCreate before anything is shown.
        /// </summary>
        public const string ExtraLink = "Link";
        public const string ExtraExpiration = "Expiration";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.beam);

            SentrySdk.AddBreadcrumb(
                "View Barcode activity created.");

            var link = Intent.GetStringExtra(ExtraLink);
            if (link == null)
            {
                UIHelpers.ReportUnrecoverableError(this, "No link to generate barcode for.");
                return;
            }

            // -1 marks a missing expiry, so a value that really is -1 is treated as absent too.
            var expiration = Intent.GetLongExtra(ExtraExpiration, -1);
            if (expiration == -1)
            {
                UIHelpers.ReportUnrecoverableError(this, "No link to generate barcode for.");
                return;
            }

            // The expiry is read as a Windows file time in UTC, converted to local time and
            // formatted with the invariant culture as year/month/day and 24-hour time.
            Tip.Text = GetString(Resource.String.text_barcodeExpiration,
                System.DateTime.FromFileTimeUtc(expiration).ToLocalTime()
                    .ToString("yyyy/MM/dd HH:mm", System.Globalization.CultureInfo.InvariantCulture));

            var path = BarcodeHelpers.WatermarkAndSave(this, BarcodeHelpers.GenerateBarcode(link));

            // Disk caching is off, so Glide decodes the saved file rather than serving a cached
            // copy stored for the same path.
            Glide.With(this)
                .Load(path)
                .Apply(new RequestOptions()
                    .InvokeDiskCacheStrategy(DiskCacheStrategy.None)).Into(Barcode);

            // The image replaces the progress bar once the load has been requested.
            Barcode.Visibility = ViewStates.Visible;
            ProgressBar.Visibility = ViewStates.Gone;

            UIHelpers.MaximumBrightness(this);

            CloseButton.Click += (e, i) => this.Finish();
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb(
                "View Barcode activity destroyed.");

            base.OnDestroy();
        }
    }
}
