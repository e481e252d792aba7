// Stands in for Mono.Android's Android.OS.
using System;
using System.Collections.Generic;

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle() { }

        public ICollection<string> KeySet() => values.Keys;
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public void Remove(string key) { values.Remove(key); }
        public void Put(string key, object value) { values[key] = value; }
        public object Get(string key) => values.TryGetValue(key, out var value) ? value : null;

        public void PutInt(string key, int value) { values[key] = value; }
        public void PutString(string key, string value) { values[key] = value; }
        public void PutLong(string key, long value) { values[key] = value; }
        public void PutBoolean(string key, bool value) { values[key] = value; }

        public int GetInt(string key, int defaultValue = 0) => Get(key) is int v ? v : defaultValue;
        /// <summary>
        /// An int is widened to long here, where Android's Bundle returns the default for a value
        /// of another type.
        /// </summary>
        public long GetLong(string key, long defaultValue = 0) => Get(key) switch { long l => l, int i => i, _ => defaultValue };
        public bool GetBoolean(string key, bool defaultValue = false) => Get(key) is bool v ? v : defaultValue;
        /// <summary>
        /// Any stored value gives its ToString here, where Android's Bundle gives null for a value
        /// that is not a string.
        /// </summary>
        public string GetString(string key) => Get(key)?.ToString();
    }

    public static class Build
    {
        public static string Model { get; set; } = "Stand-in";
        public static string Manufacturer { get; set; } = "Stand-in";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.P;
            public static string Release { get; set; } = "9";
        }
    }

    public enum BuildVersionCodes
    {
        Kitkat = 19,
        Lollipop = 21,
        M = 23,
        Nougat = 24,
        O = 26,
        P = 28
    }

    public static class Environment
    {
        public const string MediaMounted = "mounted";
        public static string DirectoryDcim { get; } = "DCIM";
        public static string DirectoryDownloads { get; } = "Download";
        public static string DirectoryPictures { get; } = "Pictures";
        public static string Root { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sdcard");
        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Root);
        public static string ExternalStorageState => MediaMounted;
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(System.IO.Path.Combine(Root, type));
    }

    [Flags]
    public enum WakeLockFlags
    {
        Partial = 1,
        ProximityScreenOff = 32
    }

    public class PowerManager : Java.Lang.Object
    {
        /// <summary>
        /// Always true here, whatever the device supports.
        /// </summary>
        public bool IsWakeLockLevelSupported(int level) => true;
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock();

        public class WakeLock : Java.Lang.Object
        {
            public bool IsHeld { get; private set; }
            public void Acquire() { IsHeld = true; }
            public void Release() { IsHeld = false; }
        }
    }

    public class VibrationEffect : Java.Lang.Object
    {
        public const int DefaultAmplitude = -1;
        public long[] Timings { get; private set; }
        /// <summary>
        /// The amplitude is dropped; only the length is kept.
        /// </summary>
        public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect { Timings = new[] { milliseconds } };
        public static VibrationEffect CreateWaveform(long[] timings, int repeat) => new VibrationEffect { Timings = timings };
    }

    public class Vibrator : Java.Lang.Object
    {
        public void Vibrate(long milliseconds) { }
        public void Vibrate(VibrationEffect effect) { }
        public void Vibrate(long[] pattern, int repeat) { }
    }
}
