// Stands in for Mono.Android's Android.Graphics and Android.Graphics.Drawables (no drawing: a bitmap keeps the pixels set on it, and picture files are decoded and encoded with SkiaSharp).
using System.IO;
using System.Runtime.InteropServices;
using SkiaSharp;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { argb = (a << 24) | ((r & 255) << 16) | ((g & 255) << 8) | (b & 255); }

        public int ToArgb() => argb;
        public override string ToString() => $"#{argb:X8}";

        public static implicit operator int(Color color) => color.argb;
    }

    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        Bitmap(int width, int height) { Width = width; Height = height; Pixels = new int[width * height]; }

        public int Width { get; }
        public int Height { get; }
        // ARGB, row by row: what the app set, or what a decoded picture file holds
        public int[] Pixels { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);
        /// <summary>
        /// Gives a blank bitmap of that size; Android copies that region of the source's pixels
        /// into it.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => new Bitmap(width, height);
        /// <summary>
        /// Blank as well, because the source is not scaled in; Android returns the scaled pixels.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight);

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // ARGB ints in memory are Skia's BGRA bytes
            using var bitmap = new SKBitmap(new SKImageInfo(Width, Height, SKColorType.Bgra8888, SKAlphaType.Unpremul));
            Marshal.Copy(Pixels, 0, bitmap.GetPixels(), Pixels.Length);
            using var data = bitmap.Encode(format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, quality);
            data.SaveTo(stream);
            return true;
        }

        public void SetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            for (var row = 0; row < height; row++)
                System.Array.Copy(pixels, offset + row * stride, Pixels, (y + row) * Width + x, width);
        }

        // The picture in a PNG or JPEG file, or null
        internal static Bitmap Decode(string path)
        {
            using var decoded = File.Exists(path) ? SKBitmap.Decode(path) : null;
            using var bgra = decoded?.Copy(SKColorType.Bgra8888);
            if (bgra == null) return null;
            var bitmap = new Bitmap(bgra.Width, bgra.Height);
            Marshal.Copy(bgra.GetPixels(), bitmap.Pixels, 0, bitmap.Pixels.Length);
            return bitmap;
        }
        /// <summary>
        /// Does nothing, so the bitmap stays usable; Android frees its pixels, and later use of it
        /// fails.
        /// </summary>
        public void Recycle() { }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static CompressFormat Jpeg { get; } = new CompressFormat();
            public static CompressFormat Png { get; } = new CompressFormat();
        }

        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
        }
    }

    public static class BitmapFactory
    {
        /// <summary>
        /// The bytes go unread and the result is always a blank 1×1 bitmap; Android decodes them,
        /// or gives null when they hold no picture.
        /// </summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);

        // A file that holds no picture gives a blank 1×1 bitmap
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            var bitmap = Bitmap.Decode(pathName) ?? Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
            if (opts != null)
            {
                opts.OutWidth = bitmap.Width;
                opts.OutHeight = bitmap.Height;
                if (opts.InJustDecodeBounds) return null;
            }
            // InSampleSize is ignored, so the bitmap keeps the file's full size; Android's
            // DecodeFile also returns null, not a 1×1 bitmap, for a file with no picture.
            return bitmap;
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
    }

    public class Paint : Java.Lang.Object
    {
    }

    public sealed class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public virtual int IntrinsicWidth { get; set; } = 1;
        public virtual int IntrinsicHeight { get; set; } = 1;
        // The picture file it was loaded from, if any
        public string Source { get; set; }
        public int? Tint { get; set; }

        public virtual void Draw(Canvas canvas) { }
        public virtual Drawable Mutate() => this;
        public virtual void SetBounds(int left, int top, int right, int bottom) { }
        public virtual ConstantState GetConstantState() => new ConstantState(this);

        public class ConstantState : Java.Lang.Object
        {
            readonly Drawable drawable;
            public ConstantState(Drawable drawable) { this.drawable = drawable; }
            public virtual Drawable NewDrawable() => new Drawable { IntrinsicWidth = drawable.IntrinsicWidth, IntrinsicHeight = drawable.IntrinsicHeight, Tint = drawable.Tint };
        }
    }
}
