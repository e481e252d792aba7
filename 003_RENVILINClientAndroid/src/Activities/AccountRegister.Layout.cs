/*
 * Gives the registration activity typed access to its form fields, captcha image, SMS and
 * navigation buttons and progress bar through an account_register binding. Each SetContentView
 * overload builds a new binding before delegating to the base method, from the supplied view when
 * there is one and from the activity for a resource id. The control properties pass through the
 * binding with null propagation and return null until content has been set.
 */
using Android.Support.Design.Button;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class AccountRegister
    {
        Binding.account_register layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.account_register(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.account_register(view, null);
            base.SetContentView(view, @params);
        }

        /// <summary>
        /// The binding is created from the activity, not from a view, since only a resource id is
        /// given.
        /// </summary>
        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.account_register(this, null);
            base.SetContentView(layoutResID);
        }

        public TextInputLayout RegisterUsername => layoutBinding?.RegisterUsername;

        public TextInputLayout RegisterCaptcha => layoutBinding?.RegisterCaptcha;

        public AppCompatImageView RegisterCaptchaImage => layoutBinding?.RegisterCaptchaImage;

        public TextInputLayout RegisterTFA => layoutBinding?.RegisterTFA;

        public MaterialButton RegisterSMSButton => layoutBinding?.RegisterSMSButton;

        public TextInputLayout RegisterPassword => layoutBinding?.RegisterPassword;

        public TextInputLayout RegisterNickname => layoutBinding?.RegisterNickname;

        public MaterialButton RegisterButton => layoutBinding?.RegisterButton;

        public ContentLoadingProgressBar RegisterProgress => layoutBinding?.RegisterProgress;

        public MaterialButton LoginButton => layoutBinding?.LoginButton;

        public MaterialButton ResetButton => layoutBinding?.ResetButton;
    }
}
