/*
 * Opens as a small dialog for bellanex.com links under "/u" or "/g", using the http, https or
 * telnetec scheme. When the user is logged in, it shows a note matching the link kind, forwards
 * the link in scan mode to ScratchPad with telnetec rewritten to https, and closes itself. When no
 * login exists, it shows a login message and stays open. A link that cannot be parsed is reported
 * to Sentry and the dialog closes.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Sentry;
using Sentry.Protocol;
using ZhangHai.MaterialProgressBar;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Name = "com.bellanex.android.AppLinkActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.MaterialComponents.Light.Dialog.MinWidth", LaunchMode = LaunchMode.SingleInstance, ExcludeFromRecents = true)]
    [IntentFilter(new[] { Intent.ActionView }, AutoVerify = true, DataSchemes = new[] { "http", "https" },
        DataHost = "bellanex.com", DataPathPrefixes = new[] { "/u", "/g" }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable })]
    [IntentFilter(new[] { Intent.ActionView }, DataScheme = "telnetec",
        DataHost = "bellanex.com", DataPathPrefixes = new[] { "/u", "/g" }, Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable })]
    public partial class AppLink : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.link_handler);
            // Touches outside the dialog do not close it, so the login message stays until the
            // user leaves.
            SetFinishOnTouchOutside(false);

            SentrySdk.AddBreadcrumb("Link Handler dialog created.", level: BreadcrumbLevel.Info);

            try
            {
                string[] uri = new Uri(Intent.DataString).Segments;
                // Comparing to true treats a null client as not logged in.
                if (AndroidClient.Main.Client?.IsLoginExist() == true)
                {
                    switch (uri[1].ToLowerInvariant())
                    {
                        case "g/":
                            AppLinkNotes.SetText(Resource.String.join_group_note);
                            break;
                        case "u/":
                            AppLinkNotes.SetText(Resource.String.add_friend_note);
                            break;
                        // Any other first segment closes the dialog without forwarding the link.
                        default:
                            Finish();
                            return;
                    }
                }
                else
                {
                    AppLinkNotes.SetText(Resource.String.link_handler_require_login);
                    AppIcon.Visibility = ViewStates.Visible;
                    ProgressBar.Visibility = ViewStates.Invisible;
                    // Returning here skips forwarding and Finish, leaving the dialog open with the
                    // icon shown in place of the progress bar.
                    return;
                }
            }
            catch
            {
                SentrySdk.CaptureMessage("Error parsing link: " + (Intent.DataString ?? "null"), SentryLevel.Error);
                Finish();
                return;
            }

            StartActivity(new Intent(this, typeof(ScratchPad)).PutExtra(ScratchPad.ExtraMode, ScratchPad.ScanMode).PutExtra(ScratchPad.ExtraURL, Intent.DataString.Replace("telnetec://", "https://", StringComparison.InvariantCultureIgnoreCase)));

            Finish();
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb("Link Handler dialog destroyed.", level: BreadcrumbLevel.Info);
            base.OnDestroy();
        }
    }
}
