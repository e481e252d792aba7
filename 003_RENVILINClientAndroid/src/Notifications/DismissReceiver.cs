/*
 * Runs when a notification is dismissed. It reads the notification id from the intent, finds the
 * stored MessageNotification row with that Id, and deletes the row keyed by its MessageId.
 */
using Android.Content;
using SQLite;

namespace Bellanex.Client.AndroidClient.Notifications
{
	[BroadcastReceiver(Name = "com.bellanex.android.NotificationDismissedReceiver", Exported = false)]
	public class DismissReceiver : BroadcastReceiver
	{
		public const string ExtraNotificationId = "NotificationID";

		public override void OnReceive(Context context, Intent intent)
		{
			var id = intent.GetIntExtra(ExtraNotificationId, -1);
			if (id != -1)
			{
				// Any exception is swallowed, including the case where no row matches the id, so
				// failures here go unreported.
				try
				{
					using (var database = NotificationHelpers.GetNotificationDatabase(context))
					{
						var notification = database.Get<MessageNotification>(x => x.Id == id);
						database.Delete<MessageNotification>(notification.MessageId);
					}
				}
				catch { }
			}
		}
	}
}
