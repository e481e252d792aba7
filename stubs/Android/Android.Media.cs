// Stands in for Mono.Android's Android.Media (no sound or video here): the recorder writes an audio file as long as it recorded, players read a file's length (a link is downloaded first) and print what they play; MediaExtractor reads a file's tracks. The files are MP4 headers that give the length and the codecs (Mp4 below).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.Graphics;
using Android.Runtime;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {

        public string DataSource { get; private set; }
        public bool IsPlaying { get; private set; }
        /// <summary>
        /// CurrentPosition does not advance while playing; only SeekTo, Stop and completion change
        /// it, whereas Android reports the live position.
        /// </summary>
        public int CurrentPosition { get; private set; }
        public int Duration { get; private set; }

        public event EventHandler Completion;

        public void SetDataSource(string path) { DataSource = path; }
        public void Prepare() { Duration = Mp4.Duration(DataSource = Mp4.Local(DataSource, Path.Combine(Host.Device.Current.DataDir, "cache"))); }

        // Plays to the end in the time it lasts
        public void Start()
        {
            IsPlaying = true;
            Host.Device.Current.Event($"audio player: playing {Path.GetFileName(DataSource)} ({TimeSpan.FromMilliseconds(Duration):mm\\:ss})");
            var playing = DataSource;
            Host.Device.Current.Post(() =>
            {
                if (!IsPlaying || DataSource != playing) return;
                IsPlaying = false;
                CurrentPosition = Duration;
                Completion?.Invoke(this, EventArgs.Empty);
            }, Duration - CurrentPosition);
        }
        /// <summary>
        /// No position is kept, so a later Start schedules completion after Duration minus the last
        /// sought position, not the time left when paused as on Android.
        /// </summary>
        public void Pause() { IsPlaying = false; }
        public void Stop() { IsPlaying = false; CurrentPosition = 0; }
        public void SeekTo(int msec) { CurrentPosition = msec; }
        public void Reset() { Stop(); DataSource = null; }
        public void Release() { Reset(); }
    }

    public class MediaRecorder : Java.Lang.Object
    {
        public string OutputFile { get; private set; }
        public bool IsRecording { get; private set; }
        /// <summary>
        /// Always 0, where Android gives the peak amplitude since the last call.
        /// </summary>
        public int MaxAmplitude => 0;

        public event EventHandler<InfoEventArgs> Info;

        public void SetAudioSource([GeneratedEnum] AudioSource audioSource) { }
        public void SetOutputFormat([GeneratedEnum] OutputFormat outputFormat) { }
        public void SetAudioEncoder([GeneratedEnum] AudioEncoder audioEncoder) { }
        /// <summary>
        /// The limit is ignored, so Info never fires with MaxDurationReached as it does on Android.
        /// </summary>
        public void SetMaxDuration(int maxDurationMs) { }
        public void SetOutputFile(string path) { OutputFile = path; }
        public void Prepare() { }
        public void Start() { Host.Device.Current.Recording = IsRecording = true; started = DateTime.UtcNow; }

        public void Stop()
        {
            Host.Device.Current.Recording = IsRecording = false;
            var length = (int)(DateTime.UtcNow - started).TotalMilliseconds;
            Mp4.Write(OutputFile, length, "mp4a");
            Host.Device.Current.Event($"recorder: wrote {Path.GetFileName(OutputFile)} ({TimeSpan.FromMilliseconds(length):mm\\:ss})");
        }

        DateTime started;
        public void Reset() { Host.Device.Current.Recording = IsRecording = false; }
        public void Release() { Host.Device.Current.Recording = IsRecording = false; }

        public class InfoEventArgs : EventArgs
        {
            public InfoEventArgs(MediaRecorder mr, MediaRecorderInfo what, int extra) { What = what; Extra = extra; }
            public MediaRecorderInfo What { get; }
            public int Extra { get; }
        }
    }

    public enum MediaRecorderInfo
    {
        Unknown = 1,
        MaxDurationReached = 800,
        MaxFilesizeReached = 801
    }

    public enum AudioSource
    {
        Mic = 1,
        VoiceCommunication = 7
    }

    public enum AudioEncoder
    {
        Aac = 3,
        HeAac = 4
    }

    public enum OutputFormat
    {
        Mpeg4 = 2
    }

    public class MediaFormat : Java.Lang.Object
    {
        public const string KeyMime = "mime";
        internal readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public bool ContainsKey(string name) => values.ContainsKey(name);
        public string GetString(string name) => values.TryGetValue(name, out var v) ? v : null;
    }

    public class MediaExtractor : Java.Lang.Object
    {
        List<string> tracks = new List<string>();
        public int TrackCount => tracks.Count;
        /// <summary>
        /// Tracks are the known codecs found anywhere in the file, one per codec in the order of
        /// Mimes, so two tracks with one codec count once, unlike Android.
        /// </summary>
        public void SetDataSource(string path) { tracks = Mp4.Codecs(path).Select(c => Mp4.Mimes[c]).ToList(); }
        /// <summary>
        /// A descriptor is ignored and the previous tracks stay.
        /// </summary>
        public void SetDataSource(Java.IO.FileDescriptor fd) { }
        public void Release() { tracks.Clear(); }

        public MediaFormat GetTrackFormat(int index)
        {
            var format = new MediaFormat();
            format.values[MediaFormat.KeyMime] = tracks[index];
            return format;
        }
    }

    public class MediaMetadataRetriever : Java.Lang.Object
    {
        public void SetDataSource(string path) { }
        /// <summary>
        /// Always a blank 1x1 bitmap, whatever the source and time.
        /// </summary>
        public Bitmap GetFrameAtTime(long timeUs) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
        public void Release() { }
    }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagImageLength = "ImageLength";
        public const string TagImageWidth = "ImageWidth";
        public const string TagOrientation = "Orientation";

        public ExifInterface(string filename) { }
        /// <summary>
        /// Always the default, as no file is read.
        /// </summary>
        public int GetAttributeInt(string tag, int defaultValue) => defaultValue;
    }

    public static class ThumbnailUtils
    {
        /// <summary>
        /// A blank bitmap of the asked size; the source is not scaled, cropped or recycled as on
        /// Android.
        /// </summary>
        public static Bitmap ExtractThumbnail(Bitmap source, int width, int height, [GeneratedEnum] ThumnailExtractOptions options) => Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
    }

    [Flags]
    public enum ThumnailExtractOptions
    {
        None = 0,
        RecycleInput = 2
    }

    // The stand-in's media files: an MP4 file's header (ftyp, then moov with mvhd's time scale and length and a track a codec); real MP4 files read the same way.
    internal static class Mp4
    {
        internal static readonly Dictionary<string, string> Mimes = new Dictionary<string, string>
        {
            ["avc1"] = "video/avc", ["hvc1"] = "video/hevc", ["hev1"] = "video/hevc", ["mp4a"] = "audio/mp4a-latm"
        };

        static byte[] Box(string type, params byte[][] content)
        {
            var body = content.SelectMany(b => b).ToArray();
            return BigEndian(8 + body.Length).Concat(Encoding.ASCII.GetBytes(type)).Concat(body).ToArray();
        }

        static byte[] BigEndian(int value) => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };

        internal static void Write(string path, int milliseconds, params string[] codecs)
        {
            var mvhd = Box("mvhd", new byte[12], BigEndian(1000), BigEndian(milliseconds), new byte[80]);
            var tracks = codecs.Select(c => Box("trak", Box("stsd", new byte[8], Box(c)))).ToArray();
            File.WriteAllBytes(path, Box("ftyp", Encoding.ASCII.GetBytes("isom"), new byte[4]).Concat(Box("moov", new[] { mvhd }.Concat(tracks).ToArray())).ToArray());
        }

        static int Find(byte[] data, string type, int from = 0)
        {
            var tag = Encoding.ASCII.GetBytes(type);
            for (var i = from; i + 4 <= data.Length; i++)
                if (data[i] == tag[0] && data[i + 1] == tag[1] && data[i + 2] == tag[2] && data[i + 3] == tag[3]) return i;
            return -1;
        }

        static int Int(byte[] data, int at) => data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];

        // The length in milliseconds (0 if the file has none)
        internal static int Duration(string path)
        {
            var data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            var mvhd = Find(data, "mvhd");
            if (mvhd < 0 || mvhd + 24 > data.Length) return 0;
            var scale = Int(data, mvhd + 16);
            return scale == 0 ? 0 : (int)((long)Int(data, mvhd + 20) * 1000 / scale);
        }

        internal static IEnumerable<string> Codecs(string path)
        {
            var data = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            return Mimes.Keys.Where(c => Find(data, c) >= 0);
        }

        // A copy with the codec changed (a transcoder's output)
        internal static void Transcode(string from, string to, string codec, string into)
        {
            var data = File.ReadAllBytes(from);
            for (var at = Find(data, codec); at >= 0; at = Find(data, codec, at + 4)) Encoding.ASCII.GetBytes(into).CopyTo(data, at);
            File.WriteAllBytes(to, data);
        }

        // A file on the device as it is; a link downloaded into the folder first, as a player streams it
        internal static string Local(string source, string folder)
        {
            if (source == null || !source.StartsWith("http", StringComparison.OrdinalIgnoreCase)) return source?.Replace("file://", "");
            var url = Host.Device.Current.MapHost(source);
            var path = Path.Combine(Directory.CreateDirectory(folder).FullName, Path.GetFileName(new Uri(url).AbsolutePath));
            using (var client = new System.Net.Http.HttpClient())
                File.WriteAllBytes(path, client.GetByteArrayAsync(url).Result);
            return path;
        }
    }
}
