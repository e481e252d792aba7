/*
 * Launcher screen that, on Android 6 and later, makes sure phone-state and external-storage
 * permissions are granted and then opens Dashboard if a stored login exists or AccountLogin if
 * not. The nullable permissionsGranted field carries the permission outcome: null means nothing
 * has been decided, and it is saved as -1/0/1 so it survives the activity being recreated.
 * OnRequestPermissionsResult only records the outcome, and OnResume acts on it by calling
 * Initialize or ShowReason. On EMUI devices it also connects HMS and turns off both kinds of push
 * message. The activity finishes itself in OnStop, so it never stays behind the screen it opens.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Views;
using Bellanex.Client.AndroidClient.Dialogs;
using System.Linq;
using HuaWei.HMS.Agent;
using HuaWei.HMS.Agent.Push.Handler;
using Android.Graphics;
using Bellanex.Client.AndroidClient.Utilities;
using Sentry;
using System.Threading.Tasks;
using Permission = Android.Content.PM.Permission;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using System;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name",
        Name = "com.bellanex.android.SplashActivity",
        Theme = "@style/RENVILIN.Launcher", 
        MainLauncher = true,
        LaunchMode = LaunchMode.SingleInstance,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class Splash : AppCompatActivity
    {
        /// <summary>
        /// Request code given to the permission dialog and matched again in
        /// OnRequestPermissionsResult to pick out this request's answer.
        /// </summary>
        const int CorePermissionCallback = 1;
        /// <summary>
        /// Null means no answer yet, true means every requested permission was granted, and false
        /// means at least one was refused.
        /// </summary>
        bool? permissionsGranted;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SentrySdk.AddBreadcrumb(
                "Splash activity created.");

            // Status bar colouring is applied only from Lollipop onward.
            if (OSHelpers.IsSystemVersionAtLeast(BuildVersionCodes.Lollipop))
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(this.ColorFromResource(Resource.Color.app_dark));
            }

            if (savedInstanceState != null)
            {
                // Decodes the value written by OnSaveInstanceState. For example, a rotation after
                // a denial stores 0, which becomes false, so OnResume shows the warning again
                // instead of asking once more.
                switch (savedInstanceState.GetInt("AskedForPermissions", -1))
                {
                    case -1:
                        permissionsGranted = null;
                        break;
                    case 0:
                        permissionsGranted = false;
                        break;
                    case 1:
                        permissionsGranted = true;
                        break;
                }
            }

            // On EMUI the HMS agent is connected, and normal and notification push messages are
            // both turned off.
            if (OSHelpers.IsRunningEMUI())
            {
                HMSAgent.Connect(this, null);
                HMSAgent.Push.EnableReceiveNormalMsg(false, null);
                HMSAgent.Push.EnableReceiveNotifyMsg(false, null);

                SentrySdk.AddBreadcrumb(
                    "HMS Push connection requested.");
            }

            // A restored answer skips this block and is handled by OnResume instead.
            if (!permissionsGranted.HasValue)
            {
                // The runtime check runs only on M and later; if any one of the three permissions
                // is missing, all three are requested together, and older versions go straight to
                // Initialize.
                if (OSHelpers.IsSystemVersionAtLeast(Android.OS.BuildVersionCodes.M) &&
                    (ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadPhoneState) != Permission.Granted
                        || ContextCompat.CheckSelfPermission(this, Manifest.Permission.ReadExternalStorage) != Permission.Granted
                        || ContextCompat.CheckSelfPermission(this, Manifest.Permission.WriteExternalStorage) != Permission.Granted))
                {
                    new PermissionsAlert()
                        .AddPermission(Manifest.Permission.ReadPhoneState)
                        .AddPermission(Manifest.Permission.ReadExternalStorage)
                        .AddPermission(Manifest.Permission.WriteExternalStorage)
                        .SetRequestCode(CorePermissionCallback)
                        .SetMessage(GetString(Resource.String.message_noPermission))
                        .SetNegativeAction(ShowReason)
                        .Show(SupportFragmentManager.BeginTransaction(), "CorePermissionRequest");
                    // Returning skips Initialize, so the decision waits for the permission result
                    // and the OnResume that follows it.
                    return;
                }

                Initialize();
            }
        }


        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb(
                "Splash activity destroyed.");

            base.OnDestroy();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // While the answer is still null this does nothing, so the first resume after a prompt
            // is shown does not act.
            if (permissionsGranted == true)
                Initialize();
            else if (permissionsGranted == false)
                ShowReason();
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Finishing whenever the activity is covered keeps Back on the next screen from
            // returning here.
            this.Finish();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Encodes null as -1, false as 0 and true as 1, matching the switch in OnCreate.
            outState.PutInt("AskedForPermissions", permissionsGranted.HasValue
                ? (permissionsGranted.Value ? 1 : 0) : -1);

            base.OnSaveInstanceState(outState);
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == CorePermissionCallback)
            {
                // An empty result array, as when the request is interrupted, counts as a denial,
                // and so does any single refused permission.
                permissionsGranted = grantResults.Length > 0 && grantResults.All(x => x == Permission.Granted);
            }
        }

        private void ShowReason()
        {
            SentrySdk.AddBreadcrumb(
                    "One or more required permissions denied.");

            // The dialog cannot be dismissed: the positive button calls Initialize directly, and
            // the negative button closes the activity.
            new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetTitle(Resource.String.title_warning)
                .SetMessage(Resource.String.message_mustAuthorize)
                .SetPositiveButton(Resource.String.button_verify, (e, i) => Initialize())
                .SetNegativeButton(Resource.String.button_quit, (e, i) => this.Finish())
                .Show();
        }

        private void Initialize()
        {
            // The login check and Connect run on a worker thread; Dashboard is started only after
            // Connect returns, and both StartActivity calls are posted back to the UI thread.
            Task.Run(() =>
            {
                if (Main.Client.IsLoginExist())
                {
                    Main.Client.Connect(true);
                    RunOnUiThread(() =>
                    {
                        StartActivity(new Intent(this.ApplicationContext, typeof(Dashboard)));
                    });
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        StartActivity(new Intent(this.ApplicationContext, typeof(AccountLogin)));
                    });
                }
            });
        }

        /// <summary>
        /// Left empty so Back does nothing while the splash is showing.
        /// </summary>
        public override void OnBackPressed()
        {
        }

    }
}
