// Stands in for Mono.Android's Android.Media (no sound or video here: players and recorders keep their state only).
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {

        public string DataSource { get; private set; }
        public bool IsPlaying { get; private set; }
        public int CurrentPosition { get; private set; }
        public int Duration { get; private set; }

        public event EventHandler Completion;

        public void SetDataSource(string path) { DataSource = path; }
        public void Prepare() { }
        public void Start() { IsPlaying = true; }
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
        public int MaxAmplitude => 0;

        public event EventHandler<InfoEventArgs> Info;

        public void SetAudioSource([GeneratedEnum] AudioSource audioSource) { }
        public void SetOutputFormat([GeneratedEnum] OutputFormat outputFormat) { }
        public void SetAudioEncoder([GeneratedEnum] AudioEncoder audioEncoder) { }
        public void SetMaxDuration(int maxDurationMs) { }
        public void SetOutputFile(string path) { OutputFile = path; }
        public void Prepare() { }
        public void Start() { IsRecording = true; }
        public void Stop() { IsRecording = false; }
        public void Reset() { IsRecording = false; }
        public void Release() { IsRecording = false; }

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
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public bool ContainsKey(string name) => values.ContainsKey(name);
        public string GetString(string name) => values.TryGetValue(name, out var v) ? v : null;
    }

    public class MediaExtractor : Java.Lang.Object
    {
        public int TrackCount => 0;
        public void SetDataSource(string path) { }
        public void SetDataSource(Java.IO.FileDescriptor fd) { }
        public MediaFormat GetTrackFormat(int index) => new MediaFormat();
    }

    public class MediaMetadataRetriever : Java.Lang.Object
    {
        public void SetDataSource(string path) { }
        public Bitmap GetFrameAtTime(long timeUs) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
    }

    public class ExifInterface : Java.Lang.Object
    {
        public const string TagImageLength = "ImageLength";
        public const string TagImageWidth = "ImageWidth";
        public const string TagOrientation = "Orientation";

        public ExifInterface(string filename) { }
        public int GetAttributeInt(string tag, int defaultValue) => defaultValue;
    }

    public static class ThumbnailUtils
    {
        public static Bitmap ExtractThumbnail(Bitmap source, int width, int height, [GeneratedEnum] ThumnailExtractOptions options) => Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
    }

    [Flags]
    public enum ThumnailExtractOptions
    {
        None = 0,
        RecycleInput = 2
    }
}
