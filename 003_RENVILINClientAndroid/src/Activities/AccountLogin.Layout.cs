/*
 * Gives the login activity typed access to its controls through an account_login binding that each
 * SetContentView overload replaces before calling the base method, so the binding follows the most
 * recent content call. Every control property reads through it with null propagation and yields
 * null before any content is set.
 */
using Android.Support.Design.Button;
using Android.Support.Design.Widget;
using Android.Support.V4.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class AccountLogin
    {
        Binding.account_login layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.account_login(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.account_login(view, null);
            base.SetContentView(view, @params);
        }

        /// <summary>
        /// With only a resource id there is no view in hand, so the binding is built from the
        /// activity.
        /// </summary>
        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.account_login(this, null);
            base.SetContentView(layoutResID);
        }

        public TextInputLayout LoginUsername => layoutBinding?.LoginUsername;

        public TextInputLayout LoginPassword => layoutBinding?.LoginPassword;

        public MaterialButton LoginButton => layoutBinding?.LoginButton;

        public ContentLoadingProgressBar LoginProgress => layoutBinding?.LoginProgress;

        public MaterialButton RegisterButton => layoutBinding?.RegisterButton;

        public MaterialButton ResetButton => layoutBinding?.ResetButton;
    }
}
