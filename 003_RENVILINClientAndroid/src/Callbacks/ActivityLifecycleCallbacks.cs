/*
 * Tracks whether the app has a visible, interactive activity by writing IsInForeground on the Main
 * application object. Resume sets it true and pause sets it false, while every other lifecycle
 * callback does nothing. It only takes effect once registered with the application.
 */
using Android.App;
using Android.OS;

namespace Bellanex.Client.AndroidClient.Callbacks {
    public class ActivityLifecycleCallbacks : Java.Lang.Object, Application.IActivityLifecycleCallbacks {
        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) {
        }

        public void OnActivityDestroyed(Activity activity) {
        }

        public void OnActivityPaused(Activity activity) {
            if (activity.Application is Main app) {
                app.IsInForeground = false;
            }
        }

        public void OnActivityResumed(Activity activity) {
            if (activity.Application is Main app) {
                app.IsInForeground = true;
            }
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) {
        }

        public void OnActivityStarted(Activity activity) {
        }

        public void OnActivityStopped(Activity activity) {
        }
    }
}
