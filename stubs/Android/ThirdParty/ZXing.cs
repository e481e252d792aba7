// Stands in for ZXing.Net.Mobile and the Android part of ZXing.Net (the rest comes from the ZXing.Net package); no camera, so a scan is cancelled.
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Views;

namespace ZXing
{
    public class BarcodeReader : BarcodeReader<Android.Graphics.Bitmap>
    {
        public BarcodeReader() : base(bitmap => new BitmapLuminanceSource(bitmap)) { }
    }

    // The luminance of the bitmap's pixels (a null bitmap is one blank pixel).
    public class BitmapLuminanceSource : RGBLuminanceSource
    {
        public BitmapLuminanceSource(Android.Graphics.Bitmap bitmap)
            : base(Bytes(bitmap), WidthOf(bitmap), HeightOf(bitmap), BitmapFormat.BGRA32) { }

        static int WidthOf(Android.Graphics.Bitmap bitmap) => bitmap?.Width ?? 1;
        static int HeightOf(Android.Graphics.Bitmap bitmap) => bitmap?.Height ?? 1;

        // ARGB ints in memory are BGRA bytes
        static byte[] Bytes(Android.Graphics.Bitmap bitmap)
        {
            var bytes = new byte[WidthOf(bitmap) * HeightOf(bitmap) * 4];
            if (bitmap != null) System.Buffer.BlockCopy(bitmap.Pixels, 0, bytes, 0, bytes.Length);
            return bytes;
        }
    }
}

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
    }

    public class MobileBarcodeScanner
    {
        public bool UseCustomOverlay { get; set; }
        public View CustomOverlay { get; set; }
        public bool IsTorchOn { get; private set; }

        public Task<Result> Scan(MobileBarcodeScanningOptions options) => Task.FromResult<Result>(null);
        public void ToggleTorch() { IsTorchOn = !IsTorchOn; }
    }

    public static class Resource
    {
        public static class Id
        {
            public static int contentFrame;
        }

        public static class Layout
        {
            public static int zxingscanneractivitylayout;
            public static int zxingscannerfragmentlayout;
        }
    }
}
