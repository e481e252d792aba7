// Stands in for BottomSheetPickers.Xamarin, NBSP.MaterialFilePicker and JaiselRahman.FilePicker: they keep their settings; MaterialFilePicker (started from an activity or a fragment) lists the files under the external storage that its filter takes, JaiselRahman's FilePickerActivity the pictures and videos under its root path, and they return the one tapped.
// The time pickers (grid and number pad) are a dialog whose time (HH:MM) the user types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;

namespace BottomSheetPickers.Xamarin.Time
{
    public abstract class BottomSheetTimePickerDialog : Android.Support.Design.Widget.BottomSheetDialogFragment
    {
        public IOnTimeSetListener Listener { get; protected set; }
        public bool Is24HourMode { get; protected set; }

        public interface IOnTimeSetListener : IJavaObject
        {
            void OnTimeSet(ViewGroup viewGroup, int hourOfDay, int minute);
        }

        // A field for the time and an OK button that hands it to the listener.
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var layout = new Android.Widget.LinearLayout(Context);
            var time = new Android.Widget.EditText(Context) { Hint = "HH:MM" };
            var ok = new Android.Widget.Button(Context);
            ok.Text = "OK";
            ok.Click += (sender, e) =>
            {
                // Is24HourMode changes nothing here, because "h\:mm" takes hours 0 to 23 either
                // way ("7:05" gives 7 and 5), whereas the library's dialog asks for AM or PM when
                // it is false.
                if (!TimeSpan.TryParseExact(time.Text, "h\\:mm", null, out var t)) { time.Error = "HH:MM"; return; }
                Listener?.OnTimeSet(layout, t.Hours, t.Minutes);
                Dismiss();
            };
            layout.AddView(time);
            layout.AddView(ok);
            return layout;
        }
    }
}

namespace BottomSheetPickers.Xamarin.Time.Grids
{
    public class GridTimePickerDialog : BottomSheetTimePickerDialog
    {
        public int Hour { get; private set; }
        public int Minute { get; private set; }

        /// <summary>
        /// The hour and minute are only stored, so the field opens empty, unlike the library's
        /// dialog, which opens at that time.
        /// </summary>
        public static GridTimePickerDialog NewInstance(IOnTimeSetListener callback, int hourOfDay, int minute, bool is24HourMode) =>
            new GridTimePickerDialog { Listener = callback, Hour = hourOfDay, Minute = minute, Is24HourMode = is24HourMode };
    }
}

namespace BottomSheetPickers.Xamarin.Time.NumberPads
{
    public class NumberPadTimePickerDialog : BottomSheetTimePickerDialog
    {
        public int HintResource { get; private set; }

        public static NumberPadTimePickerDialog NewInstance(IOnTimeSetListener listener, bool is24HourMode) =>
            new NumberPadTimePickerDialog { Listener = listener, Is24HourMode = is24HourMode };

        public void SetHint(int resid) { HintResource = resid; }
    }
}

namespace BottomSheetPickers.Xamarin.Date
{
    public class DatePickerDialog : Android.Support.Design.Widget.BottomSheetDialogFragment
    {
        public IOnDateSetListener Listener { get; private set; }
        public int Year { get; private set; }
        public int MonthOfYear { get; private set; }
        public int DayOfMonth { get; private set; }

        /// <summary>
        /// With no view of its own, this dialog shows no date picker and never calls OnDateSet,
        /// unlike the library's, which reports the picked date to the listener.
        /// </summary>
        public static DatePickerDialog NewInstance(IOnDateSetListener callback, int year, int monthOfYear, int dayOfMonth) =>
            new DatePickerDialog { Listener = callback, Year = year, MonthOfYear = monthOfYear, DayOfMonth = dayOfMonth };

        public interface IOnDateSetListener : IJavaObject
        {
            void OnDateSet(DatePickerDialog dialog, int year, int monthOfYear, int dayOfMonth);
        }
    }
}

namespace NBSP.MaterialFilePicker
{
    public class MaterialFilePicker
    {
        public Activity Activity { get; private set; }
        public Fragment Fragment { get; private set; }
        public int RequestCode { get; private set; }
        public Java.Util.Regex.Pattern Filter { get; private set; }
        public string RootPath { get; private set; }
        public bool ShowHidden { get; private set; }
        public bool CloseMenu { get; private set; }
        public bool Started { get; private set; }

