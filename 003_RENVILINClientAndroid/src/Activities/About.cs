/*
 * Shows a dialog-styled screen about the app. The title joins the app name with the release
 * edition, and the body fills the build_info format string with the device API level and model.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(
        Name = "com.bellanex.android.AboutActivity",
        Label = "@string/app_name",
        Theme = "@style/Theme.MaterialComponents.Light.Dialog.MinWidth",
        ExcludeFromRecents = true)]
    public partial class About : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.about_this_app);

            Title = GetString(Resource.String.app_name) + " (Android, " + GetString(Resource.String.release_edition) + ")";
            // Falls back to the emulator_model string when Build.Model is null.
            this.AboutApp.Text = GetString(Resource.String.build_info, (int) Build.VERSION.SdkInt, Build.Model ?? GetString(Resource.String.emulator_model));
        }
    }
}
