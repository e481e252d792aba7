// Stands in for ExoPlayer, CameraView (OtaliaStudios) and MediaTranscoder (YuyaTanaka): no camera, sound or video; the player prints the video it plays and its length (a link is downloaded first), the camera writes a blank picture or a video file as long as it recorded, the transcoder writes its output file (H.265 made H.264).
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Java.Util.Concurrent;

namespace Com.Google.Android.Exoplayer2
{
    public interface IPlayer : IJavaObject
    {
    }

    public class SimpleExoPlayer : Java.Lang.Object, IPlayer
    {
        public bool PlayWhenReady { get; set; }
        public Source.IMediaSource MediaSource { get; private set; }

        /// <summary>
        /// Nothing is decoded or played, and PlayWhenReady has no effect here.
        /// </summary>
        public void Prepare(Source.IMediaSource mediaSource)
        {
            MediaSource = mediaSource;
            var path = global::Android.Media.Mp4.Local((mediaSource as Source.ExtractorMediaSource)?.Uri?.ToString(), System.IO.Path.Combine(global::Android.Host.Device.Current.DataDir, "cache"));
            global::Android.Host.Device.Current.Event($"video player: {System.IO.Path.GetFileName(path)} ({System.TimeSpan.FromMilliseconds(global::Android.Media.Mp4.Duration(path)):mm\\:ss})");
        }

        public void Release() { PlayWhenReady = false; MediaSource = null; }
    }

    public static class ExoPlayerFactory
    {
        public static SimpleExoPlayer NewSimpleInstance(Context context, Trackselection.ITrackSelector trackSelector) => new SimpleExoPlayer();
    }
}

namespace Com.Google.Android.Exoplayer2.Source
{
    public interface IMediaSource : IJavaObject
    {
    }

    public sealed class ExtractorMediaSource : Java.Lang.Object, IMediaSource
    {
        ExtractorMediaSource(global::Android.Net.Uri uri) { Uri = uri; }
        public global::Android.Net.Uri Uri { get; }

        public sealed class Factory : Java.Lang.Object
        {
            public Factory(Upstream.IDataSourceFactory dataSourceFactory) { }
            public ExtractorMediaSource CreateMediaSource(global::Android.Net.Uri uri) => new ExtractorMediaSource(uri);
        }
    }
}

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    public interface ITrackSelector : IJavaObject
    {
    }

    public class DefaultTrackSelector : Java.Lang.Object, ITrackSelector
    {
    }
}

namespace Com.Google.Android.Exoplayer2.Upstream
{
    public interface IDataSourceFactory : IJavaObject
    {
    }

    public sealed class DefaultDataSourceFactory : Java.Lang.Object, IDataSourceFactory
    {
        public DefaultDataSourceFactory(Context context, string userAgent) { }
    }
}

namespace Com.Google.Android.Exoplayer2.Extractor
{
    public interface IExtractor : IJavaObject
    {
    }
}

namespace Com.Google.Android.Exoplayer2.UI
{
    public class PlayerView : global::Android.Widget.FrameLayout
    {
        public PlayerView(Context context) : base(context) { }
        public IPlayer Player { get; set; }
        /// <summary>
        /// Always false, where the library's view hands keys to its player and controls.
        /// </summary>
        public bool DispatchKeyEvent(KeyEvent e) => false;
    }
}

namespace OtaliaStudios.CameraView
{
    public enum SessionType
    {
        Picture = 0,
        Video = 1
    }

    public enum Audio
    {
        Off = 0,
        On = 1
    }

    public class CameraException : Java.Lang.Exception
    {
        public CameraException(int reason) { Reason = reason; }
        public int Reason { get; }
    }

    public abstract class CameraListener : Java.Lang.Object
    {
        public virtual void OnCameraError(CameraException exception) { }
        public virtual void OnPictureTaken(byte[] jpeg) { }
        public virtual void OnVideoTaken(Java.IO.File video) { }
    }

