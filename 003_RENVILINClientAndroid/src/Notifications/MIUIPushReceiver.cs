/*
 * Receives Xiaomi push broadcasts, and it is exported, so broadcasts sent by other apps reach it.
 * Every message callback just defers to the base receiver, and only the result of the register
 * command is acted on.
 */
using XiaoMi.Push.SDK;
using Android.App;
using Android.Content;
using Android.OS;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Notifications {
    [BroadcastReceiver(Exported = true, Name = "com.bellanex.android.XiaoMiPushReceiver")]
    [IntentFilter(new[] {
        "com.xiaomi.mipush.RECEIVE_MESSAGE",
        "com.xiaomi.mipush.MESSAGE_ARRIVED",
        "com.xiaomi.mipush.ERROR"
    })]
    public class MIUIPushReceiver : PushMessageReceiver {
        public override void OnNotificationMessageClicked(Context context, MiPushMessage message) {
            base.OnNotificationMessageClicked(context, message);
        }

        public override void OnReceivePassThroughMessage(Context context, MiPushMessage message) {
            base.OnReceivePassThroughMessage(context, message);
        }

        public override void OnNotificationMessageArrived(Context context, MiPushMessage message) {
            base.OnNotificationMessageArrived(context, message);
        }

        public override void OnReceiveMessage(Context context, MiPushMessage message) {
            base.OnReceiveMessage(context, message);
        }

        public override void OnRequirePermissions(Context context, string[] permissions) {
            base.OnRequirePermissions(context, permissions);
        }

        public override void OnCommandResult(Context context, MiPushCommandMessage command) {
            // Other commands, and a register with a nonzero result code, are ignored.
            switch (command.Command) {
                case "register":
                    if (command.ResultCode == 0) {
                        // The token is the first command argument, or empty when none is given.
                        var token = command.CommandArguments.Count > 0 ? command.CommandArguments[0] : string.Empty;

                        #region Push Notification Token

                        // If no client exists, the upload is skipped, but the provider and token
                        // are still committed to settings, unlike the HMS receiver, which stores
                        // nothing before login.
                        Main.Client?.SetDeviceToken(Platform.Android, token, "MI");
                        Main.Settings.Edit().PutInt("PushProvider", (int)PushProvider.XiaoMi).PutString("PushToken", token).Commit();

                        #endregion
                    }
                    break;
            }
        }
    }
}
