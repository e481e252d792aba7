/*
 * Adapts Glide to the image viewer's loader interface. Load starts a Glide request for the URI and
 * hands the result to a GlideTarget, which forwards Glide's start, failure and ready callbacks
 * unchanged to the viewer's callback.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Net;
using Android.Runtime;
using BumpTech.GlideLib;
using BumpTech.GlideLib.Requests.Target;
using BumpTech.GlideLib.Requests.Transition;

namespace Bellanex.Client.AndroidClient.Implementations
{
    public class ImageWatcherLoader : Java.Lang.Object, ImageWatcher.Xamarin.ImageWatcher.ILoader
    {
        public void Load(Context context, Uri uri, ImageWatcher.Xamarin.ImageWatcher.ILoadCallback callback)
        {
            Glide.With(context).Load(uri).Into(new GlideTarget(callback));
        }
    }

    public class GlideTarget : SimpleTarget
    {
        ImageWatcher.Xamarin.ImageWatcher.ILoadCallback _callback;

        public GlideTarget(ImageWatcher.Xamarin.ImageWatcher.ILoadCallback callback)
        {
            _callback = callback;
        }

        public override void OnLoadFailed(Drawable errorDrawable)
        {
            _callback.OnLoadFailed(errorDrawable);
        }

        public override void OnLoadStarted(Drawable placeholder)
        {
            _callback.OnLoadStarted(placeholder);
        }

        public override void OnResourceReady(Java.Lang.Object resource, ITransition transition)
        {
            // The resource is cast with as, so any result that is not a Drawable reaches the
            // callback as null.
            _callback.OnResourceReady(resource as Drawable);
        }
    }
}
