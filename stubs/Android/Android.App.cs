// Stands in for Mono.Android's Android.App.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextThemeWrapper
    {
        public virtual Application Application { get; set; }
        public virtual Intent Intent { get; set; }
        public virtual Window Window { get; } = new Window();
        public virtual ComponentName ComponentName => new ComponentName(PackageName, GetType().FullName);
        public virtual string LocalClassName => GetType().Name;
        public override Context ApplicationContext => (Context)Application ?? this;
        public virtual View CurrentFocus => null;
        public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public virtual string Title { get; set; }
        public bool IsFinishing { get; protected set; }
        public Result ResultCode { get; protected set; }
        public Intent ResultData { get; protected set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnBackPressed() { Finish(); }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        public virtual bool DispatchKeyEvent(KeyEvent e) => false;

        // The content view (android.R.id.content) and the options menu that the host builds.
        internal ViewGroup Content => content ??= new Widget.FrameLayout(this) { Id = Android.Resource.Id.Content };
        ViewGroup content;
        internal Support.V7.View.Menu.MenuBuilder OptionsMenu { get; set; }

        internal void PerformCreate() { OnCreate(null); }
        internal void PerformStart() { OnStart(); }
        internal void PerformResume() { OnResume(); }
        internal void PerformPause() { OnPause(); }
        internal void PerformStop() { OnStop(); }
        internal void PerformDestroy() { OnDestroy(); }
        internal void PerformActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }

        public virtual void SetContentView(int layoutResID)
        {
            SetContentView(LayoutInflater.Inflate(layoutResID, null, false));
        }

        public virtual void SetContentView(View view)
        {
            Content.RemoveAllViews();
            Content.AddView(view);
            Window.DecorView = Content;
        }

        public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) { SetContentView(view); }
        public virtual View FindViewById(int id) => Content?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public virtual void StartActivityForResult(Intent intent, int requestCode) =>
            Android.Host.Device.Current?.StartActivity(this, intent, requestCode, PerformActivityResult);
        public virtual void StartActivityForResult(Type type, int requestCode) { StartActivityForResult(new Intent(this, type), requestCode); }
        public void SetResult([GeneratedEnum] Result resultCode) { ResultCode = resultCode; }
        public void SetResult([GeneratedEnum] Result resultCode, Intent data) { ResultCode = resultCode; ResultData = data; }

        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Android.Host.Device.Current?.Post(() => Android.Host.Device.Current.Finish(this));
        }

        public void RunOnUiThread(Action action)
        {
            if (Android.Host.Device.Current == null) action();
            else Android.Host.Device.Current.RunOnUiThread(action);
        }

        public virtual void InvalidateOptionsMenu() { OptionsMenu = null; }
        public void SetFinishOnTouchOutside(bool finish) { }
    }

    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    public class Application : ContextWrapper
    {
        public Application() { Context = this; }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) { Context = this; }

        public static Context Context { get; private set; }

        public virtual void OnCreate() { }
        internal List<IActivityLifecycleCallbacks> LifecycleCallbacks { get; } = new List<IActivityLifecycleCallbacks>();
        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) { LifecycleCallbacks.Add(callback); }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context) { Context = context; }
        public Dialog(Context context, int themeResId) : this(context) { }

        bool created;

        public Context Context { get; }
        public Window Window { get; } = new Window();
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public View ContentView { get; private set; }
        // What a DialogFragment does when its dialog goes.
        internal Action Dismissed { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual void OnBackPressed() { Cancel(); }

        public virtual void Show()
        {
            if (!created) { created = true; OnCreate(null); }
            IsShowing = true;
            Android.Host.Device.Current?.Show(this);
            showListener?.OnShow(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Android.Host.Device.Current?.Dismiss(this);
            Dismissed?.Invoke();
        }

        public virtual void Cancel() { Dismiss(); }
        public virtual void SetContentView(View view) { ContentView = view; }
        public virtual View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        public void SetCancelable(bool flag) { Cancelable = flag; }
        public void SetCanceledOnTouchOutside(bool cancel) { }
        IDialogInterfaceOnShowListener showListener;
        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) { showListener = listener; }
    }

    public class ProgressDialog : Dialog
    {
        public ProgressDialog(Context context) : base(context) { }
        public string Message { get; private set; }
        public ProgressDialogStyle Style { get; private set; }
        public void SetMessage(string message) { Message = message; }
        public void SetProgressStyle(ProgressDialogStyle style) { Style = style; }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool ClearTaskOnLaunch { get; set; }
        public bool ExcludeFromRecents { get; set; }
        public bool Exported { get; set; }
        public Type ParentActivity { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public bool AutoVerify { get; set; }
        public string DataScheme { get; set; }
        public string[] DataSchemes { get; set; }
        public string DataHost { get; set; }
        public string[] DataHosts { get; set; }
        public string DataPathPrefix { get; set; }
        public string[] DataPathPrefixes { get; set; }
        public int Priority { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name) { Name = name; }
        public string Name { get; }
        public string Value { get; set; }
        public string Resource { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AllowBackup { get; set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
        public NotificationVisibility LockscreenVisibility { get; set; }
    }

    public enum NotificationImportance
    {
        Low = 2,
        Default = 3,
        High = 4
    }

    public enum NotificationVisibility
    {
        Secret = -1,
        Private = 0,
        Public = 1
    }

    public class Notification : Java.Lang.Object
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Ticker { get; set; }
        public string ChannelId { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public PendingIntent DeleteIntent { get; set; }
        public bool AutoCancel { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        public IDictionary<int, Notification> Active { get; } = new Dictionary<int, Notification>();
        public IList<NotificationChannel> Channels { get; } = new List<NotificationChannel>();
        public void Notify(int id, Notification notification)
        {
            Active[id] = notification;
            Android.Host.Device.Current?.Event($"notification: {notification.Title}: {notification.Text}");
        }
        public void Cancel(int id) { Active.Remove(id); }
        public void CancelAll() { Active.Clear(); }
        public void CreateNotificationChannels(IList<NotificationChannel> channels) { foreach (var c in channels) Channels.Add(c); }
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        PendingIntent(Intent intent) { Intent = intent; }
        public Intent Intent { get; }
        bool broadcast;
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, [GeneratedEnum] PendingIntentFlags flags) => new PendingIntent(intent) { broadcast = true };
        internal static PendingIntent For(Intent intent) => new PendingIntent(intent);

        // What the system does with it: sends the broadcast, or starts the activity in a task of its own.
        internal void Send(Context context)
        {
            if (Intent == null) return;
            if (broadcast) context.SendBroadcast(Intent);
            else context.StartActivity(Intent.AddFlags(ActivityFlags.NewTask));
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 0x8000000
    }

    public sealed class SearchableInfo : Java.Lang.Object
    {
    }

    public class SearchManager : Java.Lang.Object
    {
        public SearchableInfo GetSearchableInfo(ComponentName componentName) => new SearchableInfo();
    }

    public sealed class TaskStackBuilder : Java.Lang.Object
    {
        readonly List<Intent> intents = new List<Intent>();
        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder();
        public TaskStackBuilder AddNextIntentWithParentStack(Intent nextIntent) { intents.Add(nextIntent); return this; }
        public PendingIntent GetPendingIntent(int requestCode, [GeneratedEnum] PendingIntentFlags flags) => PendingIntent.For(intents.Count == 0 ? null : intents[intents.Count - 1]);
    }
}
