// Stands in for AppUpdater (AppUpdate.Xamarin), MaterialProgressBar (ZhangHai.MaterialProgressBar) and Plugin.DeviceInfo.
using System;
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
        public AppUpdater SetIcon(int iconRes) => this;
        public void Start() { Started = true; }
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
