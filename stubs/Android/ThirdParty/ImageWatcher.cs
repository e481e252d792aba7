// Stands in for ImageWatcher.Xamarin (a full-screen picture viewer): Show has the loader load the picture and prints what the viewer shows; back is not handled.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace ImageWatcher.Xamarin
{
    public class ImageWatcher : Java.Lang.Object
    {
        public interface ILoader : IJavaObject
        {
            void Load(Context context, Android.Net.Uri uri, ILoadCallback lc);
        }

        public interface ILoadCallback : IJavaObject
        {
            void OnResourceReady(Drawable resource);
            void OnLoadStarted(Drawable placeholder);
            void OnLoadFailed(Drawable errorDrawable);
        }

        public interface IOnPictureLongPressListener : IJavaObject
        {
            void OnPictureLongPress(ImageView v, Android.Net.Uri uri, int pos);
        }
    }

    public class ImageWatcherHelper : Java.Lang.Object
    {
        ImageWatcherHelper(Activity activity, ImageWatcher.ILoader loader) { this.activity = activity; Loader = loader; }

        public ImageWatcher.ILoader Loader { get; }
        public ImageWatcher.IOnPictureLongPressListener LongPressListener { get; private set; }

        public static ImageWatcherHelper With(Activity activity, ImageWatcher.ILoader loader) => new ImageWatcherHelper(activity, loader);
        public ImageWatcherHelper SetOnPictureLongPressListener(ImageWatcher.IOnPictureLongPressListener listener) { LongPressListener = listener; return this; }
        readonly Activity activity;

        /// <summary>
        /// Opens no viewer. The image view and the group are ignored, and each link is only loaded
        /// with its result printed.
        /// </summary>
        public void Show(ImageView i, SparseArray imageGroupList, IList<Android.Net.Uri> urlList)
        {
            foreach (var uri in urlList) Loader.Load(activity, uri, new Shown());
        }

        sealed class Shown : Java.Lang.Object, ImageWatcher.ILoadCallback
        {
            public void OnLoadStarted(Drawable placeholder) { }
            public void OnLoadFailed(Drawable errorDrawable) { Android.Host.Device.Current.Event("image viewer: the picture could not be loaded"); }
            public void OnResourceReady(Drawable resource) { Android.Host.Device.Current.Event($"image viewer: {System.IO.Path.GetFileName(resource.Source)} {resource.IntrinsicWidth}×{resource.IntrinsicHeight}"); }
        }
        /// <summary>
        /// Always false, where the library closes an open viewer and returns true.
        /// </summary>
        public bool HandleBackPressed() => false;
    }
}
