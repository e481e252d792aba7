/*
 * Hosts the preference screen and turns the push service on or off when the push setting changes.
 * OnCreate places PreferencesFragment in the content area and starts listening to Main.Settings,
 * and OnDestroy stops listening. Only the EnablePush key is acted on. The push SDK called depends
 * on the detected system: HMS on EMUI, Xiaomi push on MIUI, and JPush otherwise.
 */
using Android.App;
using Android.Support.V7.App;
using Android.Support.Design.Widget;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using HuaWei.HMS.Agent;
using Bellanex.Client.AndroidClient.Fragments;
using Bellanex.Client.AndroidClient.Utilities;
using XiaoMi.Push.SDK;
using static Bellanex.Client.AndroidClient.Main;
using Android.Support.V7.Widget;
using Java.Lang;
using JPush.Xamarin;

namespace Bellanex.Client.AndroidClient.Activities
{
    [Activity(Label = "@string/app_name", Name = "com.bellanex.android.PreferencesActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class Settings : AppCompatActivity, ISharedPreferencesOnSharedPreferenceChangeListener
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Setup action bar for proper navigation
            SupportActionBar.EnableNavigableActionBar(Resource.String.title_settings);

            // CommitNow attaches the fragment synchronously, so the preferences are in place
            // before this method returns.
            SupportFragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content, new PreferencesFragment()).CommitNow();
            // Paired with the unregister call in OnDestroy, so the listener does not outlive the
            // activity.
            Main.Settings.RegisterOnSharedPreferenceChangeListener(this);
        }

        protected override void OnDestroy()
        {
            Main.Settings.UnregisterOnSharedPreferenceChangeListener(this);
            base.OnDestroy();
        }

        public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {
            switch (key)
            {
                case "EnablePush":
                {
                    // A missing value is treated as enabled. EMUI is tested before MIUI, so a
                    // device reporting both gets the HMS path.
                    if (sharedPreferences.GetBoolean(key, true))
                    {
                        if (OSHelpers.IsRunningEMUI())
                            HMSAgent.Push.EnableReceiveNotifyMsg(true, null);
                        else if (OSHelpers.IsRunningMIUI())
                            MiPushClient.ResumePush(ApplicationContext, null);
                        else
                            JPushInterface.ResumePush(ApplicationContext);
                    }
                    else
                    {
                        // Disabling pauses HMS and Xiaomi delivery but calls StopPush for JPush,
                        // while enabling uses ResumePush.
                        if (OSHelpers.IsRunningEMUI())
                            HMSAgent.Push.EnableReceiveNotifyMsg(false, null);
                        else if (OSHelpers.IsRunningMIUI())
                            MiPushClient.PausePush(ApplicationContext, null);
                        else
                            JPushInterface.StopPush(ApplicationContext);
                    }
                    break;
                }
                default:
                    break;
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only the Home button is handled, by going back. Every other item returns false
            // without reaching the base class.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return false;
        }
    }
}
