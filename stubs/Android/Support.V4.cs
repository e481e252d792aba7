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
        FragmentManager fragments;
        public virtual FragmentManager SupportFragmentManager => fragments ??= new FragmentManager { Host = this };
    }

    public class Fragment : Java.Lang.Object
    {
        public virtual FragmentActivity Activity { get; set; }
        public virtual Context Context => Activity;
        public virtual Views.View View { get; set; }
        public virtual Bundle Arguments { get; set; }
        public virtual LayoutInflater LayoutInflater => new LayoutInflater(Context);
        public virtual FragmentManager FragmentManager { get; set; }
        FragmentManager children;
        public virtual FragmentManager ChildFragmentManager => children ??= new FragmentManager { Host = Activity, Parent = this };
        public string Tag { get; set; }

        // Where the fragment's view goes and how far its lifecycle has come (0 none, 1 created, 2 started, 3 resumed).
        internal Views.ViewGroup Container { get; set; }
        internal int ContainerViewId { get; set; }
        internal int State { get; set; }

        internal void MoveTo(int target)
        {
            while (State < target)
            {
                State++;
                if (State == 1)
                {
                    OnCreate(null);
                    CreateView();
                    OnActivityCreated(null);
                }
                else if (State == 2) { OnStart(); Started(); }
                else OnResume();
                children?.Dispatch(State);
            }
            while (State > target)
            {
                children?.Dispatch(State - 1);
                if (State == 3) OnPause();
                else if (State == 2) OnStop();
                else
                {
                    OnDestroyView();
                    if (View != null) View.Parent?.RemoveView(View);
                    OnDestroy();
                }
                State--;
            }
        }

        internal virtual void Started() { }

        internal virtual void CreateView()
        {
            var container = Container ?? (ContainerViewId == 0 ? null : (FragmentManager?.Parent?.View ?? Activity?.Content)?.FindViewById(ContainerViewId) as ViewGroup);
            View = OnCreateView(LayoutInflater, container, null);
            if (View == null) return;
            if (container != null && View.Parent == null) container.AddView(View);
            OnViewCreated(View, null);
        }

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
        public void StartActivityForResult(Intent intent, int requestCode) =>
            Android.Host.Device.Current?.StartActivity(Activity, intent, requestCode, (code, result, data) => OnActivityResult(code, (int)result, data));
        public void RequestPermissions(string[] permissions, int requestCode) =>
            Android.Host.Device.Current?.Post(() => OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Permission.Granted)));
    }

    public class DialogFragment : Fragment, IDialogInterface
    {
        public virtual Dialog Dialog { get; protected set; }
        public virtual bool Cancelable { get; set; } = true;
        public virtual int Theme => 0;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);
        public virtual void Show(FragmentManager manager, string tag) { manager.BeginTransaction().Add(this, tag).Commit(); }
        public virtual int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();

        public virtual void Dismiss()
        {
            Dialog?.Dismiss();
            FragmentManager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual void Cancel() { Dismiss(); }

        // A dialog fragment's view goes into its dialog, which shows while the fragment is started.
        internal override void CreateView()
        {
            Dialog = OnCreateDialog(null);
            Dialog.SetCancelable(Cancelable);
            Dialog.Dismissed = () => FragmentManager?.BeginTransaction().Remove(this).Commit();
            View = OnCreateView(LayoutInflater, null, null);
            if (View != null) Dialog.SetContentView(View);
        }

        internal override void Started() { Dialog?.Show(); }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentActivity Host { get; set; }
        internal Fragment Parent { get; set; }
        internal int State => Parent?.State ?? state;
        int state;

        public IList<Fragment> Fragments { get; } = new List<Fragment>();
        public virtual FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        // The host's lifecycle reaches its fragments.
        internal void Dispatch(int newState)
        {
            state = newState;
            foreach (var fragment in new List<Fragment>(Fragments)) fragment.MoveTo(newState);
        }

        internal void Add(Fragment fragment, ViewGroup container, int containerViewId, string tag)
        {
            fragment.Activity = Host;
            fragment.FragmentManager = this;
            fragment.Container = container;
            fragment.ContainerViewId = containerViewId;
            if (tag != null) fragment.Tag = tag;
            Fragments.Add(fragment);
            fragment.MoveTo(State);
        }

        internal void Remove(Fragment fragment)
        {
            if (!Fragments.Remove(fragment)) return;
            fragment.MoveTo(0);
        }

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

        readonly List<Action> operations = new List<Action>();

        public FragmentTransaction(FragmentManager manager) { Manager = manager; }
        public FragmentManager Manager { get; }

        public virtual FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            operations.Add(() =>
            {
                foreach (var old in new List<Fragment>(Manager.Fragments))
                    if (old.ContainerViewId == containerViewId && old.Container == null) Manager.Remove(old);
                Manager.Add(fragment, null, containerViewId, null);
            });
            return this;
        }

        internal FragmentTransaction Add(Fragment fragment, string tag) { operations.Add(() => Manager.Add(fragment, null, 0, tag)); return this; }
        internal FragmentTransaction Remove(Fragment fragment) { operations.Add(() => Manager.Remove(fragment)); return this; }
        public virtual FragmentTransaction SetTransition(int transit) => this;

        public virtual int Commit()
        {
            if (Android.Host.Device.Current == null) CommitNow();
            else Android.Host.Device.Current.Post(CommitNow);
            // This always returns 0. The support library returns the back stack entry's identifier
            // when the transaction was added to the back stack, and a negative number otherwise.
            return 0;
        }

        public virtual void CommitNow() { foreach (var operation in operations) operation(); operations.Clear(); }
        public virtual void CommitNowAllowingStateLoss() { CommitNow(); }
    }

    public abstract class FragmentPagerAdapter : V4.View.PagerAdapter
    {
        protected FragmentPagerAdapter(FragmentManager fm) { FragmentManager = fm; }
        public FragmentManager FragmentManager { get; }
        public abstract Fragment GetItem(int position);
    }

    public static class ActivityCompat
    {
        // Every permission is granted: the activity hears so once the request returns.
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) =>
            Android.Host.Device.Current?.Post(() => activity.OnRequestPermissionsResult(requestCode, permissions, Array.ConvertAll(permissions, p => Permission.Granted)));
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
            /// <summary>
            /// SetColor here, and SetDefaults and SetSmallIcon below, store nothing. The support
            /// library builder keeps each of these values in the notification it builds.
            /// </summary>
            public Builder SetColor(int argb) { return this; }
            public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }
            public Builder SetDeleteIntent(PendingIntent intent) { notification.DeleteIntent = intent; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetDefaults(int defaults) { return this; }
            public Builder SetSmallIcon(int icon) { return this; }
            public Builder SetTicker(string tickerText) { notification.Ticker = tickerText; return this; }
            /// <summary>
            /// This returns the same Notification on every call, so later setter calls change
            /// notifications already built. The support library makes a new notification on each
            /// call.
            /// </summary>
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
            public IntentBuilder SetText(string text) { Intent.PutExtra(Intent.ExtraText, text); return this; }
            public IntentBuilder SetType(string mimeType) { Intent.SetType(mimeType); return this; }
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// This always reports Granted. Android answers Denied for a permission the app does not
        /// hold.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
        public static int GetColor(Context context, int id) => context?.Resources.GetColor(id) ?? 0;
        public static Java.IO.File[] GetExternalFilesDirs(Context context, string type) =>
            new[] { new Java.IO.File(System.IO.Path.Combine(Android.OS.Environment.Root, "Android", "data", "files")) };
    }
}

namespace Android.Support.V4.Content
{
    public static class FileProvider
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse("content://" + authority + file.AbsolutePath);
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

        PagerAdapter adapter;

        // A fragment pager adapter's pages are the views of its fragments, all made at once.
        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                if (!(value is V4.App.FragmentPagerAdapter pages)) return;
                // The support library pager creates fragment pages only for the current item and
                // its neighbours within OffscreenPageLimit. Here that limit is stored but has no
                // effect.
                for (var i = 0; i < pages.Count; i++) pages.FragmentManager.Add(pages.GetItem(i), this, Id, null);
            }
        }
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
        /// <summary>
        /// The colors are ignored here. The support library uses them for the refresh spinner's
        /// animation.
        /// </summary>
        public void SetColorSchemeResources(params int[] colorResIds) { }
        // The user's pull: the spinner shows and the listener is told.
        internal void Pull() { Refreshing = true; Refresh?.Invoke(this, EventArgs.Empty); }
    }
}
