/*
 * Turns Android URIs into display names, filesystem paths and MIME types, and derives upload file
 * names and extensions. GetAbsolutePath returns file URIs directly and decodes document URIs by
 * their provider authority. Other content URIs go through QueryDatabase, which turns failures into
 * null rather than exceptions. The MIME helpers fall back to a generic binary type, or to a .bin
 * name, when the extension is missing.
 */
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Webkit;
using Bellanex.ChatClient;
using System;
using System.Globalization;
using System.IO;
using Uri = Android.Net.Uri;

namespace Bellanex.Client.AndroidClient.Utilities
{
    public static class FileHelpers
    {
        /// <summary>
        /// Authorities the IsFrom checks match case-insensitively, choosing how GetAbsolutePath
        /// decodes a document ID.
        /// </summary>
        public const string ExternalStorageProvider = "com.android.externalstorage.documents";
        public const string DownloadProvider = "com.android.providers.downloads.documents";
        public const string MediaProvider = "com.android.providers.media.documents";

        /// <summary>
        /// File URIs take the last path segment, and content URIs take the display-name column of
        /// the first row. Any other scheme, an empty cursor or a query error yields null.
        /// </summary>
        public static string GetFileName(Context context, Uri uri)
        {
            switch (uri.Scheme)
            {
                case "file":
                    return new FileInfo(uri.Path).Name;
                case "content":
                    using (ICursor cursor = context.ContentResolver.Query(uri, null, null, null, null))
                    {
                        try
                        {
                            if (cursor != null && cursor.MoveToFirst())
                            {
                                return cursor.GetString(cursor.GetColumnIndex(OpenableColumns.DisplayName));
                            }
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    break;
            }
            return null;
        }

        public static string GetMimeFromExtension(Uri uri) => GetMimeFromExtension(uri.ToString());

        /// <summary>
        /// Strips the leading dot before the lookup, so photo.JPG asks the map for JPG. A path with
        /// no extension throws internally and returns application/octet-stream; an extension the
        /// map does not know returns the map's own answer instead.
        /// </summary>
        public static string GetMimeFromExtension(string path)
        {
            try
            {
                string extension = Path.GetExtension(path);
                if (extension == null || string.IsNullOrEmpty(extension))
                    throw new InvalidOperationException();
                return MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension.Substring(1));
            }
            catch
            {
                return "application/octet-stream";
            }
        }

        public static string GenerateFileNameFromMime(string mime)
        {
            try
            {
                string ext = MimeTypeMap.Singleton.GetExtensionFromMimeType(mime);
                if (ext == null || string.IsNullOrEmpty(ext))
                    throw new InvalidOperationException();
                // Names the file after the current local time plus the mapped extension, giving
                // the pattern yyyy-MM-dd HH-mm-ss.ext; a MIME with no mapped extension drops to
                // the .bin name below.
                return string.Format("{0:yyyy-MM-dd HH-mm-ss}.{1}", DateTime.Now, ext);
            }
            catch
            {
                return string.Format("{0:yyyy-MM-dd HH-mm-ss}.bin", DateTime.Now);
            }
        }

        public static bool IsFromStorageProvider(Uri uri) =>
            string.Compare(uri.Authority, ExternalStorageProvider, StringComparison.OrdinalIgnoreCase) == 0;
        public static bool IsFromDownloadProvider(Uri uri) =>
            string.Compare(uri.Authority, DownloadProvider, StringComparison.OrdinalIgnoreCase) == 0;
        public static bool IsFromMediaProvider(Uri uri) =>
            string.Compare(uri.Authority, MediaProvider, StringComparison.OrdinalIgnoreCase) == 0;

        /// <summary>
        /// Reads the _data column of the first matching row. An empty cursor or any exception gives
        /// null, and the finally block closes the cursor in every case.
        /// </summary>
        private static string QueryDatabase(Context context, Uri uri, string selection, string[] selectionArgs)
        {
            ICursor cursor = null;
            string column = "_data";
            string[] projection = { column };
            try
            {
                cursor = context.ContentResolver.Query(uri, projection, selection, selectionArgs, null);
                if (cursor != null && cursor.MoveToFirst())
                {
                    int index = cursor.GetColumnIndexOrThrow(column);
                    return cursor.GetString(index);
                }
            }
            catch { }
            finally
            {
                cursor?.Close();
            }
            return null;
        }

        public static string GetAbsolutePath(Context context, Uri uri)
        {
            switch (uri.Scheme)
            {
                case "file":
                    return uri.Path;
                case "content":
                    // Only document URIs from the three known providers are decoded here; other
                    // document URIs and plain content URIs fall through to a _data query on the
                    // URI itself.
                    if (DocumentsContract.IsDocumentUri(context, uri))
                    {
                        string docId = DocumentsContract.GetDocumentId(uri);
                        if (IsFromStorageProvider(uri))
                        {
                            // External-storage IDs have the form volume:relative/path. The volume
                            // primary maps under the external storage directory and any other
                            // volume under /storage, and an ID without exactly one colon gives
                            // null.
                            var split = docId?.Split(':');
                            if (split?.Length == 2)
                            {
                                if (string.Compare(split[0], "primary", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    return Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, split[1]);
                                }
                                return "/storage/" + split[0] + "/" + split[1];
                            }
                            return null;
                        }
                        else if (IsFromDownloadProvider(uri))
                        {
                            // Download IDs must parse as a number. Each candidate base is tried in
                            // order with the ID appended, and the first non-null _data value wins.
                            if (!long.TryParse(docId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id))
                                return null;
                            string result = QueryDatabase(context,
                                ContentUris.WithAppendedId(Uri.Parse(Android.OS.Environment.DirectoryDownloads), id), null, null) ??
                            QueryDatabase(context,
                                ContentUris.WithAppendedId(Uri.Parse("content://downloads/public_downloads"), id), null, null) ??
                            QueryDatabase(context,
                                ContentUris.WithAppendedId(Uri.Parse("content://downloads/my_downloads"), id), null, null) ??
                            QueryDatabase(context,
                                ContentUris.WithAppendedId(Uri.Parse("content://downloads/all_downloads"), id), null, null);
                            return result;
                        }
                        else if (IsFromMediaProvider(uri))
                        {
                            // Media IDs have the form type:rowid, so image:42 queries the images
                            // table for _id=42; a type other than image, video or audio leaves
                            // contentUri null.
                            var split = docId?.Split(':');
                            if (split?.Length == 2)
                            {
                                Uri contentUri = null;
                                if (string.Compare(split[0], "image", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    contentUri = MediaStore.Images.Media.ExternalContentUri;
                                }
                                else if (string.Compare(split[0], "video", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    contentUri = MediaStore.Video.Media.ExternalContentUri;
                                }
                                else if (string.Compare(split[0], "audio", StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    contentUri = MediaStore.Audio.Media.ExternalContentUri;
                                }
                                return QueryDatabase(context, contentUri, "_id=?", new string[] { split[1] });
                            }
                            return null;
                        }
                    }
                    return QueryDatabase(context, uri, null, null);
            }
            return null;
        }

        /// <summary>
        /// Splits a path into its file name and upper-cased extension, so /x/report.pdf gives
        /// (report.pdf, PDF) and /x/README gives (README.bin, BIN). A path ending in a separator
        /// has no file name and throws ChatClientException.
        /// </summary>
        public static (string filename, string extension) GetFileNameExtension(string path)
        {
            var filename = Path.GetFileName(path);
            if (string.IsNullOrEmpty(filename))
            {
                throw new ChatClientException("上传失败，无法获取已选文件名。");
            }
            var extension = Path.GetExtension(path);
            if (string.IsNullOrEmpty(extension))
            {
                filename += ".bin";
                extension = "BIN";
            }
            else
            {
                extension = extension.Substring(1);
            }
            return (filename, extension.ToUpperInvariant());
        }
    }
}
