// Stands in for the Android system around the app: the activity manager (stack, lifecycle, intents, results, broadcasts), the main looper, the window manager's dialogs and toasts, the package manager's manifest, the app's data folder; and for the device's user (the host API).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.View.Menu;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Result = Android.App.Result;

namespace Android.Host
{
    // One device running one app: the host API that stubs/Device and the tests share.
    public class Device
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        readonly List<(DateTime Due, Action Work)> queue = new List<(DateTime, Action)>();
        readonly SemaphoreSlim posted = new SemaphoreSlim(0);
        readonly List<Record> stack = new List<Record>();
        readonly List<string> events = new List<string>();
        readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences>();
        readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        readonly Thread uiThread;
        // Pool threads that the host keeps busy itself (a test runner's, while it waits for the test), not the app's background work.
        int hostThreads;
        readonly XElement manifest;

        class Record
        {
            public Activity Activity;
            public int RequestCode = -1;
            public Action<int, Result, Intent> Deliver;
            public int State;
        }

        // appDir holds AndroidManifest.xml (or Properties/AndroidManifest.xml), Resources/ and Assets/; it defaults to the app assembly's folder.
        public Device(Assembly app, string dataDir, string appDir = null)
        {
            App = app;
            AppDir = appDir ?? Path.GetDirectoryName(app.Location);
            DataDir = Path.GetFullPath(dataDir);
            AssetsDir = Path.Combine(AppDir, "Assets");
            Directory.CreateDirectory(DataDir);
            uiThread = Thread.CurrentThread;
            hostThreads = BusyThreads();
            Resources = new AppResources(app, Path.Combine(AppDir, "Resources"));
            var manifestFile = Path.Combine(AppDir, "AndroidManifest.xml");
            manifest = XDocument.Load(File.Exists(manifestFile) ? manifestFile : Path.Combine(AppDir, "Properties", "AndroidManifest.xml")).Root;
            Current = this;
            OS.Environment.Root = Path.Combine(DataDir, "sdcard");
            // The app's own home, as Android gives each app: .NET's Personal folder (HOME/Documents) is then in the data folder.
            System.Environment.SetEnvironmentVariable("HOME", DataDir);
            Directory.CreateDirectory(Path.Combine(DataDir, "Documents"));
        }

        public static Device Current { get; private set; }
        public Assembly App { get; }
        public string AppDir { get; }
        public string DataDir { get; }
        // Where Assets.Open reads: the app's Assets/, or a copy with other settings (a test's server ports).
        public string AssetsDir { get; set; }
        public AppResources Resources { get; }
        public string PackageName => (string)manifest.Attribute("package");
        public string VersionName => (string)manifest.Attribute(AndroidNs + "versionName");
        // Host names the app reaches, mapped to an address (host:port) here, as an emulator's hosts file would; https becomes http.
        public IDictionary<string, string> Hosts { get; } = new Dictionary<string, string>();

        public string MapHost(string url)
        {
            var uri = new Uri(url);
            return Hosts.TryGetValue(uri.Host, out var address) ? "http://" + address + uri.PathAndQuery : url;
        }

        public Application Application { get; private set; }
        // How long the UI queue and the thread pool stay quiet before Idle returns, and the longest it waits.
        public int QuietMs { get; set; } = 300;
        public int TimeoutMs { get; set; } = 15000;
        // A recorder is recording (Android.Media.MediaRecorder)
        public bool Recording { get; internal set; }

        public Activity CurrentActivity => stack.LastOrDefault(r => !r.Activity.IsFinishing)?.Activity;
        public IList<Activity> Activities => stack.Select(r => r.Activity).ToList();
        public IList<Dialog> Dialogs { get; } = new List<Dialog>();
        public Dialog CurrentDialog => Dialogs.LastOrDefault();
        // The last snackbar shown, while its activity is the current one.
        public Snackbar Snackbar
        {
            get => snackbar?.View?.Context == CurrentActivity ? snackbar : null;
            internal set => snackbar = value;
        }

        Snackbar snackbar;

