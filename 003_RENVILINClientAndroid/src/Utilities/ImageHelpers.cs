/*
 * Bitmap and drawable helpers for thumbnails, tinted icons and menu items that show their icon
 * inline before the title. CreateThumbnail reads the image size first, caps the aspect ratio at
 * 3:1, then decodes with a power-of-two sample, crops and scales. SpanMenuItemIcon tints a copy of
 * the menu icon, sizes it by screen density through ScaledDrawableFromVector and moves it into the
 * title.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V7.Content.Res;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Java.Lang;
using System;

namespace Bellanex.Client.AndroidClient.Utilities
{
    internal static class ImageHelpers
    {
        /// <summary>
        /// The first decode only fills the size fields. Take a 4000×1000 source and a 300×300 box:
        /// the width is capped to 3000, scaleX 10 beats scaleY 3.33, so the target is 300×100 with
        /// sample size 8. The decoded image of about 500×125 is cropped from its top-left to
        /// 375×125, then scaled to 300×100. On return the out values hold the target size, not the
        /// source size.
        /// </summary>
        public static Bitmap CreateThumbnail(string path, int maxWidth, int maxHeight, out int imageWidth, out int imageHeight)
        {
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };

            BitmapFactory.DecodeFile(path, options);
            imageWidth = options.OutWidth;
            imageHeight = options.OutHeight;
            int sourceWidth = imageWidth, sourceHeight = imageHeight;
            Bitmap tempBitmap = null;

            /*limit too wide or too high*/
            if (imageWidth > 3 * imageHeight)
            {
                imageWidth = 3 * imageHeight;
            }
            else if (imageHeight > 3 * imageWidth)
            {
                imageHeight = 3 * imageWidth;
            }
            int cropWidth = imageWidth, cropHeight = imageHeight;
            float scaleX = (float)imageWidth / maxWidth;
            float scaleY = (float)imageHeight / maxHeight;
            int targetImageWidth, targetImageHeight;
            int scaleSize;
            if (scaleX > scaleY)
            {
                scaleSize = (int)scaleX;
                targetImageWidth = maxWidth;
                targetImageHeight = (int)System.Math.Round(imageHeight / scaleX);
            }
            else
            {
                scaleSize = (int)scaleY;
                targetImageHeight = maxHeight;
                targetImageWidth = (int)System.Math.Round(imageWidth / scaleY);
            }
            // Negating the leading-zero count works because the shift count is masked to 5 bits,
            // which gives 31 minus that count. The sample is therefore the largest power of two
            // not above scaleSize, so 10 gives 8.
            options.InSampleSize = 1 << -(Integer.NumberOfLeadingZeros(scaleSize) + 1);
            options.InJustDecodeBounds = false;
            imageHeight = targetImageHeight; imageWidth = targetImageWidth;
            if (tempBitmap == null)
            {
                tempBitmap = BitmapFactory.DecodeFile(path, options);
            }
            if (cropWidth < sourceWidth || cropHeight < sourceHeight)
            {
                // Crops the same fraction of the sampled bitmap that the 3:1 cap kept of the
                // source; the long casts keep the products from overflowing int.
                tempBitmap = Bitmap.CreateBitmap(tempBitmap, 0, 0,
                    (int)((long)tempBitmap.Width * cropWidth / sourceWidth),
                    (int)((long)tempBitmap.Height * cropHeight / sourceHeight));
            }
            return Bitmap.CreateScaledBitmap(tempBitmap, targetImageWidth, targetImageHeight, true);
        }

        public static Drawable TintDrawableFromResource(Context context, int drawableId, int colorId)
        {
            Drawable drawable = AppCompatResources.GetDrawable(context, drawableId);
            // Mutate keeps the tint from spreading to other drawables that share state with this
            // resource.
            DrawableCompat.SetTint(drawable.Mutate(), ContextCompat.GetColor(context, colorId));
            return drawable;
        }

        public static Drawable ScaledDrawableFromVector(Drawable image, int size)
        {
            Bitmap bitmap = Bitmap.CreateBitmap(image.IntrinsicWidth, image.IntrinsicHeight, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(bitmap);
            // The returned drawable is the same object, now with bounds of size by size, and those
            // bounds set the icon's size once it is wrapped in an ImageSpan.
            image.SetBounds(0, 0, size, size);
            image.Draw(canvas);
            return image;
        }

        public static void SpanMenuItemIcon(Context context, IMenuItem item)
        {
            if (item.Icon?.GetConstantState() == null) return;

            // The image span covers the leading asterisk at index 0, and the two spaces separate
            // the icon from the title.
            var span = new SpannableStringBuilder("*  ");
            span.Append(item.TitleFormatted);

            var drawable = item.Icon.GetConstantState().NewDrawable();
            DrawableCompat.SetTint(drawable.Mutate(), ContextCompat.GetColor(context, Resource.Color.material_orange_600));

            // Scale icon with current density
            switch (context.Resources.DisplayMetrics.DensityDpi)
            {
                case Android.Util.DisplayMetricsDensity.Low:
                    drawable = ScaledDrawableFromVector(drawable, 18);
                    break;
                case Android.Util.DisplayMetricsDensity.Medium:
                    drawable = ScaledDrawableFromVector(drawable, 24);
                    break;
                case Android.Util.DisplayMetricsDensity.High:
                    drawable = ScaledDrawableFromVector(drawable, 36);
                    break;
                case Android.Util.DisplayMetricsDensity.Xhigh:
                    drawable = ScaledDrawableFromVector(drawable, 48);
                    break;
                case Android.Util.DisplayMetricsDensity.Xxhigh:
                    drawable = ScaledDrawableFromVector(drawable, 72);
                    break;
                case Android.Util.DisplayMetricsDensity.Xxxhigh:
                    drawable = ScaledDrawableFromVector(drawable, 96);
                    break;
                default:
                    drawable = ScaledDrawableFromVector(drawable, 48);
                    break;
            }

            var imageSpan = new ImageSpan(drawable);

            span.SetSpan(imageSpan, 0, 1, SpanTypes.ExclusiveExclusive);
            item.SetTitle(span);
            // Resource 0 removes the item's own icon, leaving only the tinted copy inside the
            // title.
            item.SetIcon(0);
        }
    }
}
