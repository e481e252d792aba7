// Stands in for Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res.
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Database;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string ClipboardService = "clipboard";
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string SearchService = "search";
        public const string SensorService = "sensor";
        public const string VibratorService = "vibrator";

        public virtual Context ApplicationContext => (Context)Android.Host.Device.Current?.Application ?? this;
        public virtual Res.AssetManager Assets { get; set; } = new Res.AssetManager();
        public virtual Res.Resources Resources { get; set; } = new Res.Resources();
        public virtual Java.IO.File CacheDir => DataFolder("cache");
        public virtual Java.IO.File FilesDir => DataFolder("files");
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
        public virtual PM.PackageManager PackageManager { get; } = new PM.PackageManager();
        string packageName;
        public virtual string PackageName { get => packageName ?? Android.Host.Device.Current?.PackageName; set => packageName = value; }

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);
        public virtual Java.Lang.Object GetSystemService(string name) => Android.Host.Device.Current?.Service(name);
        public virtual void StartActivity(Intent intent) { Android.Host.Device.Current?.StartActivity(this, intent, -1, null); }
        public virtual void StartActivity(Type type) { StartActivity(new Intent(this, type)); }
        public virtual void SendBroadcast(Intent intent) { Android.Host.Device.Current?.SendBroadcast(intent); }
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Android.Host.Device.Current?.Preferences(name);

        // A folder of the app's data folder (the system's temporary folder when no device runs).
        static Java.IO.File DataFolder(string name)
        {
            var path = Path.Combine(Android.Host.Device.Current?.DataDir ?? Path.GetTempPath(), name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }

    public enum FileCreationMode
    {
        Private = 0
    }

    public class ContextWrapper : Context
    {
    }

    public interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public interface IDialogInterfaceOnShowListener : IJavaObject
    {
        void OnShow(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public interface ISharedPreferences : IJavaObject
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        int GetInt(string key, int defValue);
        long GetLong(string key, long defValue);
        bool Contains(string key);
        ISharedPreferencesEditor Edit();
        void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
        void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener);
    }

    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutLong(string key, long value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
        void Apply();
    }

    public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
    {
        void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Net.Uri uri) { Action = action; Data = uri; }
        /// <summary>
        /// Only the type is kept and the context is ignored, unlike Android, which builds a
        /// component name from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, Type type) { Component = type; }

        public string Action { get; set; }
        public Type Component { get; set; }
        public Net.Uri Data { get; set; }
        public string DataString => Data?.ToString();
        public string Type { get; set; }
        public string Package { get; set; }
        public ActivityFlags Flags { get; set; }
        public ICollection<string> Categories { get; } = new List<string>();
        public Bundle Extras { get; } = new Bundle();

        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetData(Net.Uri data) { Data = data; return this; }
        public Intent SetType(string type) { Type = type; return this; }
        public Intent SetDataAndType(Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetPackage(string packageName) { Package = packageName; return this; }
        /// <summary>
        /// Resolves only from the explicit component and never consults the package manager, unlike
        /// Android, which also resolves implicit intents to a matching installed activity.
        /// </summary>
        public ComponentName ResolveActivity(PM.PackageManager pm) => Component == null ? null : new ComponentName(PackageName, Component.FullName);
        static string PackageName => "";

        public Intent PutExtra(string name, string value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, long value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, double value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { Extras.Put(name, value); return this; }
        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) { Extras.Put(name, value); return this; }
        public void RemoveExtra(string name) { Extras.Remove(name); }
        public bool HasExtra(string name) => Extras.ContainsKey(name);

        public string GetStringExtra(string name) => Extras.GetString(name);
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras.GetBoolean(name, defaultValue);
        public int GetIntExtra(string name, int defaultValue) => Extras.GetInt(name, defaultValue);
        public long GetLongExtra(string name, long defaultValue) => Extras.GetLong(name, defaultValue);
        public IList<IParcelable> GetParcelableArrayListExtra(string name) => Extras.Get(name) as IList<IParcelable>;
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        ClearTop = 0x4000000,
        ClearTask = 0x8000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
        ForwardResult = 0x2000000,
        GrantReadUriPermission = 0x1
    }

    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public string PackageName { get; }
        public string ClassName { get; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Label { get; set; }
        public string Permission { get; set; }
        public string Process { get; set; }
    }

    public class ClipData : Java.Lang.Object
    {
        public ClipData(string label, string text) { Label = label; Text = text; }
        public string Label { get; }
        public string Text { get; }
        public static ClipData NewPlainText(string label, string text) => new ClipData(label, text);
    }

    public class ClipboardManager : Java.Lang.Object
    {
        ClipData primaryClip;

        public ClipData PrimaryClip
        {
            get => primaryClip;
            set { primaryClip = value; Android.Host.Device.Current?.Event("clipboard: " + value?.Text); }
        }
    }

    public class ContentResolver : Java.Lang.Object
    {
        /// <summary>
        /// Opens the URI's path as a local file, unlike Android, which resolves content URIs
        /// through their content provider.
        /// </summary>
        public Stream OpenInputStream(Net.Uri uri) => File.OpenRead(uri.Path);
        public ICursor Query(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => Host.ContactPicker.Query(uri);
    }

    public static class ContentUris
    {
        public static Net.Uri WithAppendedId(Net.Uri contentUri, long id) => Net.Uri.Parse(contentUri + "/" + id);
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        KeyboardHidden = 0x20,
        ScreenSize = 0x400
    }

    [Flags]
    public enum PackageInfoFlags
    {
        MatchDefaultOnly = 0x10000
    }

    public class ResolveInfo : Java.Lang.Object
    {
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Always returns an empty list, unlike Android, which lists the activities that can handle
        /// the intent.
        /// </summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags) => new List<ResolveInfo>();
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Android.Host.Device.Current?.AssetsDir ?? "Assets", fileName));
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int color) { DefaultColor = color; }
        public int DefaultColor { get; }
        public static ColorStateList ValueOf(Graphics.Color color) => new ColorStateList(color.ToArgb());
    }

    public class Resources : Java.Lang.Object
    {
        public Util.DisplayMetrics DisplayMetrics { get; } = new Util.DisplayMetrics();
        public virtual string GetString(int id) => App.String(id);
        public virtual string GetString(int id, params Java.Lang.Object[] formatArgs) => App.String(id, formatArgs);
        /// <summary>
        /// Returns a new blank drawable for any id, unlike Android, which loads the resource and
        /// throws NotFoundException for an unknown id.
        /// </summary>
        public virtual Graphics.Drawables.Drawable GetDrawable(int id) => new Graphics.Drawables.Drawable();
        public virtual int GetColor(int id) => App.Color(id);

        static Android.Host.AppResources App => Android.Host.Device.Current?.Resources ?? throw new NotFoundException("no device runs the app");

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }

        public class Theme : Java.Lang.Object
        {
        }
    }
}
