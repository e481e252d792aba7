// Stands in for the push SDKs (JPush, Xiaomi MiPush, Huawei HMS): no push service, so no token; receivers run only when a host broadcasts.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace JPush.Xamarin
{
    public class JPushMessage : Java.Lang.Object
    {
        public string Alias { get; set; }
        public int ErrorCode { get; set; }
        public int Sequence { get; set; }
    }

    public static class JPushInterface
    {
        public static bool IsStopped { get; private set; }
        public static bool DebugMode { get; private set; }
        public static void SetDebugMode(bool debug) { DebugMode = debug; }
        public static void Init(Context context) { }
        public static string GetRegistrationID(Context context) => null;
        public static void StopPush(Context context) { if (!IsStopped) Android.Host.Device.Current?.Event("push stopped"); IsStopped = true; }
        public static void ResumePush(Context context) { if (IsStopped) Android.Host.Device.Current?.Event("push resumed"); IsStopped = false; }
    }
}

namespace JPush.Xamarin.Service
{
    public class JPushMessageReceiver : BroadcastReceiver
    {
        /// <summary>
        /// OnReceive does nothing here and in the other receivers, so a broadcast reaches none of
        /// the virtual callbacks unless a subclass overrides OnReceive, whereas the SDKs' receivers
        /// hand each broadcast on to them.
        /// </summary>
        public override void OnReceive(Context context, Intent intent) { }
        public virtual void OnAliasOperatorResult(Context context, JPushMessage message) { }
        public virtual void OnCheckTagOperatorResult(Context context, JPushMessage message) { }
        public virtual void OnMobileNumberOperatorResult(Context context, JPushMessage message) { }
        public virtual void OnTagOperatorResult(Context context, JPushMessage message) { }
    }
}

namespace XiaoMi.Push.SDK
{
    public class MiPushMessage : Java.Lang.Object
    {
        public string Content { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public class MiPushCommandMessage : Java.Lang.Object
    {
        public string Command { get; set; }
        public IList<string> CommandArguments { get; set; } = new List<string>();
        public long ResultCode { get; set; }
    }

    public class PushMessageReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent) { }
        public virtual void OnCommandResult(Context context, MiPushCommandMessage message) { }
        public virtual void OnNotificationMessageArrived(Context context, MiPushMessage message) { }
        public virtual void OnNotificationMessageClicked(Context context, MiPushMessage message) { }
        public virtual void OnReceiveMessage(Context context, MiPushMessage message) { }
        public virtual void OnReceivePassThroughMessage(Context context, MiPushMessage message) { }
        public virtual void OnRequirePermissions(Context context, string[] permissions) { }
    }

    public static class MiPushClient
    {
        public static bool IsEnabled { get; private set; }
        public static string UserAccount { get; private set; }
        /// <summary>
        /// Nothing is registered here, so no OnCommandResult follows, unlike MiPush, which reports
        /// the registration to the receiver.
        /// </summary>
        public static void RegisterPush(Context context, string appID, string appKey) { }
        public static void EnablePush(Context context) { IsEnabled = true; }
        public static void DisablePush(Context context) { IsEnabled = false; }
        public static void PausePush(Context context, string category) { }
        public static void ResumePush(Context context, string category) { }
        public static void SetUserAccount(Context context, string userAccount, string category) { UserAccount = userAccount; }
    }
}

namespace HuaWei.HMS.Agent
{
    public sealed class HMSAgent : Java.Lang.Object
    {
        public static void Connect(Activity activity, Java.Lang.Object handler) { }

        public sealed class Push : Java.Lang.Object
        {
            public static void EnableReceiveNormalMsg(bool enable, Java.Lang.Object handler) { }
            public static void EnableReceiveNotifyMsg(bool enable, Java.Lang.Object handler) { }
            /// <summary>
            /// The handler is never called back here, whereas the HMS agent reports the result code
            /// to it through OnResult.
            /// </summary>
            public static void GetToken(Java.Lang.Object handler) { }
        }
    }
}

namespace HuaWei.HMS.Agent.Push.Handler
{
    public interface IGetTokenHandler : Android.Runtime.IJavaObject
    {
        void OnResult(int rst);
    }
}

namespace HMS.Support.Push
{
    public class PushReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent) { }
        public virtual void OnEvent(Context context, Event @event, Bundle extras) { }
        public virtual bool OnPushMsg(Context context, byte[] msg, Bundle bundle) => false;
        public virtual void OnToken(Context context, string token, Bundle extras) { }

        public enum Event
        {
            NotificationOpened = 0,
            NotificationClickBtn = 1,
            PluginRsp = 2
        }
    }
}
