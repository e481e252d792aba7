/*
 * Exposes the account recovery screen's fields, captcha image, SMS button and navigation buttons
 * through an account_recovery binding that each SetContentView overload rebuilds before calling
 * the base method. Overloads given a view bind to that view, and the resource-id overload binds to
 * the activity. The properties read through the binding with null propagation, so they are null
 * before any content view is set.
 */
using Android.Support.Design.Button;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class AccountRecovery
    {
        /// <summary>
        /// Replaced on every SetContentView call; only the latest content's binding is kept.
        /// </summary>
        Binding.account_recovery layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.account_recovery(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.account_recovery(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.account_recovery(this, null);
            base.SetContentView(layoutResID);
        }

        public TextInputLayout RecoveryUsername => layoutBinding?.RecoveryUsername;

        public TextInputLayout RecoveryCaptcha => layoutBinding?.RecoveryCaptcha;

        public AppCompatImageView RecoveryCaptchaImage => layoutBinding?.RecoveryCaptchaImage;

        public TextInputLayout RecoveryTFA => layoutBinding?.RecoveryTFA;

        public MaterialButton RecoverySMSButton => layoutBinding?.RecoverySMSButton;

        public TextInputLayout RecoveryPassword => layoutBinding?.RecoveryPassword;

        public MaterialButton ResetButton => layoutBinding?.ResetButton;

        public ContentLoadingProgressBar RecoveryProgress => layoutBinding?.RecoveryProgress;

        public MaterialButton RegisterButton => layoutBinding?.RegisterButton;

        public MaterialButton LoginButton => layoutBinding?.LoginButton;
    }
}
