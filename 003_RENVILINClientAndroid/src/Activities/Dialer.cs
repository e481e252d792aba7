/*
 * Runs a digit keypad that builds a text of mobile numbers, one per line, and returns that text to
 * the caller. Each key press adds a digit, and OnDigit starts a new line once the current one
 * holds eleven digits. OnDelete removes the last digit, stepping back over a trailing line break.
 * OnDone checks the text with Helpers.PhoneNumbersFromText and returns it only if at least one
 * number is found. Views come from layoutBinding, so SetContentView must run before any key is
 * wired.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.Design.Button;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.Utilities;

namespace Bellanex.Client.AndroidClient.Activities
{
    /// <summary>
    /// A keypad to type mobile numbers, one a line; returns them as text.
    /// </summary>
    [Activity(
        Label = "@string/app_name"
        , Name = "com.bellanex.android.DialerActivity"
        , ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait
    )]
    public class Dialer : AppCompatActivity
    {
        /// <summary>
        /// OnDone puts the typed text in the result intent under this extra key.
        /// </summary>
        public const string ResultContacts = "Contacts";

        // Length of a mobile number
        private const int NumberLength = 11;

        /// <summary>
        /// Each SetContentView overload assigns this; until then every view property returns null.
        /// </summary>
        private Binding.dialer layoutBinding;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Must come before the key properties are read, because the overridden SetContentView
            // creates the binding they read from.
            SetContentView(Resource.Layout.dialer);

            UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.EnterMobileNumber);

            // The array index is the digit each key types, so the order must run from Zero to
            // Nine.
            var keys = new[] { Zero, One, Two, Three, Four, Five, Six, Seven, Eight, Nine };
            for (var digit = 0; digit < keys.Length; digit++)
            {
                // The string is made inside the loop body so each handler captures its own digit;
                // capturing the shared for-loop variable would make every key type 10.
                var text = digit.ToString(CultureInfo.InvariantCulture);
                keys[digit].Click += (sender, e) => OnDigit(text);
            }
            Delete.Click += OnDelete;
            Done.Click += OnDone;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Takes the length of the last line as total length minus the last break index minus one:
        /// "12345678901" gives 11 - (-1) - 1 = 11, so a break goes in before the next digit.
        /// </summary>
        private void OnDigit(string digit)
        {
            var numbers = Numbers.Text;
            // A full number ends its line
            if (numbers.Length - numbers.LastIndexOf('\n') - 1 == NumberLength)
                numbers += "\n";
            Numbers.Text = numbers + digit;
        }

        private void OnDelete(object sender, EventArgs e)
        {
            // A line break is left at the end after deleting the first digit of a line, as in
            // "12345678901\n5" becoming "12345678901\n"; the next delete trims the break and
            // removes the 1 before it. Empty text stays unchanged.
            var numbers = Numbers.Text.TrimEnd('\n');
            if (numbers.Length > 0)
                Numbers.Text = numbers.Substring(0, numbers.Length - 1);
        }

        private void OnDone(object sender, EventArgs e)
        {
            // If no number is found, the prompt shows an error and the activity stays open.
            if (Helpers.PhoneNumbersFromText(Numbers.Text).Count == 0)
            {
                Prompt.SetText(Resource.String.IncorrectMobileNumber);
                return;
            }
            // The raw text, partial lines included, is returned rather than the parsed numbers.
            SetResult(Result.Ok, new Intent().PutExtra(ResultContacts, Numbers.Text));
            Finish();
        }

        #region Layout

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.dialer(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.dialer(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            // No view exists yet when only a resource ID is given, so the binding is built on the
            // activity itself.
            layoutBinding = new Binding.dialer(this, null);
            base.SetContentView(layoutResID);
        }

        /// <summary>
        /// These properties read through the binding and return null before SetContentView has run.
        /// </summary>
        public AppCompatTextView Prompt => layoutBinding?.Prompt;

        public AppCompatTextView Numbers => layoutBinding?.Numbers;

        public MaterialButton One => layoutBinding?.One;

        public MaterialButton Two => layoutBinding?.Two;

        public MaterialButton Three => layoutBinding?.Three;

        public MaterialButton Four => layoutBinding?.Four;

        public MaterialButton Five => layoutBinding?.Five;

        public MaterialButton Six => layoutBinding?.Six;

        public MaterialButton Seven => layoutBinding?.Seven;

        public MaterialButton Eight => layoutBinding?.Eight;

        public MaterialButton Nine => layoutBinding?.Nine;

        public MaterialButton Done => layoutBinding?.Done;

        public MaterialButton Zero => layoutBinding?.Zero;

        public MaterialButton Delete => layoutBinding?.Delete;

        #endregion
    }
}
