// Stands in for AppUpdater (AppUpdate.Xamarin), MaterialProgressBar (ZhangHai.MaterialProgressBar) and Plugin.DeviceInfo.
using System;
using System.Linq;
using Android.Content;

namespace AppUpdate.Xamarin
{
    public class AppUpdater : Java.Lang.Object
    {
        public AppUpdater(Context context) { Context = context; }

        public Context Context { get; }
        public Enumerations.UpdateFrom UpdateFrom { get; private set; }
        public string UpdateJson { get; private set; }
        public int Every { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool Started { get; private set; }

        public AppUpdater SetUpdateFrom(Enumerations.UpdateFrom updateFrom) { UpdateFrom = updateFrom; return this; }
        public AppUpdater SetUpdateJSON(string url) { UpdateJson = url; return this; }
        public AppUpdater ShowEvery(Java.Lang.Integer times) { Every = times.Value; return this; }
        public AppUpdater SetCancelable(Java.Lang.Boolean isCancelable) { Cancelable = isCancelable.Value; return this; }
        /// <summary>
        /// The icon is ignored here, whereas the library's AppUpdater shows it on its update
        /// notification.
        /// </summary>
        public AppUpdater SetIcon(int iconRes) => this;
        // Reads the update JSON (latestVersion, releaseNotes, url) and, when it names a newer version than the manifest's, offers it in a dialog with its notes and link.
        public void Start()
        {
            Started = true;
            var device = Android.Host.Device.Current;
            // UpdateFrom and Every are ignored here: this stub always reads the JSON at UpdateJson
            // and offers any newer version on every Start, while the library picks its source by
            // UpdateFrom and shows the dialog only every Every-th time.
            if (device == null || UpdateJson == null) return;
            System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    using var http = new System.Net.Http.HttpClient();
                    var json = System.Text.Json.JsonDocument.Parse(await http.GetStringAsync(device.MapHost(UpdateJson)));
                    var latest = json.RootElement.GetProperty("latestVersion").GetString();
                    var url = json.RootElement.TryGetProperty("url", out var u) ? u.GetString() : null;
                    var notes = json.RootElement.TryGetProperty("releaseNotes", out var n) ? n.EnumerateArray().Select(x => " " + x.GetString()) : new string[0];
                    if (!System.Version.TryParse(latest, out var version) || !System.Version.TryParse(device.VersionName, out var installed) || version <= installed) return;
                    device.Post(() => new Android.Support.V7.App.AlertDialog.Builder(Context).SetTitle("Update available").SetMessage("Version " + latest + " is out." + string.Concat(notes) + (url == null ? "" : " " + url))
                        .SetCancelable(Cancelable).SetPositiveButton("Update", (s, e) => Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url))))
                        .SetNegativeButton("Dismiss", (s, e) => { }).Show());
                }
                catch (Exception e) when (e is System.Net.Http.HttpRequestException || e is System.Text.Json.JsonException || e is System.Collections.Generic.KeyNotFoundException)
                {
                }
            });
        }
    }
}

namespace AppUpdate.Xamarin.Enumerations
{
    public enum UpdateFrom
    {
        GooglePlay = 0,
        Github = 1,
        Amazon = 2,
        FDroid = 3,
        Xml = 4,
        Json = 5
    }
}

namespace ZhangHai.MaterialProgressBar
{
    public class MaterialProgressBar : Android.Widget.ProgressBar
    {
        public MaterialProgressBar(Context context) : base(context) { }
    }
}

namespace Plugin.DeviceInfo
{
    public class DeviceInfoImplementation
    {
        public string Id { get; } = Environment.MachineName;
        public string Model => Android.OS.Build.Model;
        public string Version => Android.OS.Build.VERSION.Release;
        public Version VersionNumber => System.Version.TryParse(Version.Contains('.') ? Version : Version + ".0", out var v) ? v : new Version(0, 0);
        public Abstractions.Platform Platform => Abstractions.Platform.Android;
        /// <summary>
        /// Always Phone in this stub, whereas the plugin tells a tablet from a phone by the screen.
        /// </summary>
        public Abstractions.Idiom Idiom => Abstractions.Idiom.Phone;
    }
}

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform
    {
        Android,
        iOS,
        WindowsPhone,
        Windows,
        Unknown
    }

    public enum Idiom
    {
        Unknown,
        Phone,
        Tablet,
        Desktop
    }
}
