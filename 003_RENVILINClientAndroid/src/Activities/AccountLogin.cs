/*
 * Runs the sign-in screen: the name and password are checked locally, then sent to the shared chat
 * client on a background thread. A successful connection saves the login, registers a push token
 * where allowed, and replaces the whole task with the dashboard. The registration and recovery
 * screens are opened for a result. When either returns a name and password, those fill the fields
 * and the same login routine runs again. While a login is in flight, ToggleControls disables the
 * inputs and shows the progress indicator, and each path through LoginAccount re-enables them.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.ChatClient;
using Bellanex.Interfaces;
using JPush.Xamarin;
using Sentry;
using Sentry.Protocol;
using System.Threading.Tasks;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(
        Name = "com.bellanex.android.LoginActivity",
        Label = "@string/app_name",
        ScreenOrientation = ScreenOrientation.Portrait,
        Theme = "@style/RENVILIN.App.NoActionBar",
        LaunchMode = LaunchMode.SingleTop)]
    public partial class AccountLogin : AppCompatActivity
    {
        /// <summary>
        /// Extra keys read from the intent that the registration and recovery screens hand back in
        /// OnActivityResult.
        /// </summary>
        public const string ResultUsername = "LoginUsername";
        public const string ResultPassword = "LoginPassword";

        /// <summary>
        /// Request codes passed to StartActivityForResult; OnActivityResult switches on these same
        /// values to tell which screen returned.
        /// </summary>
        public const int RegistrationCallback = 1;
        public const int RecoveryCallback = 2;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.account_login);

            SentrySdk.AddBreadcrumb("Account Login activity created.");

            // Status and navigation bar colors need API 21. The translucent flag is cleared and
            // DrawsSystemBarBackgrounds is set so the window paints the bars in the chosen color.
            if (OSHelpers.IsSystemVersionAtLeast(BuildVersionCodes.Lollipop))
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(UIHelpers.ColorFromResource(this, Resource.Color.background_color));
                Window.SetNavigationBarColor(UIHelpers.ColorFromResource(this, Resource.Color.background_color));
            }

            this.LoginButton.Click += LoginAccount;
            this.RegisterButton.Click += GoToRegistration;
            this.ResetButton.Click += GoToRecovery;
        }

        protected override void OnDestroy()
        {
            SentrySdk.AddBreadcrumb("Account Login activity destroyed.");

            base.OnDestroy();
        }

        private void GoToRegistration(object sender, EventArgs e)
        {
            // Carries whatever has been typed so far, so the registration form can start
            // prefilled.
            var intent = new Intent(this, typeof(AccountRegister))
                .PutExtra("Username", this.LoginUsername.EditText.Text)
                .PutExtra("Password", this.LoginPassword.EditText.Text);
            this.StartActivityForResult(intent, RegistrationCallback);
        }

        private void GoToRecovery(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(AccountRecovery))
                .PutExtra("Username", this.LoginUsername.EditText.Text);
            this.StartActivityForResult(intent, RecoveryCallback);
        }

        private void LoginAccount(object sender, EventArgs e)
        {
            UIHelpers.HideKeyboard(this);
            ToggleControls(false);

            // The trimmed name is written back into the field so the user sees what is sent. The
            // password is not trimmed, so one made only of spaces passes the empty check below.
            var username = this.LoginUsername.EditText.Text = this.LoginUsername.EditText.Text.Trim();
            var password = this.LoginPassword.EditText.Text;

            if (string.IsNullOrWhiteSpace(username))
            {
                this.LoginUsername.EditText.Error = GetString(Resource.String.PleaseFillInThisRequiredField);
                ToggleControls(true);
                return;
            }

            // The limit counts UTF-16 characters after trimming, so a 65-character name is
            // rejected before any network call.
            if (username.Length > 64)
            {
                this.LoginUsername.EditText.Error = GetString(Resource.String.UsernameMustNotExceed64Characters);
                ToggleControls(true);
                return;
            }

            if (string.IsNullOrEmpty(password))
            {
                this.LoginPassword.EditText.Error = GetString(Resource.String.PleaseFillInThisRequiredField);
                ToggleControls(true);
                return;
            }

            // Connect and SaveLogin run off the UI thread, and every view change goes back through
            // RunOnUiThread. SaveLogin runs only if Connect returns without throwing.
            Task.Run(() =>
            {
                try
                {
                    Main.Client.Connect(username, password);
                    Main.Client.SaveLogin(username, password);

                    // No push token is sent on MIUI or EMUI; elsewhere a null registration id is
                    // skipped.
                    if (!OSHelpers.IsRunningMIUI() && !OSHelpers.IsRunningEMUI())
                    {
                        var jpushRegId = JPushInterface.GetRegistrationID(ApplicationContext);
                        if (jpushRegId != null) Main.Client.SetDeviceToken(Platform.Android, jpushRegId, "JPush");
                    }

                    RunOnUiThread(() =>
                    {
                        // ClearTask with NewTask removes this screen and everything beneath it, so
                        // pressing back from the dashboard does not return to login.
                        StartActivity(new Intent(this, typeof(Dashboard)).AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask));
                        Finish();
                    });
                }
                catch (ChatClientException exception)
                {
                    RunOnUiThread(() => { Snackbar.Make(this.LoginButton, exception.Message, Snackbar.LengthLong).Show(); });
                }
                catch (Exception exception)
                {
                    // Errors other than ChatClientException go to Sentry and are shown as a
                    // generic message, while ChatClientException text is shown as is.
                    SentrySdk.CaptureException(exception);
                    RunOnUiThread(() => { Snackbar.Make(this.LoginButton, Resource.String.UnknownErrorPleaseTryAgainLater, Snackbar.LengthLong).Show(); });
                }

                // Runs after success as well as failure, so the controls are restored even while
                // the dashboard is starting.
                RunOnUiThread(() => ToggleControls(true));
            });
        }

        private void ToggleControls(bool isEnabled)
        {
            this.LoginUsername.Enabled = isEnabled;
            this.LoginPassword.Enabled = isEnabled;
            this.LoginButton.Enabled = isEnabled;
            this.ResetButton.Enabled = isEnabled;
            this.RegisterButton.Enabled = isEnabled;

            // Invisible rather than Gone keeps the indicator's space in the layout, so showing it
            // does not shift other views.
            this.LoginProgress.Visibility = isEnabled ? ViewStates.Invisible : ViewStates.Visible;
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                case RegistrationCallback:
                {
                    // A registration that does not return OK exits without calling the base
                    // handler.
                    if (resultCode != Result.Ok) return;
                    if (data is {} && data.GetStringExtra(ResultUsername) is {} username)
                        if (data.GetStringExtra(ResultPassword) is {} password)
                        {
                            this.LoginUsername.EditText.Text = username;
                            this.LoginPassword.EditText.Text = password;
                            LoginAccount(this, EventArgs.Empty);
                        }

                    return;
                }
                case RecoveryCallback:
                {
                    // For recovery, a result that is not OK breaks out of the switch and reaches
                    // the base handler.
                    if (resultCode != Result.Ok) break;
                    if (data is {} && data.GetStringExtra(ResultUsername) is {} username)
                        if (data.GetStringExtra(ResultPassword) is {} password)
                        {
                            this.LoginUsername.EditText.Text = username;
                            this.LoginPassword.EditText.Text = password;
                            LoginAccount(this, EventArgs.Empty);
                        }

                    return;
                }
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
