/*
 * Receives HMS push broadcasts, and the declared permission limits it to senders holding that
 * permission. The event and message callbacks only pass through to the base receiver. The token
 * callback is where the app reports its push token.
 */
using HMS.Support.Push;
using Android.App;
using Android.Content;
using Android.OS;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Notifications {

    [BroadcastReceiver(Name = "com.bellanex.android.HuaWeiPushReceiver", Permission = "com.bellanex.android.permission.PROCESS_PUSH_MSG")]
    [IntentFilter(new[]{
        "com.huawei.android.push.intent.REGISTRATION",
        "com.huawei.android.push.intent.RECEIVE",
        "com.huawei.intent.action.PUSH_DELAY_NOTIFY"
    })]
    public class EMUIPushReceiver : PushReceiver {
        public override void OnEvent(Context context, Event @event, Bundle bundle) {
            base.OnEvent(context, @event, bundle);
        }

        public override bool OnPushMsg(Context context, byte[] message, Bundle extras) {
            return base.OnPushMsg(context, message, extras);
        }

        /// <summary>
        /// 在设备从离线状态重新上线或者 App 首次上线时，将会调用此回调
        /// </summary>
        public override void OnToken(Context context, string token, Bundle extras) {
            // A null client makes the condition false. When the user is not logged in, the token
            // is neither sent nor stored in settings.
            if (Main.Client?.HasLoggedIn() ?? false) {
                Main.Client.SetDeviceToken(Platform.Android, token, "HMS");
                Main.Settings.Edit().PutInt("PushProvider", (int)PushProvider.HuaWei)
                    .PutString("PushToken", token).Commit();
            }
        }
    }
}