        public MaterialFilePicker WithActivity(Activity activity) { Activity = activity; return this; }
        public MaterialFilePicker WithSupportFragment(Fragment fragment) { Fragment = fragment; return this; }
        public MaterialFilePicker WithRequestCode(int requestCode) { RequestCode = requestCode; return this; }
        public MaterialFilePicker WithFilter(Java.Util.Regex.Pattern pattern) { Filter = pattern; return this; }
        public MaterialFilePicker WithRootPath(string rootPath) { RootPath = rootPath; return this; }
        public MaterialFilePicker WithHiddenFiles(bool show) { ShowHidden = show; return this; }
        public MaterialFilePicker WithCloseMenu(bool closeable) { CloseMenu = closeable; return this; }
        public void Start()
        {
            Started = true;
            // Only the filter reaches the activity: RootPath, ShowHidden and CloseMenu are kept
            // but ignored, so the list always covers all of external storage, hidden files
            // included, whereas the library starts at its root path and hides hidden files unless
            // asked.
            var intent = new Intent(Activity ?? Fragment?.Activity, typeof(Ui.FilePickerActivity)).PutExtra("filter", Filter?.Regex);
            if (Fragment != null) Fragment.StartActivityForResult(intent, RequestCode);
            else Activity?.StartActivityForResult(intent, RequestCode);
        }
    }
}

namespace NBSP.MaterialFilePicker.Ui
{
    // The files under the external storage whose names the filter takes, one a line; a tap returns the file's path as "result_file_path".
    public class FilePickerActivity : Android.Support.V7.App.AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var root = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            var filter = new Regex("^(?:" + (Intent.GetStringExtra("filter") ?? ".*") + ")$");
            var list = new Android.Widget.LinearLayout(this);
            foreach (var file in Directory.Exists(root) ? Directory.GetFiles(root, "*", SearchOption.AllDirectories) : new string[0])
            {
                if (!filter.IsMatch(Path.GetFileName(file))) continue;
                var item = new Android.Widget.TextView(this) { Text = Path.GetRelativePath(root, file) };
                item.Click += (sender, e) =>
                {
                    SetResult(Result.Ok, new Intent().PutExtra("result_file_path", file));
                    Finish();
                };
                list.AddView(item);
            }
            SetContentView(list);
        }
    }
}

namespace JaiselRahman.FilePicker.Config
{
    public class Configurations : Java.Lang.Object, IParcelable
    {
        public bool CheckPermission { get; private set; }
        public bool ShowImages { get; private set; }
        public bool ShowVideos { get; private set; }
        public string RootPath { get; private set; }
        public bool SingleChoiceMode { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly Configurations configurations = new Configurations();

            public Builder SetCheckPermission(bool checkPermission) { configurations.CheckPermission = checkPermission; return this; }
            public Builder SetShowImages(bool showImages) { configurations.ShowImages = showImages; return this; }
            public Builder SetShowVideos(bool showVideos) { configurations.ShowVideos = showVideos; return this; }
            public Builder SetRootPath(string rootPath) { configurations.RootPath = rootPath; return this; }
            public Builder SetSingleChoiceMode(bool singleChoice) { configurations.SingleChoiceMode = singleChoice; return this; }
            public Configurations Build() => configurations;
        }
    }
}

namespace JaiselRahman.FilePicker.Model
{
    public class MediaFile : Java.Lang.Object, IParcelable
    {
        public string Path { get; set; }
        public string Name { get; set; }
        public string MimeType { get; set; }
        public long Size { get; set; }
    }
}

namespace JaiselRahman.FilePicker.Activity
{
    // The pictures (and videos) under the root path of its "CONFIGS", one a line; a tap returns that file as "MEDIA_FILES".
    public class FilePickerActivity : Android.Support.V7.App.AppCompatActivity
    {
        static readonly string[] Images = { ".jpg", ".jpeg", ".png", ".gif" };
        static readonly string[] Videos = { ".mp4", ".3gp", ".mkv" };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var configs = Intent.Extras.Get("CONFIGS") as Config.Configurations;
            var root = configs?.RootPath ?? Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            var list = new Android.Widget.LinearLayout(this);
            foreach (var file in Directory.Exists(root) ? Directory.GetFiles(root, "*", SearchOption.AllDirectories) : new string[0])
            {
                var extension = Path.GetExtension(file).ToLowerInvariant();
                if (!(configs?.ShowImages != false && Array.IndexOf(Images, extension) >= 0) && !(configs?.ShowVideos == true && Array.IndexOf(Videos, extension) >= 0)) continue;
                var item = new Android.Widget.TextView(this) { Text = Path.GetRelativePath(root, file) };
                item.Click += (sender, e) =>
                {
                    // MimeType stays null, and one file comes back whatever SingleChoiceMode says,
                    // whereas the library fills in the mime type and lets several files be chosen
                    // when single choice is off.
                    var media = new Model.MediaFile { Path = file, Name = Path.GetFileName(file), Size = new FileInfo(file).Length };
                    SetResult(Result.Ok, new Intent().PutParcelableArrayListExtra("MEDIA_FILES", new List<IParcelable> { media }));
                    Finish();
                };
                list.AddView(item);
            }
            SetContentView(list);
        }
    }
}
