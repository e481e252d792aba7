// Stands in for Glide (BumpTech.GlideLib, Xamarin.Android.Glide): an image view or a target gets the picture of a file on the device or of a link (downloaded into the cache first, as Glide's disk cache keeps it).
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using BumpTech.GlideLib.Load;
using BumpTech.GlideLib.Requests;
using BumpTech.GlideLib.Requests.Target;

namespace BumpTech.GlideLib
{
    public sealed class Glide : Java.Lang.Object
    {
        public static RequestManager With(Context context) => new RequestManager();
        public static RequestManager With(Android.Support.V4.App.Fragment fragment) => new RequestManager();
    }

    public class RequestManager : Java.Lang.Object
    {
        public RequestBuilder Load(string model) => new RequestBuilder(model);
        public RequestBuilder Load(Android.Net.Uri model) => new RequestBuilder(model);
        public RequestBuilder Load(byte[] model) => new RequestBuilder(model);
        /// <summary>
        /// Does nothing, unlike Glide, which cancels the view's pending load and frees its image.
        /// </summary>
        public void Clear(Android.Views.View view) { }
    }

    public class RequestBuilder : Java.Lang.Object
    {
        public RequestBuilder(object model) { Model = model; }
        public object Model { get; }
        public RequestOptions Options { get; private set; }

        public RequestBuilder Apply(RequestOptions options) { Options = options; return this; }
        public RequestBuilder Thumbnail(RequestBuilder thumbnailRequest) => this;

        /// <summary>
        /// Loads and decodes on the calling thread and applies no transformation, whereas Glide
        /// loads in the background.
        /// </summary>
        public ImageView Into(ImageView view)
        {
            view?.SetImageDrawable(Options?.PlaceholderDrawable);
            var path = LocalFile();
            if (path != null) view?.SetImageBitmap(Android.Graphics.BitmapFactory.DecodeFile(path));
            return view;
        }

        public SimpleTarget Into(SimpleTarget target)
        {
            target.OnLoadStarted(Options?.PlaceholderDrawable);
            var path = LocalFile();
            var bitmap = path != null ? Android.Graphics.Bitmap.Decode(path) : null;
            // Any failure hands over the fallback drawable, whereas Glide passes the error
            // drawable and uses the fallback only for a null model.
            if (bitmap == null) target.OnLoadFailed(Options?.FallbackDrawable);
            else target.OnResourceReady(new Drawable { IntrinsicWidth = bitmap.Width, IntrinsicHeight = bitmap.Height, Source = path }, null);
            return target;
        }

        // The picture's file on the device, a link downloaded into the cache first; null if there is none
        string LocalFile()
        {
            try
            {
                var path = Android.Media.Mp4.Local(Model?.ToString(), System.IO.Path.Combine(Android.Host.Device.Current.DataDir, "cache", "image_manager_disk_cache"));
                return System.IO.File.Exists(path) ? path : null;
            }
            catch (System.Exception e) when (e is System.Net.Http.HttpRequestException || e.InnerException is System.Net.Http.HttpRequestException)
            {
                return null;
            }
        }
    }
}

namespace BumpTech.GlideLib.Requests
{
    public class RequestOptions : Java.Lang.Object
    {
        public Drawable PlaceholderDrawable { get; private set; }
        public Drawable FallbackDrawable { get; private set; }

        public RequestOptions Placeholder(Drawable drawable) { PlaceholderDrawable = drawable; return this; }
        public RequestOptions Fallback(Drawable drawable) { FallbackDrawable = drawable; return this; }
        /// <summary>
        /// Transformations are ignored, so pictures keep their size and shape. The disk cache
        /// strategy below is ignored too.
        /// </summary>
        public RequestOptions Transform(ITransformation transformation) => this;
        public RequestOptions Transforms(params ITransformation[] transformations) => this;
        public RequestOptions InvokeDiskCacheStrategy(Load.Engines.DiskCacheStrategy strategy) => this;
    }
}

namespace BumpTech.GlideLib.Requests.Target
{
    public abstract class SimpleTarget : Java.Lang.Object
    {
        public virtual void OnLoadStarted(Drawable placeholder) { }
        public virtual void OnLoadFailed(Drawable errorDrawable) { }
        public abstract void OnResourceReady(Java.Lang.Object resource, Transition.ITransition transition);
    }
}

namespace BumpTech.GlideLib.Requests.Transition
{
    public interface ITransition : Android.Runtime.IJavaObject
    {
    }
}

namespace BumpTech.GlideLib.Load
{
    public interface ITransformation : Android.Runtime.IJavaObject
    {
    }

    public class MultiTransformation : Java.Lang.Object, ITransformation
    {
        public MultiTransformation(params ITransformation[] transformations) { }
    }
}

namespace BumpTech.GlideLib.Load.Engines
{
    public sealed class DiskCacheStrategy : Java.Lang.Object
    {
        public static DiskCacheStrategy None { get; } = new DiskCacheStrategy();
    }
}

namespace BumpTech.GlideLib.Load.Resources.Bitmap
{
    public class CenterCrop : Java.Lang.Object, ITransformation
    {
    }

    public class RoundedCorners : Java.Lang.Object, ITransformation
    {
        public RoundedCorners(int roundingRadius) { }
    }
}
