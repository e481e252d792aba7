/*
 * Non-exported receiver for JPush operation results sent under the app's category. Alias, tag,
 * tag-check and mobile-number results are all handed to the base receiver unchanged, so no
 * app-specific handling happens here; reacting to one of those operations means replacing the base
 * call in the matching method.
 */
using Android.App;
using Android.Content;
using JPush.Xamarin.Service;

namespace Bellanex.Client.AndroidClient.Notifications {
    [BroadcastReceiver(Exported = false, Name = "com.bellanex.android.PushCallbackReceiver")]
    [IntentFilter(new[] {
            "cn.jpush.android.intent.RECEIVE_MESSAGE"
        },
        Categories = new[] {
            "com.bellanex.android"
        })]
    public class PushCallbackReceiver : JPushMessageReceiver {
        #region Methods

        public override void OnAliasOperatorResult(Context context, JPush.Xamarin.JPushMessage message) {
            base.OnAliasOperatorResult(context, message);
        }

        public override void OnCheckTagOperatorResult(Context context, JPush.Xamarin.JPushMessage message) {
            base.OnCheckTagOperatorResult(context, message);
        }

        public override void OnMobileNumberOperatorResult(Context context, JPush.Xamarin.JPushMessage message) {
            base.OnMobileNumberOperatorResult(context, message);
        }

        public override void OnTagOperatorResult(Context context, JPush.Xamarin.JPushMessage message) {
            base.OnTagOperatorResult(context, message);
        }

        #endregion
    }
}
