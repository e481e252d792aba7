using System.IO;
using Android.App;
using Android.Content;

namespace Bellanex.Client.AndroidClient.Utilities
{
    public static class AppHelpers
    {
        /// <summary>
        /// Remove what the logged out account left on the device: its login, its database, notifications and downloads.
        /// </summary>
        public static void ResetAppData()
        {
            Main.Client?.DeleteLogin();
            Main.Client?.DeleteDBfile();

            var context = Application.Context;
            ((NotificationManager)context.GetSystemService(Context.NotificationService)).CancelAll();
            File.Delete(Path.Combine(context.FilesDir.AbsolutePath, "Notifications.db3"));
            foreach (var directory in new[] { Path.Combine(context.FilesDir.AbsolutePath, "Audio"), Path.Combine(context.FilesDir.AbsolutePath, "Files") })
            {
                if (Directory.Exists(directory))
                    Directory.Delete(directory, true);
            }
        }
    }
}