        // Creates the application class and starts the launcher activity, both named by the manifest.
        public void Launch()
        {
            var application = manifest.Element("application");
            var appType = Component((string)application.Attribute(AndroidNs + "name"));
            Application = appType == null ? new Application()
                : (Application)(appType.GetConstructor(System.Type.EmptyTypes) != null ? Activator.CreateInstance(appType)
                    : Activator.CreateInstance(appType, IntPtr.Zero, Runtime.JniHandleOwnership.DoNotTransfer));
            Application.OnCreate();
            var launcher = application.Elements("activity").First(a => a.Elements("intent-filter").Any(f =>
                f.Elements("action").Any(x => (string)x.Attribute(AndroidNs + "name") == Intent.ActionMain)
                && f.Elements("category").Any(x => (string)x.Attribute(AndroidNs + "name") == Intent.CategoryLauncher)));
            var intent = new Intent(Intent.ActionMain) { Component = Component((string)launcher.Attribute(AndroidNs + "name")) }.AddCategory(Intent.CategoryLauncher);
            Application.StartActivity(intent.AddFlags(ActivityFlags.NewTask));
            Idle();
        }

        // The class that a manifest name means: its [Application]/[Activity]/[BroadcastReceiver] Name, else its own full name.
        Type Component(string name)
        {
            if (name == null) return null;
            if (name.StartsWith(".")) name = PackageName + name;
            return App.GetTypes().FirstOrDefault(t => t.GetCustomAttributesData().Any(a => a.NamedArguments.Any(n => n.MemberName == "Name" && n.TypedValue.Value as string == name)))
                ?? App.GetTypes().FirstOrDefault(t => t.FullName == name);
        }

        // ---- the UI thread's queue

        public bool OnUiThread => Thread.CurrentThread == uiThread;

        public void Post(Action work, long delayMillis = 0)
        {
            lock (queue) queue.Add((DateTime.UtcNow.AddMilliseconds(delayMillis), work));
            posted.Release();
        }

        public void RunOnUiThread(Action work)
        {
            if (OnUiThread) work();
            else Post(work);
        }

        bool RunNext()
        {
            Action work = null;
            lock (queue)
            {
                var now = DateTime.UtcNow;
                // The earliest-posted of the due items runs first, not the one due soonest;
                // Android's looper runs messages in order of their due time.
                var index = queue.FindIndex(q => q.Due <= now);
                if (index >= 0) { work = queue[index].Work; queue.RemoveAt(index); }
            }
            work?.Invoke();
            return work != null;
        }

        static int BusyThreads()
        {
            ThreadPool.GetMaxThreads(out var max, out _);
            ThreadPool.GetAvailableThreads(out var available, out _);
            return max - available - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
        }

        bool PoolBusy()
        {
            var busy = BusyThreads();
            hostThreads = Math.Min(hostThreads, busy);
            return busy > hostThreads || ThreadPool.PendingWorkItemCount > 0;
        }

