// Stands in for Mono.Android's small namespaces: Android (Manifest, Resource), Animation, Database, Hardware, Net, Provider, Util, Webkit.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android
{
    public sealed class Manifest : Java.Lang.Object
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string Flashlight = "android.permission.FLASHLIGHT";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string RecordAudio = "android.permission.RECORD_AUDIO";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }

    public sealed class Resource : Java.Lang.Object
    {
        public static class Color
        {
            public const int HoloGreenLight = 17170452;
        }

        public static class Id
        {
            public const int Content = 16908290;
            public const int Home = 16908332;
        }
    }
}

namespace Android.Animation
{
    public abstract class Animator : Java.Lang.Object
    {
    }
}

namespace Android.Database
{
    public interface ICursor : IJavaObject
    {
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        string GetString(int columnIndex);
        bool MoveToFirst();
        void Close();
    }
}

namespace Android.Hardware
{
    public interface ISensorEventListener : IJavaObject
    {
        void OnAccuracyChanged(Sensor sensor, [GeneratedEnum] SensorStatus accuracy);
        void OnSensorChanged(SensorEvent e);
    }

    public sealed class Sensor : Java.Lang.Object
    {
        public Sensor(SensorType type, float maximumRange) { Type = type; MaximumRange = maximumRange; }
        public SensorType Type { get; }
        public float MaximumRange { get; }
    }

    public class SensorEvent : Java.Lang.Object
    {
        public SensorEvent(Sensor sensor, IList<float> values) { Sensor = sensor; Values = values; }
        public Sensor Sensor { get; }
        public IList<float> Values { get; }
    }

    public class SensorManager : Java.Lang.Object
    {
        // The listeners registered for a sensor, until they unregister; the device host tells them what the sensor reports.
        internal List<(ISensorEventListener Listener, Sensor Sensor)> Listeners { get; } = new List<(ISensorEventListener, Sensor)>();

        /// <summary>
        /// Always a new sensor with range 5 for any type, so no sensor is ever missing and each
        /// call gives a different object; Android returns null when the device lacks the sensor.
        /// </summary>
        public Sensor GetDefaultSensor(SensorType type) => new Sensor(type, 5f);
        /// <summary>
        /// Always true, and the sampling period is ignored; Android returns false for a null
        /// sensor.
        /// </summary>
        public bool RegisterListener(ISensorEventListener listener, Sensor sensor, SensorDelay samplingPeriodUs) { Listeners.Add((listener, sensor)); return true; }
        public void UnregisterListener(ISensorEventListener listener) { Listeners.RemoveAll(l => l.Listener == listener); }
    }

    public enum SensorDelay
    {
        Fastest = 0,
        Game = 1,
        Ui = 2,
        Normal = 3
    }

    public enum SensorStatus
    {
        Unreliable = 0,
        AccuracyLow = 1,
        AccuracyMedium = 2,
        AccuracyHigh = 3
    }

    public enum SensorType
    {
        Accelerometer = 1,
        Proximity = 8
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly System.Uri uri;
        readonly string text;

        Uri(string text)
        {
            this.text = text;
            System.Uri.TryCreate(text, UriKind.Absolute, out uri);
        }

        /// <summary>
        /// Lowercased by System.Uri, while Android keeps the scheme as written.
        /// </summary>
        public string Scheme => uri?.Scheme;
        public string Authority => uri?.Authority;
        public string Path => uri == null ? text : System.Uri.UnescapeDataString(uri.AbsolutePath);
        /// <summary>
        /// Still percent-encoded, and empty rather than null when there is no query; Android
        /// decodes it and gives null.
        /// </summary>
        public string Query => uri?.Query.TrimStart('?');

        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public override string ToString() => text;
        public override bool Equals(Java.Lang.Object obj) => obj is Uri other && other.text == text;
        public override int GetHashCode() => text?.GetHashCode() ?? 0;
    }
}

namespace Android.Provider
{
    public static class ContactsContract
    {
        public static class CommonDataKinds
        {
            public static class Phone
            {
                public const string NormalizedNumber = "data4";
                public static Net.Uri ContentUri { get; } = Net.Uri.Parse("content://com.android.contacts/data/phones");

                public static class InterfaceConsts
                {
                    public const string Data4 = "data4";
                }
            }
        }

        public static class Contacts
        {
            public static class InterfaceConsts
            {
                public const string DisplayName = "display_name";
            }
        }
    }

    public static class DocumentsContract
    {
        /// <summary>
        /// Always false, so no URI counts as a document URI.
        /// </summary>
        public static bool IsDocumentUri(Context context, Net.Uri uri) => false;
        /// <summary>
        /// Returns the whole path and never throws; Android returns the decoded part after
        /// document/ and throws IllegalArgumentException for other URIs.
        /// </summary>
        public static string GetDocumentId(Net.Uri documentUri) => documentUri?.Path;
    }

    public static class MediaStore
    {
        public static class Audio
        {
            public static class Media
            {
                public static Net.Uri ExternalContentUri { get; } = Net.Uri.Parse("content://media/external/audio/media");
            }
        }

        public static class Images
        {
            public static class Media
            {
                public static Net.Uri ExternalContentUri { get; } = Net.Uri.Parse("content://media/external/images/media");
            }
        }

        public static class Video
        {
            public static class Media
            {
                public static Net.Uri ExternalContentUri { get; } = Net.Uri.Parse("content://media/external/video/media");
            }
        }
    }

    public static class OpenableColumns
    {
        public const string DisplayName = "_display_name";
    }

    public static class Telephony
    {
        public static class Sms
        {
            /// <summary>
            /// Always null, as if no default SMS app were set.
            /// </summary>
            public static string GetDefaultSmsPackage(Context context) => null;
        }
    }
}

namespace Android.Util
{
    public class SparseArray : Java.Lang.Object
    {
        readonly SortedDictionary<int, Java.Lang.Object> values = new SortedDictionary<int, Java.Lang.Object>();
        public void Put(int key, Java.Lang.Object value) { values[key] = value; }
        public Java.Lang.Object Get(int key) => values.TryGetValue(key, out var v) ? v : null;
        public int Size() => values.Count;
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.Xhigh;
    }

    public enum DisplayMetricsDensity
    {
        Low = 120,
        Medium = 160,
        High = 240,
        Xhigh = 320,
        Xxhigh = 480,
        Xxxhigh = 640
    }
}

namespace Android.Webkit
{
    public class WebView : Views.ViewGroup
    {
        public WebView(Context context) : base(context) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => false;
    }

    public interface IWebResourceRequest : IJavaObject
    {
        Net.Uri Url { get; }
    }

    public class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// Only these eleven extensions are known and any other gives null; Android's table has
        /// many more.
        /// </summary>
        static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["jpg"] = "image/jpeg", ["jpeg"] = "image/jpeg", ["png"] = "image/png", ["gif"] = "image/gif",
            ["mp4"] = "video/mp4", ["m4a"] = "audio/mp4", ["aac"] = "audio/aac", ["mp3"] = "audio/mpeg",
            ["txt"] = "text/plain", ["pdf"] = "application/pdf", ["zip"] = "application/zip"
        };

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public string GetMimeTypeFromExtension(string extension) => extension != null && types.TryGetValue(extension, out var mime) ? mime : null;

        public string GetExtensionFromMimeType(string mimeType)
        {
            foreach (var pair in types)
                if (pair.Value == mimeType) return pair.Key;
            return null;
        }
    }
}
