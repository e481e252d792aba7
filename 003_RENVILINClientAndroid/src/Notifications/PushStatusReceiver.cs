/*
 * Handles JPush registration broadcasts. The registration id is saved to settings and, when a
 * login exists, uploaded to the server on the thread pool. Connection broadcasts pass the filter
 * but are not acted on.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Notifications {
    [BroadcastReceiver(Exported = false, Name = "com.bellanex.android.PushStatusReceiver")]
    [IntentFilter(new[] {
        "cn.jpush.android.intent.REGISTRATION",
        "cn.jpush.android.intent.CONNECTION"
    }, Categories = new[] {
        "com.bellanex.android"
    })]
    public class PushStatusReceiver : BroadcastReceiver {
        public override void OnReceive(Context context, Intent intent) {
            if (intent.Action == "cn.jpush.android.intent.REGISTRATION" &&
                intent.HasExtra("cn.jpush.android.REGISTRATION_ID")) {
                string registrationId = intent.GetStringExtra("cn.jpush.android.REGISTRATION_ID");
                // Provider and id are committed before the empty check, so an empty id still
                // overwrites the stored token.
                Main.Settings.Edit().PutInt("PushProvider", (int)PushProvider.JiGuang)
                    .PutString("PushToken", registrationId).Commit();
                if (!string.IsNullOrEmpty(registrationId)) // 获取到推送ID
                {
                    var client = Main.Client;
                    if (client != null && client.IsLoginExist()) {
                        Task.Run(() => {
                            client.SetDeviceToken(Platform.Android, registrationId, "JPush");
                        });
                        return;
                    }
                }
                // Reached when the id is empty or no login exists, so the error toast also shows
                // before the user has logged in.
                Toast.MakeText(context, Resource.String.toast_push_token_error, ToastLength.Short).Show();
            }
        }
    }
}
