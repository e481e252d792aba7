// Stands in for the phone's contacts app and its provider: the picker that ACTION_PICK starts lists the contacts file
// in the device's data folder (contacts.txt, a line "Name: number" each) and returns the one tapped; the provider answers its row.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Widget;

namespace Android.Host
{
    public class ContactPicker : Activity
    {
        const string DataUri = "content://com.android.contacts/data/";

        // The contacts file's entries: name and number.
        internal static List<string[]> Contacts()
        {
            var file = Path.Combine(Device.Current.DataDir, "contacts.txt");
            return !File.Exists(file) ? new List<string[]>()
                : File.ReadAllLines(file).Where(l => l.Contains(':')).Select(l => l.Split(':', 2).Select(p => p.Trim()).ToArray()).ToList();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Title = "Contacts";
            var list = new LinearLayout(this);
            var contacts = Contacts();
            for (var i = 0; i < contacts.Count; i++)
            {
                var row = new TextView(this) { Text = contacts[i][0] + ": " + contacts[i][1] };
                var uri = Net.Uri.Parse(DataUri + i);
                row.Click += (sender, e) => { SetResult(Result.Ok, new Intent().SetData(uri)); Finish(); };
                list.AddView(row);
            }
            SetContentView(list);
        }

        // The row of a picked contact (content://com.android.contacts/data/N), else nothing.
        internal static ICursor Query(Net.Uri uri)
        {
            var text = uri?.ToString() ?? "";
            var contacts = Contacts();
            return text.StartsWith(DataUri) && int.TryParse(text.Substring(DataUri.Length), out var i) && i < contacts.Count
                ? new Row(contacts[i][0], contacts[i][1]) : null;
        }

        class Row : Java.Lang.Object, ICursor
        {
            readonly string[] columns = { Provider.ContactsContract.Contacts.InterfaceConsts.DisplayName, "data1", Provider.ContactsContract.CommonDataKinds.Phone.InterfaceConsts.Data4 };
            readonly string[] values;

            public Row(string name, string number) { values = new[] { name, number, number }; }
            public int GetColumnIndex(string columnName) => System.Array.IndexOf(columns, columnName);
            public int GetColumnIndexOrThrow(string columnName) => GetColumnIndex(columnName);
            public string GetString(int columnIndex) => values[columnIndex];
            public bool MoveToFirst() => true;
            public void Close() { }
        }
    }
}
