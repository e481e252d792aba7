/*
 * Drives a password-reset screen: a captcha image is fetched in the background, the user requests
 * an SMS code with that captcha and a username, then submits the code with a new password. Every
 * network call runs on a thread-pool task and hands its results back through RunOnUiThread, so
 * views are only changed on the UI thread. The updateCaptcha task is shared between OnCreate and
 * the image's click handler, so a fetch started by a click only begins after the previous one has
 * completed. On a successful reset, or when a result for RegistrationCallback carries both login
 * extras, those credentials become this activity's result and it finishes.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.Utilities;
using Android.Support.V7.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using System.Threading.Tasks;
using System.Threading;
using Binding;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/RENVILIN.App.NoActionBar", NoHistory = true, Name = "com.bellanex.android.RecoveryActivity")]
    public partial class AccountRecovery : AppCompatActivity
    {
        /// <summary>
        /// Request code checked in OnActivityResult; a result with this code and both login extras
        /// is passed on as this activity's own result.
        /// </summary>
        public const int RegistrationCallback = 0;
        
        /// <summary>
        /// Intent extra key; when present, its value pre-fills the username field.
        /// </summary>
        public const string ExtraUsername = "Username";

        /// <summary>
        /// Latest captcha fetch. OnCreate assigns it before any click handler can run, so the
        /// handler never reads null.
        /// </summary>
        private Task updateCaptcha;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.account_recovery);
            Sentry.SentrySdk.AddBreadcrumb("Account Recovery activity created.");

            // Bar colours are only set on Lollipop and later; translucency is cleared first so the
            // colours show.
            if (OSHelpers.IsSystemVersionAtLeast(BuildVersionCodes.Lollipop))
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(UIHelpers.ColorFromResource(this, Resource.Color.renvilin_primaryDark));
                Window.SetNavigationBarColor(UIHelpers.ColorFromResource(this, Resource.Color.renvilin_primaryDark));
            }

            string username = Intent.GetStringExtra(ExtraUsername);
            if (username != null)
            {
                RecoveryUsername.EditText.Text = username;
            }

            RecoveryCaptchaImage.Click += RefreshCaptcha;
            RecoverySMSButton.Click += SendSmsCode;
            ResetButton.Click += ResetPassword;
            RegisterButton.Click += GoToRegistration;
            LoginButton.Click += GoToLogin;
            // The first captcha is loaded off the UI thread as soon as the screen is created.
            updateCaptcha = Task.Run(new Action(RefreshCaptcha));
        }

        protected override void OnDestroy()
        {
            Sentry.SentrySdk.AddBreadcrumb("Account Recovery activity destroyed.");
            base.OnDestroy();
        }

        /// <summary>
        /// A new fetch starts only when the previous one has completed, so taps during a download
        /// are ignored.
        /// </summary>
        void RefreshCaptcha(object sender, EventArgs e)
        {
            if (updateCaptcha.IsCompleted)
            {
                updateCaptcha = Task.Run(new Action(RefreshCaptcha));
            }
        }

        /// <summary>
        /// Validates the new password locally, then calls the reset API on a background task, with
        /// controls disabled first and re-enabled on every exit path. A length of 3 fails as too
        /// short, 33 fails as too long, and 4 to 32 goes through.
        /// </summary>
        void ResetPassword(object sender, EventArgs e)
        {
            UIHelpers.HideKeyboard(this);
            ToggleControls(false);
            var username = RecoveryUsername.EditText.Text;
            var password = RecoveryPassword.EditText.Text;
            var code = RecoveryTFA.EditText.Text;
            if (password.Length < 4)
            {
                RecoveryPassword.EditText.Error = GetString(Resource.String.QuickRegistration_PassTooShort);
                ToggleControls(true);
                return;
            }
            if (password.Length > 32)
            {
                RecoveryPassword.EditText.Error = GetString(Resource.String.QuickRegistration_PassTooLong);
                ToggleControls(true);
                return;
            }
            // A ChatClientException shows its own message; any other exception is reported to
            // Sentry and shown as a generic error.
            Task.Run(() =>
            {
                try
                {
                    WebApis.AccountResetPassword(code, username, password);
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, Resource.String.QuickRegistration_Success, ToastLength.Long).Show();
                        // The returned extras let the caller log in with the new password without
                        // retyping it.
                        SetResult(Result.Ok, new Intent().PutExtra("LoginUsername", username).PutExtra("LoginPassword", password));
                        Finish();
                    });
                }
                catch (ChatClientException ex)
                {
                    RunOnUiThread(() => { Snackbar.Make(ResetButton, ex.Message, Snackbar.LengthLong).Show(); });
                }
                catch (Exception ex)
                {
                    Sentry.SentrySdk.CaptureException(ex);
                    RunOnUiThread(() => { Snackbar.Make(ResetButton, Resource.String.QuickRegistration_UnknownError, Snackbar.LengthLong).Show(); });
                }
                // Runs after either outcome, success included, so the form never stays locked.
                RunOnUiThread(() => { ToggleControls(true); });
            });
        }

        void GoToLogin(object sender, EventArgs e)
        {
            Finish();
        }

        void GoToRegistration(object sender, EventArgs e)
        {
            // ForwardResult makes the registration screen's result go to whoever started this
            // activity instead of coming back here.
            StartActivity(new Intent(this, typeof(AccountRegister)).AddFlags(ActivityFlags.ForwardResult));
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // A result for RegistrationCallback is consumed here even when it lacks credentials;
            // other request codes go to the base class.
            if (requestCode == RegistrationCallback)
            {
                if (resultCode == Result.Ok && data != null)
                {
                    if (data.HasExtra("LoginUsername") && data.HasExtra("LoginPassword"))
                    {
                        SetResult(Result.Ok, data);
                        Finish();
                    }
                }
                return;
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Only the SMS button is disabled up front, and the trimmed username is written back to
        /// the field before validation. For example, " 12345678901 " becomes 11 characters and
        /// passes, while 10 or 12 characters show the required-field error.
        /// </summary>
        void SendSmsCode(object sender, EventArgs e)
        {
            UIHelpers.HideKeyboard(this);
            RecoverySMSButton.Enabled = false;
            var username = RecoveryUsername.EditText.Text = RecoveryUsername.EditText.Text.Trim();
            var captcha = RecoveryCaptcha.EditText.Text;
            if (username.Length != 11 || string.IsNullOrWhiteSpace(username))
            {
                RecoveryUsername.EditText.Error = GetString(Resource.String.QuickRegistration_RequiredField);
                ToggleControls(true);
                return;
            }
            Task.Run(() =>
            {
                try
                {
                    WebApis.AccountSendResetPasswordSMS(captcha, username);
                    RunOnUiThread(() =>
                    {
                        Snackbar.Make(RecoverySMSButton, Resource.String.QuickRegistration_SMSSent, Snackbar.LengthLong)
                            .SetAction(Resource.String.QuickRegistration_OpenMessages, i => { UIHelpers.OpenMessagesApp(this); })
                            .Show();
                        // After a successful send, the username, captcha field and captcha image
                        // are disabled and the SMS button stays off; only the failure paths turn
                        // it back on.
                        RecoveryUsername.Enabled = false;
                        RecoveryCaptcha.Enabled = false;
                        RecoveryCaptchaImage.Enabled = false;
                    });
                }
                catch (ChatClientException ex)
                {
                    RunOnUiThread(() =>
                    {
                        RecoverySMSButton.Enabled = true;
                        Snackbar.Make(RecoverySMSButton, ex.Message, Snackbar.LengthLong).Show();
                    });
                }
                catch (Exception ex)
                {
                    Sentry.SentrySdk.CaptureException(ex);
                    RunOnUiThread(() =>
                    {
                        RecoverySMSButton.Enabled = true;
                        Snackbar.Make(RecoverySMSButton, Resource.String.QuickRegistration_UnknownError, Snackbar.LengthLong).Show();
                    });
                }
            });
        }

        /// <summary>
        /// Runs on a background task. A placeholder is shown first; a null or empty response leaves
        /// a null bitmap, which clears the image.
        /// </summary>
        void RefreshCaptcha()
        {
            UIHelpers.HideKeyboard(this);
            RunOnUiThread(() =>
            {
                RecoveryCaptchaImage.SetImageResource(Resource.Drawable.captchaPlaceholder);
            });
            // A ThreadAbortException is swallowed with no message or report; other failures are
            // handled the same way as in the reset handler.
            try
            {
                Bitmap imageBitmap = null;
                var captcha = WebApis.GetCaptcha();
                if (captcha != null && captcha.Length != 0)
                {
                    imageBitmap = BitmapFactory.DecodeByteArray(captcha, 0, captcha.Length);
                }
                RunOnUiThread(() =>
                {
                    RecoveryCaptchaImage.SetImageBitmap(imageBitmap);
                });
            }
            catch (ChatClientException ex)
            {
                // The Retry action goes through the click handler, so it obeys the same
                // completed-task check.
                RunOnUiThread(() => { Snackbar.Make(RecoveryCaptchaImage, ex.Message, Snackbar.LengthLong).SetAction(Resource.String.QuickRegistration_Retry, (e) => RefreshCaptcha(this, EventArgs.Empty)).Show(); });
            }
            catch (ThreadAbortException) {}
            catch (Exception ex)
            {
                Sentry.SentrySdk.CaptureException(ex);
                RunOnUiThread(() => { Snackbar.Make(RecoveryCaptchaImage, Resource.String.QuickRegistration_UnknownError, Snackbar.LengthLong).Show(); });
            }
        }

        /// <summary>
        /// Leaves the captcha field and image alone, so the disabled state SendSmsCode gives them
        /// survives a reset attempt. The progress indicator is visible only while controls are
        /// disabled.
        /// </summary>
        void ToggleControls(bool isEnabled)
        {
            RecoveryUsername.Enabled = isEnabled;
            RecoveryTFA.Enabled = isEnabled;
            RecoverySMSButton.Enabled = isEnabled;
            RecoveryPassword.Enabled = isEnabled;
            ResetButton.Enabled = isEnabled;
            RegisterButton.Enabled = isEnabled;
            LoginButton.Enabled = isEnabled;
            RecoveryProgress.Visibility = isEnabled ? ViewStates.Invisible : ViewStates.Visible;
        }

    }
}
