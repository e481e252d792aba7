/*
 * Builds and posts Android notifications for pushed messages and removes them again later. Rich
 * notifications get a unique id, a tap target and a delete intent. Their id is saved with the
 * message and session in a local SQLite table, which CancelNotification reads to find which posted
 * notifications to cancel. On API 26 and later, notifications are posted to channels, and the
 * small icon follows a user preference.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Preferences;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Interfaces;
using SQLite;
using Path = System.IO.Path;
using TaskStackBuilder = Android.App.TaskStackBuilder;

namespace Bellanex.Client.AndroidClient.Notifications {
    public static partial class NotificationHelpers {
        #region Constants

        public const int NotificationCallback = 10240;

        public const string ChannelP2P = "Messages.P2P";
        public const string ChannelGroup = "Messages.Group";
        public const string ChannelAnnouncements = "Announcements";
        public const string ChannelSystem = "System";

        /// <summary>
        /// Icon choices are compared as strings because the preference stores them as strings;
        /// IconNone is also the fallback when no choice is saved.
        /// </summary>
        public const string IconNone = "-1";
        public const string IconDefault = "0";
        public const string IconColored = "1";
        public const string IconMaterial = "2";

        #endregion

        #region Static Methods

        /// <summary>
        /// Opens the notification cache file in the app's files directory, creating it if needed,
        /// with full mutex so a connection may be used across threads. The caller owns the
        /// connection and must dispose it.
        /// </summary>
        public static SQLiteConnection GetNotificationDatabase(Context context) {
            SQLiteConnection database =
                new SQLiteConnection(
                    Path.Combine(context.FilesDir.AbsolutePath, "Notifications.db3"),
                    SQLiteOpenFlags.FullMutex |
                    SQLiteOpenFlags.ReadWrite |
                    SQLiteOpenFlags.Create);
            // CreateTable runs on every open and leaves an existing table and its rows in place,
            // so the first use needs no separate setup.
            database.CreateTable<MessageNotification>();
            return database;
        }

        /// <summary>
        /// Create notification channels to group notifications story category
        /// </summary>
        /// <param name="context"></param>
        public static void CreateChannels(Context context) {
            // Channels only exist from API 26; on older systems notifications carry no channel, so
            // this returns early.
            if ((int)Build.VERSION.SdkInt < 26) return;
            var nm = (NotificationManager)context.GetSystemService(Context.NotificationService);
            nm.CreateNotificationChannels(new System.Collections.Generic.List<NotificationChannel> {
                new NotificationChannel(ChannelP2P, context.GetString(Resource.String.notification_channel_p2p), NotificationImportance.Default) {
                    Description = context.GetString(Resource.String.notification_channel_p2p_details),
                    LockscreenVisibility = NotificationVisibility.Private
                },
                new NotificationChannel(ChannelGroup, context.GetString(Resource.String.notification_channel_group), NotificationImportance.Default) {
                    Description = context.GetString(Resource.String.notification_channel_group_details),
                    LockscreenVisibility = NotificationVisibility.Private
                },
                new NotificationChannel(ChannelSystem, context.GetString(Resource.String.notification_channel_system), NotificationImportance.High) {
                    Description = context.GetString(Resource.String.notification_channel_system_details),
                    LockscreenVisibility = NotificationVisibility.Secret
                }
            });
        }

        private static int _lastNotificationId;
        private static readonly object NotificationIdLock = new object();

        /// <summary>
        /// Derives an id from the second of the year and bumps it past the last one, so ids never
        /// repeat within a process. For day 2 at 01:00:00 the value is 2*86400+3600=176400, and a
        /// second call in that same second gets 176401. The largest value, day 366 at 23:59:59, is
        /// 31708799 and fits in an int.
        /// </summary>
        private static int GenerateNotificationId() {
            var time = System.DateTime.Now;
            int id = time.DayOfYear * 86400 + (int)time.TimeOfDay.TotalSeconds;
            lock (NotificationIdLock) {
                if (id <= _lastNotificationId) id = _lastNotificationId + 1;
                _lastNotificationId = id;
            }
            return id;
        }

        #endregion

        #region Post Notification

        /// <summary>
        /// Posts a plain system notification with no tap action. It always uses id 0, so each call
        /// replaces the previous one posted this way.
        /// </summary>
        public static void PostNotification(Context context, string title, string body) {
            var builder = new NotificationCompat.Builder(context)
                .SetContentTitle(title).SetContentText(body)
                .SetTicker(context.GetString(Resource.String.notification_ticker))
                .SetDefaults(NotificationCompat.DefaultAll);
            if ((int)Build.VERSION.SdkInt >= 26) builder.SetChannelId(ChannelSystem);
            // For icon choice, the default picks the colored icon from API 21 and the older icon
            // below that. The material icon also gets a fixed accent color.
            var preference = PreferenceManager.GetDefaultSharedPreferences(context);
            if (preference != null)
                switch (preference.GetString("NotificationIcon", IconNone)) {
                    case IconNone:
                        builder.SetSmallIcon((int)Build.VERSION.SdkInt >= 21 ? Resource.Drawable.notification_small : Resource.Drawable.notification_android23);
                        break;
                    case IconDefault:
                        builder.SetSmallIcon(Resource.Drawable.notification_android23);
                        break;
                    case IconColored:
                        builder.SetSmallIcon(Resource.Drawable.notification_small);
                        break;
                    case IconMaterial:
                        builder.SetSmallIcon(Resource.Drawable.notification_material).SetColor(new Color(0, 150, 136));
                        break;
                }
            var nm = (NotificationManager)context.GetSystemService(Context.NotificationService);
            nm.Notify(0, builder.Build());
        }

        /// <summary>
        /// Posts a notification for the message described by info. Type 0 opens the chat for the
        /// session that ParseSessionInfo derives, which also chooses the channel. Type 1 opens the
        /// Dashboard, and any other type gets no tap action. The session stays -1 and User when not
        /// parsed.
        /// </summary>
        public static void PostNotification(Context context, string title, string body, MessageInfo info) {
            var builder = new NotificationCompat.Builder(context)
                .SetContentTitle(title).SetContentText(body)
                .SetTicker(context.GetString(Resource.String.notification_ticker))
                .SetDefaults(NotificationCompat.DefaultAll);
            Intent clickIntent;
            string channel = ChannelSystem;
            long sessionId = -1;
            UidType sessionType = UidType.User;
            switch (info.Type) {
                case 0:
                    ParseSessionInfo(info, out sessionId, out sessionType, out channel);
                    clickIntent = new Intent(context, typeof(Activities.Chat))
                        .PutExtra("ID", sessionId)
                        .PutExtra("Type", (int)sessionType);
                    break;
                case 1:
                    clickIntent = new Intent(context, typeof(Dashboard));
                    break;
                default:
                    clickIntent = null;
                    break;
            }
            int notificationId = GenerateNotificationId();
            var stackBuilder = TaskStackBuilder.Create(context);
            if (clickIntent != null) stackBuilder = stackBuilder.AddNextIntentWithParentStack(clickIntent);
            if (clickIntent != null) {
                // Using the notification id as the request code gives each notification its own
                // PendingIntent; with UpdateCurrent, a shared code would overwrite the extras of
                // an earlier notification's tap action.
                builder.SetContentIntent(stackBuilder.GetPendingIntent(notificationId, PendingIntentFlags.UpdateCurrent))
                    .SetAutoCancel(true);
            }
            if (channel != null && (int)Build.VERSION.SdkInt >= 26) builder.SetChannelId(channel);

            var preference = PreferenceManager.GetDefaultSharedPreferences(context);
            if (preference != null)
                switch (preference.GetString("NotificationIcon", IconNone)) {
                    case IconNone:
                        builder.SetSmallIcon((int)Build.VERSION.SdkInt >= 21 ? Resource.Drawable.notification_small : Resource.Drawable.notification_android23);
                        break;
                    case IconDefault:
                        builder.SetSmallIcon(Resource.Drawable.notification_android23);
                        break;
                    case IconColored:
                        builder.SetSmallIcon(Resource.Drawable.notification_small);
                        break;
                    case IconMaterial:
                        builder.SetSmallIcon(Resource.Drawable.notification_material).SetColor(new Color(0, 150, 136));
                        break;
                }
            #region Cache notification info
            // The row maps the message receive time, used as the message key, and the session to
            // the notification id for later cancellation. A database failure is swallowed so the
            // notification is still shown, just not cancellable by lookup.
            try {
                using (var db = GetNotificationDatabase(context))
                    db.InsertOrReplace(new MessageNotification() {
                    Id = notificationId,
                    MessageId = info.InstanceReceiveTime,
                    SessionId = sessionId,
                    SessionType = sessionType
                });
            } catch {
            }
            #endregion

            // The delete intent fires when the user swipes the notification away and carries its
            // id to DismissReceiver. The per-notification request code keeps these broadcasts
            // distinct.
            var intent = new Intent(context, typeof(DismissReceiver))
                .PutExtra("NotificationID", notificationId);

            var pendingIntent = PendingIntent.GetBroadcast(context, notificationId, intent, 0);
            // set the dismiss intent
            builder.SetDeleteIntent(pendingIntent);

            var nm = (NotificationManager)context.GetSystemService(Context.NotificationService);
            nm.Notify(notificationId, builder.Build());
        }

        #endregion

        #region Cancel Notification

        /// <summary>
        /// Cancels the notification cached for one message key and deletes its row. Get throws when
        /// no row has that key, and the catch turns a missing or already removed record into a
        /// no-op.
        /// </summary>
        public static void CancelNotification(Context context, long messageId) {
            try {
                using (var db = GetNotificationDatabase(context)) {
                var record = db.Get<MessageNotification>(messageId);
                var nm = (NotificationManager)context.GetSystemService(Context.NotificationService);
                nm.Cancel(record.Id);
                db.Delete<MessageNotification>(messageId);
                }
            } catch {
            }
        }

        /// <summary>
        /// Cancels every cached notification for one chat session, deleting each row by its message
        /// key.
        /// </summary>
        public static void CancelNotification(Context context, long sessionId, UidType sessionType) {
            try {
                using (var db = GetNotificationDatabase(context)) {
                var records = db.Table<MessageNotification>().Where(x => sessionId == x.SessionId && sessionType == x.SessionType);
                // ToList reads all matches first, so rows are not deleted while the query is still
                // being enumerated.
                foreach (var record in records.ToList()) {
                    var nm = (NotificationManager)context.GetSystemService(Context.NotificationService);
                    nm.Cancel(record.Id);
                    db.Delete<MessageNotification>(record.MessageId);
                }
                }
            } catch {
            }
        }

        #endregion
    }
}
