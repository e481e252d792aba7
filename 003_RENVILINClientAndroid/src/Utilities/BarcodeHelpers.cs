using System;
using System.IO;
using Android.Content;
using Android.Graphics;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using Path = System.IO.Path;

namespace Bellanex.Client.AndroidClient.Utilities
{
    internal static class BarcodeHelpers
    {
        /// <summary>
        /// Draw the QR code of a text.
        /// </summary>
        public static Bitmap GenerateBarcode(string content, int size = 512)
        {
            var writer = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat.QR_CODE,
                // High error correction leaves room for the watermark
                Options = new QrCodeEncodingOptions { Width = size, Height = size, Margin = 1, ErrorCorrection = ErrorCorrectionLevel.H }
            };
            var data = writer.Write(content);
            // BGRA bytes read as little-endian ints are Android's ARGB colours
            var pixels = new int[data.Width * data.Height];
            Buffer.BlockCopy(data.Pixels, 0, pixels, 0, data.Pixels.Length);
            var bitmap = Bitmap.CreateBitmap(data.Width, data.Height, Bitmap.Config.Argb8888);
            bitmap.SetPixels(pixels, 0, data.Width, 0, 0, data.Width, data.Height);
            return bitmap;
        }

        /// <summary>
        /// Put the app icon in the middle of a barcode and save it as a PNG file in the cache.
        /// </summary>
        /// <returns>The path of the file</returns>
        public static string WatermarkAndSave(Context context, Bitmap barcode)
        {
            var icon = BitmapFactory.DecodeResource(context.Resources, Resource.Mipmap.icon_launcher);
            if (icon != null)
            {
                var size = barcode.Width / 5;
                var left = (barcode.Width - size) / 2;
                var top = (barcode.Height - size) / 2;
                new Canvas(barcode).DrawBitmap(icon, null, new Rect(left, top, left + size, top + size), null);
            }

            var path = Path.Combine(context.CacheDir.AbsolutePath, "barcode.png");
            using (var stream = File.Create(path))
            {
                barcode.Compress(Bitmap.CompressFormat.Png, 100, stream);
            }
            return path;
        }
    }
}