    public class CameraView : global::Android.Widget.FrameLayout
    {
        readonly List<CameraListener> listeners = new List<CameraListener>();

        public CameraView(Context context) : base(context) { }

        public SessionType SessionType { get; set; }
        public Audio Audio { get; set; } = Audio.On;
        public bool IsStarted { get; private set; }
        public Java.IO.File VideoFile { get; private set; }

        /// <summary>
        /// Marks the camera started at once, where the library opens and closes the camera as the
        /// owner's lifecycle moves.
        /// </summary>
        public void SetLifecycleOwner(global::Android.Arch.Lifecycle.ILifecycleOwner owner) { IsStarted = true; }
        public void AddCameraListener(CameraListener listener) { listeners.Add(listener); }
        public void Start() { IsStarted = true; }
        System.DateTime started;

        // A blank 640×480 JPEG, as the listeners get a picture taken
        public void CapturePicture()
        {
            var stream = new System.IO.MemoryStream();
            global::Android.Graphics.Bitmap.CreateBitmap(640, 480, global::Android.Graphics.Bitmap.Config.Argb8888).Compress(global::Android.Graphics.Bitmap.CompressFormat.Jpeg, 90, stream);
            global::Android.Host.Device.Current.Post(() => listeners.ForEach(l => l.OnPictureTaken(stream.ToArray())));
        }

        public void StartCapturingVideo(Java.IO.File file) { VideoFile = file; started = System.DateTime.UtcNow; }

        // The video file, as long as it recorded
        public void StopCapturingVideo()
        {
            var file = VideoFile;
            VideoFile = null;
            global::Android.Media.Mp4.Write(file.AbsolutePath, (int)(System.DateTime.UtcNow - started).TotalMilliseconds, Audio == Audio.On ? new[] { "avc1", "mp4a" } : new[] { "avc1" });
            global::Android.Host.Device.Current.Post(() => listeners.ForEach(l => l.OnVideoTaken(file)));
        }
    }
}

namespace YuyaTanaka.Transcoder
{
    public sealed class MediaTranscoder : Java.Lang.Object
    {
        public static MediaTranscoder Instance { get; } = new MediaTranscoder();

        /// <summary>
        /// The format strategy is ignored, so there is no resizing or bitrate change. The future
        /// returned is done at once, before the work on the thread pool ends, and it cannot cancel
        /// that work.
        /// </summary>
        public IFuture TranscodeVideo(string inPath, string outPath, Format.IMediaFormatStrategy outFormatStrategy, IListener listener)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                global::Android.Media.Mp4.Transcode(inPath, outPath, "hvc1", "avc1");
                global::Android.Media.Mp4.Transcode(outPath, outPath, "hev1", "avc1");
                global::Android.Host.Device.Current.Event("transcoder: wrote " + System.IO.Path.GetFileName(outPath));
                global::Android.Host.Device.Current.Post(() => { listener?.OnTranscodeProgress(1); listener?.OnTranscodeCompleted(); });
            });
            return new Done();
        }

        public interface IListener : IJavaObject
        {
            void OnTranscodeProgress(double progress);
            void OnTranscodeCompleted();
            void OnTranscodeCanceled();
            void OnTranscodeFailed(Java.Lang.Exception exception);
        }

        sealed class Done : Java.Lang.Object, IFuture
        {
            public bool IsDone => true;
            public bool Cancel(bool mayInterruptIfRunning) => false;
        }
    }
}

namespace YuyaTanaka.Transcoder.Format
{
    public interface IMediaFormatStrategy : IJavaObject
    {
    }

    public static class MediaFormatStrategyPresets
    {
        /// <summary>
        /// The bitrate is ignored.
        /// </summary>
        public static IMediaFormatStrategy CreateAndroid720pStrategy(int bitrate) => new Strategy();

        sealed class Strategy : Java.Lang.Object, IMediaFormatStrategy
        {
        }
    }
}