        // Runs the UI queue until it and the background work have been quiet for QuietMs (delayed work due before TimeoutMs included).
        public void Idle()
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(TimeoutMs);
            var quietSince = DateTime.UtcNow;
            var start = quietSince;
            while (DateTime.UtcNow < deadline)
            {
                // While the microphone records, the app is busy until the user stops it: no longer wait for it to go quiet
                if (Recording && (DateTime.UtcNow - start).TotalMilliseconds >= QuietMs) return;
                if (RunNext()) { quietSince = DateTime.UtcNow; continue; }
                bool waiting;
                lock (queue) waiting = queue.Any(q => q.Due < deadline);
                if (PoolBusy()) quietSince = DateTime.UtcNow;
                else if (!waiting && (DateTime.UtcNow - quietSince).TotalMilliseconds >= QuietMs) return;
                posted.Wait(20);
            }
        }

        // Runs the UI queue until the condition holds (checked on this thread) or the time is up.
        public bool WaitFor(Func<bool> condition, int timeoutMs = 15000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.UtcNow >= deadline) return false;
                if (!RunNext()) posted.Wait(20);
            }
            return true;
        }

        // ---- the activity manager

        internal void StartActivity(Context from, Intent intent, int requestCode, Action<int, Result, Intent> deliver) =>
            Post(() => Start(from, intent, requestCode, deliver));

        void Start(Context from, Intent intent, int requestCode, Action<int, Result, Intent> deliver)
        {
            // When several activities take an implicit intent, the first one found in the assembly
            // starts; Android asks the user to choose.
            var type = intent.Component ?? Match(intent, typeof(Activity)).FirstOrDefault() ?? (intent.Action == Intent.ActionPick ? typeof(ContactPicker) : null);
            if (type == null)
            {
                // Android throws ActivityNotFoundException here; this host logs an event instead
                // and, for a request, delivers Canceled with no data.
                Event($"(no activity for {intent.Action} {intent.DataString})");
                if (deliver != null) deliver(requestCode, Result.Canceled, null);
                return;
            }
            // ClearTask empties the stack even without NewTask; Android applies it only together
            // with FLAG_ACTIVITY_NEW_TASK.
            if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                foreach (var r in stack.ToList()) Finish(r.Activity, false);
            else if ((intent.Flags & ActivityFlags.ClearTop) != 0 && stack.Any(r => r.Activity.GetType() == type))
                foreach (var r in stack.SkipWhile(r => r.Activity.GetType() != type).ToList()) Finish(r.Activity, false);
            var previous = stack.LastOrDefault(r => r.State == 3);
            if (previous != null) Move(previous, 2);
            if (snackbar?.Duration != BaseTransientBottomBar.LengthIndefinite) snackbar = null;
            Popup = null;
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Application = Application;
            activity.Intent = intent;
            var label = type.GetCustomAttribute<ActivityAttribute>()?.Label;
            // An activity without a Label gets a null title; Android falls back to the
            // application's label.
            activity.Title = label == null ? null : Resources.Text(label);
            var record = new Record { Activity = activity, RequestCode = requestCode, Deliver = deliver };
            // FLAG_ACTIVITY_FORWARD_RESULT: the starter's reply target passes to the new activity
            if ((intent.Flags & ActivityFlags.ForwardResult) != 0 && stack.FirstOrDefault(r => r.Activity == from) is Record source)
            {
                (record.RequestCode, record.Deliver) = (source.RequestCode, source.Deliver);
                (source.RequestCode, source.Deliver) = (-1, null);
            }
            stack.Add(record);
            Move(record, 3);
            if (activity.IsFinishing) Finish(activity);
            else if (previous != null)
            {
                Move(previous, 1);
                if (previous.Activity.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) Finish(previous.Activity);
            }
        }

        // Lifecycle states: 0 none/destroyed, 1 created (stopped), 2 started (paused), 3 resumed.
        void Move(Record record, int target)
        {
            var a = record.Activity;
            var fragments = (a as Support.V4.App.FragmentActivity)?.SupportFragmentManager;
            while (record.State < target && !(a.IsFinishing && record.State > 0))
            {
                record.State++;
                switch (record.State)
                {
                    case 1: a.PerformCreate(); Callbacks(c => c.OnActivityCreated(a, null)); break;
                    case 2: a.PerformStart(); Callbacks(c => c.OnActivityStarted(a)); break;
                    case 3: a.PerformResume(); Callbacks(c => c.OnActivityResumed(a)); break;
                }
                fragments?.Dispatch(record.State);
            }
            while (record.State > target)
            {
                fragments?.Dispatch(record.State - 1);
                switch (record.State)
                {
                    case 3: a.PerformPause(); Callbacks(c => c.OnActivityPaused(a)); break;
                    case 2: a.PerformStop(); Callbacks(c => c.OnActivityStopped(a)); break;
                    case 1: a.PerformDestroy(); Callbacks(c => c.OnActivityDestroyed(a)); break;
                }
                record.State--;
            }
        }

        void Callbacks(Action<Application.IActivityLifecycleCallbacks> call) { foreach (var c in Application.LifecycleCallbacks.ToList()) call(c); }

        // Finish: the activity leaves the stack; the one below it gets the result and comes back (unless a new one is on its way).
        internal void Finish(Activity activity, bool resumeBelow = true)
        {
            var record = stack.FirstOrDefault(r => r.Activity == activity);
            if (record == null) return;
            var top = record == stack.Last();
            // The finishing activity is paused and stopped before the one below starts again;
            // Android stops it only after the one below has resumed.
            if (top) Move(record, 1);
            stack.Remove(record);
            foreach (var dialog in Dialogs.Where(d => d.Context == activity).ToList()) Dialogs.Remove(dialog);
            if (record.Deliver != null && record.RequestCode >= 0) record.Deliver(record.RequestCode, activity.ResultCode, activity.ResultData);
            if (top && resumeBelow && stack.Count > 0) Move(stack.Last(), 3);
            Move(record, 0);
        }

        // The classes (activities or receivers) whose [IntentFilter] takes the intent's action, categories and data.
        IEnumerable<Type> Match(Intent intent, Type kind)
        {
            var uri = intent.Data == null ? null : new Uri(intent.DataString, UriKind.RelativeOrAbsolute);
            bool Takes(IntentFilterAttribute f)
            {
                if (!f.Actions.Contains(intent.Action)) return false;
                // Android requires every filter to list the DEFAULT category for an implicit
                // startActivity; here the filter only has to list the intent's own categories.
                if (intent.Categories.Any(c => f.Categories?.Contains(c) != true)) return false;
                if (uri == null || !uri.IsAbsoluteUri) return uri == null;
                bool Any(string one, string[] many, Func<string, bool> test) => (one == null && many == null) || (one != null && test(one)) || (many?.Any(test) ?? false);
                // A filter that names no scheme, host or path prefix takes any data here, while on
                // Android a filter without data rules takes only intents without data; MIME types,
                // which Android also matches, are not checked.
                return Any(f.DataScheme, f.DataSchemes, s => s == uri.Scheme) && Any(f.DataHost, f.DataHosts, h => h == uri.Host)
                    && Any(f.DataPathPrefix, f.DataPathPrefixes, p => uri.AbsolutePath.StartsWith(p));
            }
            return App.GetTypes().Where(t => kind.IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttributes<IntentFilterAttribute>().Any(Takes));
        }

        internal void SendBroadcast(Intent intent) => Post(() =>
        {
            var types = intent.Component != null ? new[] { intent.Component } : Match(intent, typeof(BroadcastReceiver)).ToArray();
            if (types.Length == 0) Event("(no receiver for " + intent.Action + ")");
            foreach (var type in types) ((BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(Application, intent);
        });

        // ---- what the window manager shows besides the activity

        internal void Show(Dialog dialog) { if (!Dialogs.Contains(dialog)) Dialogs.Add(dialog); }
        internal void Dismiss(Dialog dialog) { Dialogs.Remove(dialog); }

        public void Event(string text)
        {
            lock (events) events.Add(text);
        }

        internal Java.Lang.Object Service(string name)
        {
            lock (services)
            {
                if (!services.TryGetValue(name, out var service))
                {
                    service = name switch
                    {
                        Context.ClipboardService => new ClipboardManager(),
                        Context.InputMethodService => new Views.InputMethods.InputMethodManager(),
                        Context.NotificationService => new NotificationManager(),
                        Context.PowerService => new PowerManager(),
                        Context.SearchService => new SearchManager(),
                        Context.SensorService => new Hardware.SensorManager(),
                        Context.VibratorService => new Vibrator(),
                        _ => null
                    };
                    services[name] = service;
                }
                return service;
            }
        }

        internal ISharedPreferences Preferences(string name)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out var prefs))
                    preferences[name] = prefs = new SharedPreferences(Path.Combine(DataDir, "shared_prefs", name + ".xml"));
                return prefs;
            }
        }

        // ---- the user

        // A shown view by its id name, else by its text or hint (the dialog's, when one shows); PARENT/ID is the view ID inside the view PARENT.
        public View Find(string idOrText)
        {
            var views = Shown().ToList();
            var slash = idOrText.IndexOf('/');
            return views.FirstOrDefault(v => IdName(v) == idOrText) ?? views.FirstOrDefault(v => Text(v) == idOrText)
                ?? views.FirstOrDefault(v => string.Equals(Text(v), idOrText, StringComparison.OrdinalIgnoreCase))
                ?? views.FirstOrDefault(v => (v as TextView)?.Hint == idOrText || (v as TextInputLayout)?.Hint == idOrText)
                ?? (slash < 0 ? null : Tree(views.FirstOrDefault(v => IdName(v) == idOrText.Substring(0, slash))).FirstOrDefault(v => IdName(v) == idOrText.Substring(slash + 1)));
        }

        public string IdName(View view) => view.Id == 0 ? null : Resources.Name("Id", view.Id);

        IEnumerable<View> Shown()
        {
            var dialog = CurrentDialog;
            return dialog != null ? Tree(dialog.ContentView) : Tree(CurrentActivity?.Content);
        }

        static IEnumerable<View> Tree(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible) yield break;
            yield return view;
            if (view is ViewPager pager)
            {
                foreach (var v in Tree(pager.GetChildAt(pager.CurrentItem))) yield return v;
                yield break;
            }
            if (view is RecyclerView list)
            {
                foreach (var holder in list.Bind())
                    foreach (var v in Tree(holder.ItemView)) yield return v;
                yield break;
            }
            if (view is ViewGroup group)
                foreach (var child in group.Children.ToList())
                    foreach (var v in Tree(child)) yield return v;
        }

        static string Text(View view) => view is TextView t ? t.Text : null;

        // What a list item shows: its texts, check boxes, a spinner (…), and the icons it takes taps on (by id name).
        string ItemPart(View view) => view is CompoundButton c ? ((c.Checked ? "[x] " : "[ ] ") + c.Text).Trim() : view is ProgressBar ? "…"
            : view is ImageView && view.ClickListener != null && view.Id != 0 ? "#" + IdName(view) : Text(view);

        View Require(string idOrText) => Find(idOrText) ?? throw new ArgumentException("no view " + idOrText + " on the screen");

        // Taps a view, a dialog's button or the snackbar's action.
        public void Tap(string idOrText)
        {
            if (CurrentDialog is Support.V7.App.AlertDialog alert && alert.Buttons.Any(b => b.Value.Text == idOrText))
            {
                var button = alert.Buttons.First(b => b.Value.Text == idOrText);
                button.Value.Handler?.Invoke(alert, new DialogClickEventArgs(button.Key));
                alert.Dismiss();
            }
            else if (CurrentDialog == null && Snackbar?.ActionText == idOrText && Find(idOrText) == null)
            {
                var snackbar = Snackbar;
                Snackbar = null;
                snackbar.ActionClick?.Invoke(snackbar.View);
            }
            else
            {
                var view = Require(idOrText);
                // The tap goes to the view, else to the nearest of its parents that listens (a list item, a card).
                if (!view.Enabled) Event("(" + idOrText + " is disabled)");
                else for (var v = view; v != null && !v.PerformClick() && !(v is CompoundButton); v = v.Parent) { }
            }
            Idle();
        }

        public void LongTap(string idOrText)
        {
            var view = Require(idOrText);
            if (view.Enabled)
                for (var v = view; v != null && !v.PerformLongClick(); v = v.Parent) { }
            Idle();
        }

        // Types into a text field (a TextInputLayout's EditText, a SearchView's query): text that begins with what is there is typed on, other text replaces it; typing clears the field's error.
        public void Type(string id, string text)
        {
            var view = Find(id) ?? ActionView(id) ?? Require(id);
            if (!view.Enabled) throw new ArgumentException(id + " is disabled");
            if (view is TextInputLayout layout) view = layout.EditText;
            if (view is Support.V7.Widget.SearchView search) { search.Query = text; search.QueryTextListener?.OnQueryTextChange(text); }
            else if (view is TextView field && view.Enabled)
            {
                field.Error = null;
                field.Typed(text);
            }
            else throw new ArgumentException(id + " takes no text");
            Idle();
        }

        // The editor action (IME Done/Send/Search...) of a text field.
        public void Submit(string id, Views.InputMethods.ImeAction action = Views.InputMethods.ImeAction.Done)
        {
            var view = Find(id) ?? ActionView(id) ?? Require(id);
            if (view is TextInputLayout layout) view = layout.EditText;
            if (view is Support.V7.Widget.SearchView search) search.QueryTextListener?.OnQueryTextSubmit(search.Query);
            else ((TextView)view).OnEditorAction(action);
            Idle();
        }

        public RecyclerView.ViewHolder Item(string list, int position) =>
            (Require(list) as RecyclerView ?? throw new ArgumentException(list + " is not a list")).Bind().ElementAtOrDefault(position)
            ?? throw new ArgumentException(list + " has no item " + position);

        public void TapItem(string list, int position) { Item(list, position).ItemView.PerformClick(); Idle(); }

        // Taps a view of item N by its id name (a switch in a list item).
        public void TapItem(string list, int position, string id)
        {
            (Tree(Item(list, position).ItemView).FirstOrDefault(v => IdName(v) == id) ?? throw new ArgumentException($"no view {id} in item {position} of {list}")).PerformClick();
            Idle();
        }
        public void LongTapItem(string list, int position) { Item(list, position).ItemView.PerformLongClick(); Idle(); }

        // The popup menu on the screen (a MenuPopupHelper shown), until an item is picked or Back closes it.
        public MenuBuilder Popup { get; internal set; }

        // Picks an item of the popup menu, else an options-menu item (or a bottom navigation item), by its id name or title; "home" is the action bar's up button.
        public void Menu(string idOrTitle)
        {
            var activity = CurrentActivity ?? throw new InvalidOperationException("no activity");
            bool Is(IMenuItem i) => Resources.Name("Id", i.ItemId) == idOrTitle || (i as MenuItemImpl)?.Title == idOrTitle;
            if (Popup != null)
            {
                var picked = Popup.Items.FirstOrDefault(i => i.IsVisible && Is(i)) ?? throw new ArgumentException("no popup item " + idOrTitle);
                var popup = Popup;
                Popup = null;
                // A share item opens the system's chooser with the intent its provider holds.
                if (picked.ActionProvider is ShareActionProvider share) Event($"chooser: {share.ShareIntent?.Action} {share.ShareIntent?.Type} \"{share.ShareIntent?.GetStringExtra(Intent.ExtraText)}\"");
                else popup.Picked?.Invoke(picked);
                Idle();
                return;
            }
            var item = OptionsMenu(activity)?.Items.FirstOrDefault(i => i.IsVisible && Is(i));
            if (item != null || idOrTitle == "home")
            {
                // An item with an action view (a search field) opens it when the activity leaves the item to it.
                if (!activity.OnOptionsItemSelected(item ?? new MenuItemImpl(Android.Resource.Id.Home, "home")) && item?.ActionView != null)
                    item.ActionExpandListener?.OnMenuItemActionExpand(item);
            }
            else
            {
                var navigation = Shown().OfType<BottomNavigationView>().FirstOrDefault(n => ((MenuBuilder)n.Menu).Items.Any(Is))
                    ?? throw new ArgumentException("no menu item " + idOrTitle);
                navigation.Select(((MenuBuilder)navigation.Menu).Items.First(Is));
            }
            Idle();
        }

        // The action view (a SearchView) of an options-menu item, by the item's id name.
        View ActionView(string id) => CurrentActivity == null ? null : OptionsMenu(CurrentActivity).Items.FirstOrDefault(i => Resources.Name("Id", i.ItemId) == id)?.ActionView;

        static MenuBuilder OptionsMenu(Activity activity)
        {
            if (activity.OptionsMenu == null)
            {
                activity.OptionsMenu = new MenuBuilder(activity);
                // Only OnCreateOptionsMenu runs, once, when the menu is first needed;
                // OnPrepareOptionsMenu, which Android calls each time before showing the menu, is
                // not called here.
                if (!activity.OnCreateOptionsMenu(activity.OptionsMenu)) activity.OptionsMenu.Items.Clear();
            }
            return activity.OptionsMenu;
        }

        // A pull-to-refresh on a list (or on its SwipeRefreshLayout).
        public void Pull(string list)
        {
            var view = Require(list);
            while (view != null && !(view is Support.V4.Widget.SwipeRefreshLayout)) view = view.Parent;
            ((Support.V4.Widget.SwipeRefreshLayout)view ?? throw new ArgumentException(list + " has no pull-to-refresh")).Pull();
            Idle();
        }

        public void Back()
        {
            if (Popup != null) Popup = null;
            else if (CurrentDialog != null)
            {
                if (CurrentDialog.Cancelable) CurrentDialog.OnBackPressed();
            }
            else CurrentActivity?.OnBackPressed();
            Idle();
        }

        // A link opened from outside the app: the activity whose VIEW filter takes it.
        public void Open(string url)
        {
            Application.StartActivity(new Intent(Intent.ActionView, Net.Uri.Parse(url)).AddCategory(Intent.CategoryBrowsable).AddFlags(ActivityFlags.NewTask));
            Idle();
        }

        public void Broadcast(string action, IDictionary<string, string> extras = null)
        {
            var intent = new Intent(action);
            foreach (var pair in extras ?? new Dictionary<string, string>()) intent.PutExtra(pair.Key, pair.Value);
            Application.SendBroadcast(intent);
            Idle();
        }

        // ---- the notification shade

        // The notifications posted and not cancelled.
        public IList<Notification> Notifications => ((NotificationManager)Service(Context.NotificationService)).Active.Values.ToList();

        // Taps notification N: its content intent is sent (an auto-cancel one goes); swiping it away sends its delete intent.
        public void TapNotification(int n) => Notify(n, false);
        public void DismissNotification(int n) => Notify(n, true);

        void Notify(int n, bool dismiss)
        {
            var manager = (NotificationManager)Service(Context.NotificationService);
            var posted = manager.Active.ElementAtOrDefault(n);
            if (posted.Value == null) throw new ArgumentException("no notification " + n);
            if (dismiss || posted.Value.AutoCancel) manager.Cancel(posted.Key);
            (dismiss ? posted.Value.DeleteIntent : posted.Value.ContentIntent)?.Send(Application);
            Idle();
        }

        // ---- the sensors

        // The phone brought to the ear (near) or taken away: the proximity sensor reports 0, else its maximum range, to the listeners registered for it.
        public void Proximity(bool near)
        {
            var sensors = (Hardware.SensorManager)Service(Context.SensorService);
            foreach (var (listener, sensor) in sensors.Listeners.Where(l => l.Sensor.Type == Hardware.SensorType.Proximity).ToList())
                Post(() => listener.OnSensorChanged(new Hardware.SensorEvent(sensor, new[] { near ? 0f : sensor.MaximumRange })));
            Idle();
        }

        // ---- the screen as text

        public string Screen()
        {
            var text = new StringBuilder();
            var activity = CurrentActivity;
            if (activity == null) text.AppendLine("(no activity)");
            else
            {
                var title = (activity as Support.V7.App.AppCompatActivity)?.SupportActionBar.Title ?? activity.Title;
                text.AppendLine($"== {activity.GetType().Name}" + (title == null ? "" : $" \"{title}\""));
                var menu = OptionsMenu(activity).Items.Where(i => i.IsVisible).Select(i => $"[{Resources.Name("Id", i.ItemId) ?? i.Title}] {i.Title}").ToList();
                if (menu.Count > 0) text.AppendLine("menu: " + string.Join("  ", menu));
                Render(activity.Content, text, 1);
            }
            foreach (var dialog in Dialogs)
            {
                text.Append("-- dialog");
                if (dialog is Support.V7.App.AlertDialog alert)
                {
                    if (alert.Title != null) text.Append($" \"{alert.Title}\"");
                    if (alert.Message != null) text.Append(": " + alert.Message);
                    foreach (var button in alert.Buttons.OrderBy(b => b.Key)) text.Append($"  [{button.Value.Text}]");
                }
                else if (dialog is ProgressDialog progress) text.Append(": " + progress.Message);
                text.AppendLine();
                Render(dialog.ContentView, text, 1);
            }
            if (Popup != null) text.AppendLine("-- popup: " + string.Join("  ", Popup.Items.Where(i => i.IsVisible).Select(i => $"[{Resources.Name("Id", i.ItemId)}] {i.Title}")));
            if (Snackbar != null) text.AppendLine("-- snackbar: " + Snackbar.Text + (Snackbar.ActionText == null ? "" : $"  [{Snackbar.ActionText}]"));
            lock (events)
            {
                foreach (var e in events) text.AppendLine("-- " + e);
                events.Clear();
            }
            return text.ToString();
        }

        void Render(View view, StringBuilder text, int depth)
        {
            if (view == null || view.Visibility != ViewStates.Visible) return;
            var line = Describe(view);
            if (line != null) text.Append(' ', depth * 2).AppendLine(line);
            var inner = line == null ? depth : depth + 1;
            if (view is RecyclerView list)
            {
                var i = 0;
                foreach (var holder in list.Bind())
                    text.Append(' ', inner * 2).AppendLine($"{i++}: " + string.Join(" | ", Tree(holder.ItemView).Select(ItemPart).Where(t => !string.IsNullOrEmpty(t))));
            }
            else if (view is ViewPager pager) Render(pager.GetChildAt(pager.CurrentItem), text, inner);
            else if (view is ViewGroup group && !(view is TextInputLayout))
                foreach (var child in group.Children.ToList()) Render(child, text, inner);
        }

        string Describe(View view)
        {
            var id = IdName(view);
            var parts = new List<string>();
            if (view is TextInputLayout layout)
            {
                var edit = layout.EditText;
                parts.Add($"{edit?.GetType().Name ?? "TextInputLayout"} \"{Masked(edit)}\"");
                if (layout.Hint != null) parts.Add("hint: " + layout.Hint);
                if (edit?.Error != null) parts.Add("error: " + edit.Error);
            }
            else if (view is TextView t)
            {
                parts.Add($"{view.GetType().Name} \"{Masked(t)}\"");
                if (t.Hint != null && t is EditText) parts.Add("hint: " + t.Hint);
                if (t.Error != null) parts.Add("error: " + t.Error);
                if (t is CompoundButton c) parts.Add(c.Checked ? "[x]" : "[ ]");
                if (id == null && string.IsNullOrEmpty(t.Text)) return null;
            }
            else if (view is RecyclerView list) parts.Add($"list ({list.GetAdapter()?.ItemCount ?? 0} items)");
            else if (view is BottomNavigationView navigation)
                parts.Add(string.Join("  ", ((MenuBuilder)navigation.Menu).Items.Where(i => i.IsVisible).Select(i => $"[{Resources.Name("Id", i.ItemId)}] {i.Title}" + (i.ItemId == navigation.SelectedItemId ? " *" : ""))));
            else if (id == null) return null;
            else parts.Add(view.GetType().Name);
            if (view is ImageView image && image.ImageBitmap != null) parts.Add($"{image.ImageBitmap.Width}×{image.ImageBitmap.Height} picture");
            if (view is FendaVik.FlexibleAdapter.FastScroller.FastScroller scroller && scroller.Index.Count > 0) parts.Add("index: " + string.Join(" ", scroller.Index));
            if (!view.Enabled) parts.Add("(disabled)");
            return (id == null ? "" : "#" + id + " ") + string.Join("  ", parts);
        }

        static string Masked(TextView view) => view == null ? "" : (view.InputType & 0xfff) == 0x81 ? new string('*', view.Text.Length) : view.Text;
    }

    // SharedPreferences kept in an XML file in the data folder, as Android keeps them.
    class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string file;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

        public SharedPreferences(string file)
        {
            this.file = file;
            if (!File.Exists(file)) return;
            foreach (var e in XDocument.Load(file).Root.Elements())
            {
                var v = (string)e.Attribute("value") ?? e.Value;
                // Only int, long and boolean elements are parsed, and any other kind (a float, a
                // string set) is kept as its text; Android restores those as a float and a set.
                values[(string)e.Attribute("name")] = e.Name.LocalName switch
                {
                    "int" => int.Parse(v), "long" => long.Parse(v), "boolean" => bool.Parse(v), _ => (object)v
                };
            }
        }

        /// <summary>
        /// A stored value of another type gives defValue; Android's getters throw
        /// ClassCastException for it.
        /// </summary>
        T Get<T>(string key, T defValue) { lock (values) return values.TryGetValue(key, out var v) && v is T t ? t : defValue; }
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public int GetInt(string key, int defValue) => Get(key, defValue);
        public long GetLong(string key, long defValue) => Get(key, defValue);
        public bool Contains(string key) { lock (values) return values.ContainsKey(key); }
        public ISharedPreferencesEditor Edit() => new Editor(this);
        /// <summary>
        /// Listeners are held strongly here; Android's SharedPreferences keeps only weak
        /// references, so an otherwise unreferenced listener stops hearing there.
        /// </summary>
        public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) { listeners.Add(listener); }
        public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener) { listeners.Remove(listener); }

        void Apply(Dictionary<string, object> changes)
        {
            lock (values)
            {
                foreach (var change in changes)
                    if (change.Value == null) values.Remove(change.Key);
                    else values[change.Key] = change.Value;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                new XElement("map", values.Select(p => p.Value is string s ? new XElement("string", new XAttribute("name", p.Key), s)
                    : new XElement(p.Value is bool ? "boolean" : p.Value is long ? "long" : "int", new XAttribute("name", p.Key), new XAttribute("value", p.Value.ToString())))).Save(file);
            }
            // Every key in the edit is reported, unchanged values included, on the calling thread;
            // Android skips keys whose value did not change and calls listeners on the main
            // thread.
            foreach (var key in changes.Keys)
                foreach (var listener in listeners.ToList()) listener.OnSharedPreferenceChanged(this, key);
        }

        class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            public Editor(SharedPreferences prefs) { this.prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object value) { changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);
            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            /// <summary>
            /// The changes stay in the editor after Commit or Apply, so using the editor again
            /// writes them again; Android's editor empties itself when it commits.
            /// </summary>
            public bool Commit() { prefs.Apply(changes); return true; }
            /// <summary>
            /// The file is written before Apply returns; Android's apply writes it in the
            /// background.
            /// </summary>
            public void Apply() { prefs.Apply(changes); }
        }
    }
}
