/*
 * Drives an account-registration screen: a captcha image is fetched in the background, an SMS code
 * is requested with the captcha and username, and the account is created from nickname, code,
 * username and password. Network calls run on thread-pool tasks and post view updates through
 * RunOnUiThread. The updateCaptcha field is shared by OnCreate and the image click handler, so a
 * click only starts a fetch once the previous one has completed. On success, or when the recovery
 * screen opened from here returns login extras, those credentials become this activity's result
 * and it finishes.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using Android.Support.V7.App;
using Android.Content;
using Android.Runtime;
using System.Threading.Tasks;
using Bellanex.Client.AndroidClient.Utilities;
using System.Threading;
using Android.Content.PM;
using Binding;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/RENVILIN.App.NoActionBar", NoHistory = false, Name = "com.bellanex.android.RegistrationActivity", LaunchMode = LaunchMode.SingleTop)]
    public partial class AccountRegister : AppCompatActivity
    {
        /// <summary>
        /// Pre-fills the username field from the launching intent.
        /// </summary>
        public const string ExtraUsername = "Username";

        /// <summary>
        /// Pre-fills the password field from the launching intent.
        /// </summary>
        public const string ExtraPassword = "Password";
        
        /// <summary>
        /// Request code used when opening recovery and checked in OnActivityResult.
        /// </summary>
        public const int RecoveryCallback = 0;
        
        private Task updateCaptcha;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.account_register);
            Sentry.SentrySdk.AddBreadcrumb("Account Register activity created.");

            RegisterUsername.EditText.Text = Intent.GetStringExtra(ExtraUsername);
            RegisterPassword.EditText.Text = Intent.GetStringExtra(ExtraPassword);

            RegisterCaptchaImage.Click += RefreshCaptcha;
            // The button is disabled at click time, before the task starts, so a second tap cannot
            // queue another send; only SendSMS failure paths re-enable it.
            RegisterSMSButton.Click += (sender, e) =>
            {
                RegisterSMSButton.Enabled = false;
                Task.Run(SendSMS);
            };
            RegisterButton.Click += RegisterAccount;
            LoginButton.Click += GoToLogin;
            ResetButton.Click += GoToRecovery;
            updateCaptcha = Task.Run(new Action(RefreshCaptcha));
        }

        protected override void OnDestroy()
        {
            Sentry.SentrySdk.AddBreadcrumb("Account Register activity destroyed.");
            base.OnDestroy();
        }

        void GoToLogin(object sender, EventArgs e)
        {
            Finish();
        }

        void GoToRecovery(object sender, EventArgs e)
        {
            // Recovery is started for a result. It returns login extras after a reset, or forwards
            // those of a registration it opened itself.
            StartActivityForResult(new Intent(this, typeof(AccountRecovery)), RecoveryCallback);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            // Only a successful result carrying both login extras is passed on; anything else goes
            // to the base class and this screen stays open.
            if (requestCode == RecoveryCallback && resultCode == Result.Ok && data != null)
            {
                if (data.HasExtra("LoginUsername") && data.HasExtra("LoginPassword"))
                {
                    SetResult(Result.Ok, data);
                    Finish();
                    return;
                }
            }
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Checks run in the order password length, nickname presence, then nickname length,
        /// stopping at the first failure and re-enabling the form. A 16-character nickname passes
        /// and 17 fails; passwords follow the 4 to 32 rule.
        /// </summary>
        void RegisterAccount(object sender, EventArgs e)
        {
            UIHelpers.HideKeyboard(this);
            ToggleControls(false);
            var username = RegisterUsername.EditText.Text;
            var password = RegisterPassword.EditText.Text;
            var nickname = RegisterNickname.EditText.Text;

            if (password.Length < 4)
            {
                RegisterPassword.EditText.Error = GetString(Resource.String.QuickRegistration_PassTooShort);
                ToggleControls(true);
                return;
            }
            if (password.Length > 32)
            {
                RegisterPassword.EditText.Error = GetString(Resource.String.QuickRegistration_PassTooLong);
                ToggleControls(true);
                return;
            }
            if (string.IsNullOrWhiteSpace(nickname))
            {
                RegisterNickname.EditText.Error = GetString(Resource.String.QuickRegistration_RequiredField);
                ToggleControls(true);
                return;
            }
            if (nickname.Length > 16)
            {
                RegisterNickname.EditText.Error = GetString(Resource.String.QuickRegistration_PassTooLong);
                ToggleControls(true);
                return;
            }


            Task.Run(() =>
            {
                try
                {
                    // The SMS code is read from its field inside the task, at the moment the call
                    // is made.
                    WebApis.AccountRegister(nickname, RegisterTFA.EditText.Text, username, password);
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, Resource.String.QuickRegistration_Success, ToastLength.Long).Show();
                        SetResult(Result.Ok, new Intent().PutExtra("LoginUsername", username).PutExtra("LoginPassword", password));
                        Finish();
                    });
                }
                catch (ChatClientException ex)
                {
                    RunOnUiThread(() => { Snackbar.Make(RegisterButton, ex.Message, Snackbar.LengthLong).Show(); });
                }
                catch (Exception ex)
                {
                    Sentry.SentrySdk.CaptureException(ex);
                    RunOnUiThread(() => { Snackbar.Make(RegisterButton, Resource.String.QuickRegistration_UnknownError, Snackbar.LengthLong).Show(); });
                }
                // Runs after success and failure alike, so the form is unlocked whichever way the
                // call ended.
                RunOnUiThread(() => { ToggleControls(true); });
            });
        }

        void RefreshCaptcha(object sender, EventArgs e)
        {
            if (updateCaptcha.IsCompleted)
            {
                updateCaptcha = Task.Run(new Action(RefreshCaptcha));
            }
        }

        /// <summary>
        /// Shows a tinted placeholder first; a null or empty response yields a null bitmap, which
        /// clears the image.
        /// </summary>
        void RefreshCaptcha()
        {
            RunOnUiThread(() =>
            {
                RegisterCaptchaImage.SetImageDrawable(UIHelpers.TintVectorDrawable(RegisterCaptchaImage.Context, Resource.Drawable.captchaPlaceholder, Resource.Color.renvilin_primaryDark));
            });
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
                    RegisterCaptchaImage.SetImageBitmap(imageBitmap);
                });
            }
            catch (ChatClientException ex)
            {
                // The Retry action goes through the click handler, so it obeys the same
                // completed-task check.
                RunOnUiThread(() => { Snackbar.Make(RegisterCaptchaImage, ex.Message, Snackbar.LengthLong).SetAction(Resource.String.QuickRegistration_Retry, (e) => RefreshCaptcha(this, EventArgs.Empty)).Show(); });
            }
            catch (ThreadAbortException) { }
            catch (Exception ex)
            {
                Sentry.SentrySdk.CaptureException(ex);
                RunOnUiThread(() => { Snackbar.Make(RegisterCaptchaImage, Resource.String.QuickRegistration_UnknownError, Snackbar.LengthLong).Show(); });
            }
        }

        /// <summary>
        /// Includes the captcha field and image, so ending a registration attempt re-enables them
        /// even after SendSMS disabled them.
        /// </summary>
        void ToggleControls(bool isEnabled)
        {
            RegisterUsername.Enabled = isEnabled;
            RegisterPassword.Enabled = isEnabled;
            RegisterNickname.Enabled = isEnabled;
            RegisterCaptcha.Enabled = isEnabled;
            RegisterCaptchaImage.Enabled = isEnabled;
            RegisterTFA.Enabled = isEnabled;
            RegisterSMSButton.Enabled = isEnabled;
            RegisterButton.Enabled = isEnabled;
            RegisterProgress.Visibility = isEnabled ? ViewStates.Invisible : ViewStates.Visible;
        }

        /// <summary>
        /// Runs on a background task started by the SMS button and reads the field values when it
        /// runs. On success, the username and captcha inputs are disabled and the SMS button stays
        /// off; on failure, the button is turned back on and either the server message or a generic
        /// error is shown.
        /// </summary>
        void SendSMS()
        {
            try
            {
                WebApis.AccountSendRegisterSMS(RegisterCaptcha.EditText.Text, RegisterUsername.EditText.Text);
                RunOnUiThread(() =>
                {
                    Snackbar.Make(RegisterSMSButton, Resource.String.QuickRegistration_SMSSent, Snackbar.LengthLong)
                        .SetAction(Resource.String.QuickRegistration_OpenMessages, e => { UIHelpers.OpenMessagesApp(this); })
                        .Show();
                    RegisterUsername.Enabled = false;
                    RegisterCaptcha.Enabled = false;
                    RegisterCaptchaImage.Enabled = false;
                });
            }
            catch (ChatClientException ex)
            {
                RunOnUiThread(() => {
                    RegisterSMSButton.Enabled = true;
                    Snackbar.Make(RegisterSMSButton, ex.Message, Snackbar.LengthLong).Show(); });
            }
            catch (Exception ex)
            {
                Sentry.SentrySdk.CaptureException(ex);
                RunOnUiThread(() => {
                    RegisterSMSButton.Enabled = true;
                    Snackbar.Make(RegisterSMSButton, Resource.String.QuickRegistration_UnknownError, Snackbar.LengthLong).Show(); });
            }
        }
    }
}
