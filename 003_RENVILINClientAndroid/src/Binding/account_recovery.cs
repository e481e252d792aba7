using Xamarin.Android.Design;
using Android.App;
using Android.Views;

namespace Binding
{
    /// <summary>
    /// The binding class of layout <code>Resource.Layout.account_recovery</code>.
    /// </summary>
    /// <remarks>
    /// Provides the automatic genenerated View references.
    /// </remarks>
    internal sealed class account_recovery : LayoutBinding
    {
        /// <summary>
        /// Backing field for Banner. Its only assignment in this class can come through the ref
        /// argument in the Banner getter, so other code should not write it directly.
        /// </summary>
        private Android.Support.V7.Widget.AppCompatImageView __Banner;

        /// <summary>
        /// Each private field below pairs with the property whose name drops the two leading
        /// underscores, and only that property's getter touches it.
        /// </summary>
        private Android.Support.Design.Widget.TextInputLayout __RecoveryUsername;

        private Android.Support.Design.Widget.TextInputLayout __RecoveryCaptcha;

        private Android.Support.V7.Widget.AppCompatImageView __RecoveryCaptchaImage;

        private Android.Support.Design.Widget.TextInputLayout __RecoveryTFA;

        private Android.Support.Design.Button.MaterialButton __RecoverySMSButton;

        private Android.Support.Design.Widget.TextInputLayout __RecoveryPassword;

        private Android.Support.Design.Button.MaterialButton __ResetButton;

        private Android.Support.V4.Widget.ContentLoadingProgressBar __RecoveryProgress;

        private Android.Support.Design.Button.MaterialButton __RegisterButton;

        private Android.Support.Design.Button.MaterialButton __LoginButton;

        private Android.Support.V7.Widget.AppCompatTextView __Copyright;

        /// <summary>
        /// Builds the binding over an activity. The handler defaults to null, and both arguments go
        /// unchanged to LayoutBinding; the body adds nothing. The Conditional flag on Preserve
        /// keeps this constructor through Xamarin linking whenever the class itself is kept.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public account_recovery(Android.App.Activity client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        /// <summary>
        /// Same as the activity overload, but rooted at a view, for callers that hold an inflated
        /// view rather than an activity.
        /// </summary>
        [global::Android.Runtime.PreserveAttribute(Conditional = true)]
        public account_recovery(Android.Views.View client, OnLayoutItemNotFoundHandler itemNotFoundHandler = null) : base (client, itemNotFoundHandler)
        {
        }

        public Android.Support.V7.Widget.AppCompatImageView Banner
        {
            get
            {
                // Every read calls FindView again with id 2131362044 and the same field. Reading
                // Banner twice therefore makes two FindView calls, each able to see whatever the
                // first one stored.
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362044, ref this.__Banner);
            }
        }

        public Android.Support.Design.Widget.TextInputLayout RecoveryUsername
        {
            get
            {
                // The id, not the property's place in the class, selects the view. The ids here
                // run out of declaration order: RecoveryCaptchaImage uses 2131362055 but is
                // declared before RecoveryTFA, which uses 2131362054.
                return this.FindView<Android.Support.Design.Widget.TextInputLayout>(2131362052, ref this.__RecoveryUsername);
            }
        }

        public Android.Support.Design.Widget.TextInputLayout RecoveryCaptcha
        {
            get
            {
                return this.FindView<Android.Support.Design.Widget.TextInputLayout>(2131362053, ref this.__RecoveryCaptcha);
            }
        }

        public Android.Support.V7.Widget.AppCompatImageView RecoveryCaptchaImage
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatImageView>(2131362055, ref this.__RecoveryCaptchaImage);
            }
        }

        public Android.Support.Design.Widget.TextInputLayout RecoveryTFA
        {
            get
            {
                return this.FindView<Android.Support.Design.Widget.TextInputLayout>(2131362054, ref this.__RecoveryTFA);
            }
        }

        public Android.Support.Design.Button.MaterialButton RecoverySMSButton
        {
            get
            {
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362057, ref this.__RecoverySMSButton);
            }
        }

        public Android.Support.Design.Widget.TextInputLayout RecoveryPassword
        {
            get
            {
                return this.FindView<Android.Support.Design.Widget.TextInputLayout>(2131362056, ref this.__RecoveryPassword);
            }
        }

        public Android.Support.Design.Button.MaterialButton ResetButton
        {
            get
            {
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362050, ref this.__ResetButton);
            }
        }

        public Android.Support.V4.Widget.ContentLoadingProgressBar RecoveryProgress
        {
            get
            {
                // The type argument names the class this binding expects at this id, here
                // ContentLoadingProgressBar. If the layout's view class changes, this argument and
                // the field type change with it.
                return this.FindView<Android.Support.V4.Widget.ContentLoadingProgressBar>(2131362058, ref this.__RecoveryProgress);
            }
        }

        public Android.Support.Design.Button.MaterialButton RegisterButton
        {
            get
            {
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362049, ref this.__RegisterButton);
            }
        }

        public Android.Support.Design.Button.MaterialButton LoginButton
        {
            get
            {
                return this.FindView<Android.Support.Design.Button.MaterialButton>(2131362047, ref this.__LoginButton);
            }
        }

        public Android.Support.V7.Widget.AppCompatTextView Copyright
        {
            get
            {
                return this.FindView<Android.Support.V7.Widget.AppCompatTextView>(2131362051, ref this.__Copyright);
            }
        }
    }
}
