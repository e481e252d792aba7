// Stands in for ImageWatcher.Xamarin (a full-screen picture viewer): Show opens nothing, back is not handled.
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
        ImageWatcherHelper(Activity activity, ImageWatcher.ILoader loader) { Loader = loader; }

        public ImageWatcher.ILoader Loader { get; }
        public ImageWatcher.IOnPictureLongPressListener LongPressListener { get; private set; }

        public static ImageWatcherHelper With(Activity activity, ImageWatcher.ILoader loader) => new ImageWatcherHelper(activity, loader);
        public ImageWatcherHelper SetOnPictureLongPressListener(ImageWatcher.IOnPictureLongPressListener listener) { LongPressListener = listener; return this; }
        public void Show(ImageView i, SparseArray imageGroupList, IList<Android.Net.Uri> urlList) { }
        public bool HandleBackPressed() => false;
    }
}
