/*
 * Turns JPush custom-message broadcasts into local notifications. Title and body come straight
 * from the intent. The optional extra holds a JSON map whose msg_info entry is a compressed
 * MessageInfo, which decides between a rich notification with a tap action and a plain one.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Common;
using Newtonsoft.Json;

namespace Bellanex.Client.AndroidClient.Notifications {
    [BroadcastReceiver(Exported = false, Name = "com.bellanex.android.PushNotificationReceiver")]
    [IntentFilter(new[] {
            "cn.jpush.android.intent.MESSAGE_RECEIVED",
            "cn.jpush.android.intent.NOTIFICATION_RECEIVED"
        },
        Categories = new[] {
            "com.bellanex.android"
        })]
    public class NotificationReceiver : BroadcastReceiver {
        #region Messages

        public override void OnReceive(Context context, Intent intent) {
            if (intent.Action == "cn.jpush.android.intent.MESSAGE_RECEIVED") {
                var title = intent.GetStringExtra("cn.jpush.android.TITLE");
                var body = intent.GetStringExtra("cn.jpush.android.MESSAGE");
                try {
                    var extra = intent.GetStringExtra("cn.jpush.android.EXTRA");
                    if (extra != null) {
                        var dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(extra);
                        var info = JsonConvert.DeserializeObject<MessageInfo>(dic.GetValueOrDefault("msg_info", "").Decompress());
                        // Messages addressed to the current user neither as receiver nor as target
                        // are dropped without a notification.
                        if (info.ReceiverID != Main.Client.Uid && info.TargetUserID != Main.Client.Uid) return;
                        if (info.Type == 0 || info.Type == 1)
                            NotificationHelpers.PostNotification(context, title, body, info);
                        else NotificationHelpers.PostNotification(context, title, body);
                    } else NotificationHelpers.PostNotification(context, title, body);
                } catch {
                    // Any exception while parsing the extra or checking the user falls back to a
                    // plain notification, so the message is still shown.
                    NotificationHelpers.PostNotification(context, title, body);
                }
            } else if (intent.Action == "cn.jpush.android.intent.NOTIFICATION_RECEIVED") {
            }
        }

        #endregion
    }
}
