/*
 * Reads media facts from files: whether any track is HEVC video, a JPEG thumbnail taken from a
 * video, and image size and orientation from EXIF. Each public HasH265 overload opens a
 * MediaExtractor on a path or a descriptor. It hands the track scan to the private overload and
 * releases the extractor even if opening fails.
 */
using System;
using System.IO;

using Android.Content;
using Android.Media;
using Android.OS;
using Java.IO;

namespace Bellanex.Client.AndroidClient.Utilities
{
	public static class MetadataHelpers
	{
		public static bool HasH265(string path)
		{
			// Below API 21 the answer is false and the file is not opened.
			if ((int)Build.VERSION.SdkInt < 21)
				return false;
			var extractor = new MediaExtractor();
			try
			{
				extractor.SetDataSource(path);
				return HasH265(extractor);
			}
			finally
			{
				extractor.Release();
			}
		}

		public static bool HasH265(FileDescriptor fd)
		{
			if ((int)Build.VERSION.SdkInt < 21)
				return false;
			var extractor = new MediaExtractor();
			try
			{
				extractor.SetDataSource(fd);
				return HasH265(extractor);
			}
			finally
			{
				extractor.Release();
			}
		}

		private static bool HasH265(MediaExtractor extractor)
		{
			for (var i = 0; i < extractor.TrackCount; ++i)
			{
				var fmt = extractor.GetTrackFormat(i);
				if (fmt.ContainsKey(MediaFormat.KeyMime) && string.Compare(fmt.GetString(MediaFormat.KeyMime), "video/hevc", System.StringComparison.OrdinalIgnoreCase) == 0)
					return true;
			}
			return false;
		}

		public static string ExtractThumbnail(Context context, string path, out int width, out int height)
		{
			var retriever = new MediaMetadataRetriever();
			Android.Graphics.Bitmap bitmap;
			try
			{
				retriever.SetDataSource(path);
				// The time is in microseconds, so this takes the frame nearest one second in.
				bitmap = retriever.GetFrameAtTime(1000000);
			}
			finally
			{
				retriever.Release();
			}
			var thumbnailPath = System.IO.Path.Combine(context.CacheDir.AbsolutePath, DateTime.Now.ToString("yyyyMMdd HHmmss") + ".jpg");
			using (var stream = System.IO.File.OpenWrite(thumbnailPath))
				bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 72, stream);
			// Width and height are read before Recycle, because the bitmap must not be used after
			// it is recycled.
			width = bitmap.Width;
			height = bitmap.Height;
			bitmap.Recycle();
			return thumbnailPath;
		}

		public static void ExtractImageMetadata(string path, out int width, out int height, out int rotation)
		{
			var exifInterface = new ExifInterface(path);
			width = exifInterface.GetAttributeInt(ExifInterface.TagImageWidth, 0);
			height = exifInterface.GetAttributeInt(ExifInterface.TagImageLength, 0);
			// Missing tags give 0. Rotation holds the raw EXIF orientation code, not degrees.
			rotation = exifInterface.GetAttributeInt(ExifInterface.TagOrientation, 0);
		}
	}
}
