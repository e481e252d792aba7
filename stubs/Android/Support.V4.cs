// Stands in for the Android Support V4 library (Xamarin.Android.Support.v4): fragments, compat helpers, ViewPager, SwipeRefreshLayout.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity, Android.Arch.Lifecycle.ILifecycleOwner
    {
        public virtual FragmentManager SupportFragmentManager { get; } = new FragmentManager();
    }

    public class Fragment : Java.Lang.Object
    {
        public virtual FragmentActivity Activity { get; set; }
        public virtual Context Context => Activity;
        public virtual Views.View View { get; set; }
        public virtual Bundle Arguments { get; set; }
        public virtual LayoutInflater LayoutInflater => new LayoutInflater(Context);
        public virtual FragmentManager FragmentManager { get; set; }
        public virtual FragmentManager ChildFragmentManager { get; } = new FragmentManager();
        public string Tag { get; set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnViewCreated(Views.View view, Bundle savedInstanceState) { }
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public string GetString(int resId) => Context?.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Context?.GetString(resId, formatArgs);
        public void StartActivity(Intent intent) { Activity?.StartActivity(intent); }
        public void StartActivityForResult(Intent intent, int requestCode) { Activity?.StartActivityForResult(intent, requestCode); }
        public void RequestPermissions(string[] permissions, int requestCode) { }
    }

    public class DialogFragment : Fragment, IDialogInterface
    {
        public virtual Dialog Dialog { get; protected set; }
        public virtual bool Cancelable { get; set; } = true;
        public virtual int Theme => 0;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);
        public virtual void Show(FragmentManager manager, string tag) { Tag = tag; }
        public virtual int Show(FragmentTransaction transaction, string tag) { Tag = tag; return 0; }
        public virtual void Dismiss() { Dialog?.Dismiss(); }
        public virtual void Cancel() { Dismiss(); }
    }

    public class FragmentManager : Java.Lang.Object
    {
        public IList<Fragment> Fragments { get; } = new List<Fragment>();
        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
        public virtual Fragment FindFragmentByTag(string tag)
        {
            foreach (var fragment in Fragments)
                if (fragment.Tag == tag) return fragment;
            return null;
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        public const int TransitFragmentOpen = 4097;
        public const int TransitFragmentClose = 8194;

        public FragmentTransaction(FragmentManager manager) { Manager = manager; }
        public FragmentManager Manager { get; }
        public int ContainerViewId { get; private set; }
        public Fragment Fragment { get; private set; }

        public virtual FragmentTransaction Replace(int containerViewId, Fragment fragment) { ContainerViewId = containerViewId; Fragment = fragment; return this; }
        public virtual FragmentTransaction SetTransition(int transit) => this;
        public virtual int Commit() => 0;
        public virtual void CommitNow() { }
        public virtual void CommitNowAllowingStateLoss() { }
    }

    public abstract class FragmentPagerAdapter : V4.View.PagerAdapter
    {
        protected FragmentPagerAdapter(FragmentManager fm) { FragmentManager = fm; }
        public FragmentManager FragmentManager { get; }
        public abstract Fragment GetItem(int position);
    }

    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) { }
    }

    public static class NotificationCompat
    {
        public const int DefaultAll = -1;

        public class Builder : Java.Lang.Object
        {
            readonly Notification notification = new Notification();

            public Builder(Context context) { }

            public Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
            public Builder SetChannelId(string channelId) { notification.ChannelId = channelId; return this; }
            public Builder SetColor(int argb) { return this; }
            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Builder SetDeleteIntent(PendingIntent intent) { notification.DeleteIntent = intent; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetDefaults(int defaults) { return this; }
            public Builder SetSmallIcon(int icon) { return this; }
            public Builder SetTicker(string tickerText) { notification.Ticker = tickerText; return this; }
            public Notification Build() => notification;
        }
    }

    public static class ShareCompat
    {
        public class IntentBuilder : Java.Lang.Object
        {
            IntentBuilder() { }
            public Intent Intent { get; } = new Intent(Intent.ActionSend);
            public static IntentBuilder From(Activity launchingActivity) => new IntentBuilder();
            public IntentBuilder SetText(string text) { Intent.PutExtra("android.intent.extra.TEXT", text); return this; }
            public IntentBuilder SetType(string mimeType) { Intent.SetType(mimeType); return this; }
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
        public static int GetColor(Context context, int id) => context?.Resources.GetColor(id) ?? 0;
        public static Java.IO.File[] GetExternalFilesDirs(Context context, string type) =>
            new[] { new Java.IO.File(System.IO.Path.Combine(Android.OS.Environment.Root, "Android", "data", "files")) };
    }
}

namespace Android.Support.V4.Content.Res
{
    public static class ResourcesCompat
    {
        public static int GetColor(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res?.GetColor(id) ?? 0;
    }
}

namespace Android.Support.V4.Graphics.Drawable
{
    public static class DrawableCompat
    {
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;
        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) { drawable.Tint = tint; }
    }
}

namespace Android.Support.V4.View
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
    }

    public class ViewPager : ViewGroup
    {
        int currentItem;

        public ViewPager(Context context) : base(context) { }

        public PagerAdapter Adapter { get; set; }
        public int OffscreenPageLimit { get; set; }

        public int CurrentItem
        {
            get => currentItem;
            set
            {
                currentItem = value;
                PageSelected?.Invoke(this, new PageSelectedEventArgs(value));
            }
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) { Position = position; }
            public int Position { get; }
        }
    }

    public static class ViewCompat
    {
        public static void SetNestedScrollingEnabled(Android.Views.View view, bool enabled) { }
    }

    public static class MenuItemCompat
    {
        public static ActionProvider GetActionProvider(IMenuItem item) => (item as V7.View.Menu.MenuItemImpl)?.ActionProvider;
    }

    public abstract class ActionProvider : Java.Lang.Object
    {
    }
}

namespace Android.Support.V4.Widget
{
    public class ContentLoadingProgressBar : Android.Widget.ProgressBar
    {
        public ContentLoadingProgressBar(Context context) : base(context) { }
    }

    public class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public bool Refreshing { get; set; }
        public event EventHandler Refresh;
        public void SetColorSchemeResources(params int[] colorResIds) { }
    }
}
