using Android.App;
using Android.Content;
using Android.Widget;

namespace Bellanex.Client.AndroidClient.Utilities
{
    public static class ActivityHelpers
    {
        /// <summary>
        /// Start an activity of another app, or tell the user with <paramref name="errorText"/> that no app can handle the intent.
        /// </summary>
        public static void SafeStartActivity(Context context, Intent intent, string errorText)
        {
            try
            {
                context.StartActivity(intent);
            }
            catch (ActivityNotFoundException)
            {
                Toast.MakeText(context, errorText, ToastLength.Long).Show();
            }
        }

        public static void SafeStartActivityForResult(Activity activity, Intent intent, int requestCode, string errorText)
        {
            try
            {
                activity.StartActivityForResult(intent, requestCode);
            }
            catch (ActivityNotFoundException)
            {
                Toast.MakeText(activity, errorText, ToastLength.Long).Show();
            }
        }
    }
}
