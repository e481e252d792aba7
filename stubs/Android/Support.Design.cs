// Stands in for the Android Support Design library (Xamarin.Android.Support.Design).
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Support.Design.Button
{
    public class MaterialButton : V7.Widget.AppCompatButton
    {
        public MaterialButton(Context context) : base(context) { }
    }
}

namespace Android.Support.Design.Widget
{
    public abstract class BaseTransientBottomBar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;
    }

    public sealed class Snackbar : BaseTransientBottomBar
    {
        Snackbar(View view, string text, int duration) { View = view; Text = text; Duration = duration; }

        public View View { get; }
        public string Text { get; }
        public int Duration { get; }
        public string ActionText { get; private set; }
        public Action<View> ActionClick { get; private set; }
        public bool IsShown { get; private set; }

        /// <summary>
        /// A null view is accepted; Android throws IllegalArgumentException when the view has no
        /// suitable parent.
        /// </summary>
        public static Snackbar Make(View view, string text, int duration) => new Snackbar(view, text, duration);
        public static Snackbar Make(View view, int resId, int duration) => Make(view, view?.Context?.GetString(resId), duration);

        public Snackbar SetAction(string text, Action<View> clickHandler) { ActionText = text; ActionClick = clickHandler; return this; }
        public Snackbar SetAction(int resId, Action<View> clickHandler) => SetAction(View?.Context?.GetString(resId), clickHandler);
        public void Show()
        {
            // Never reset to false; the bar is only handed to the current device host.
            IsShown = true;
            if (Android.Host.Device.Current != null) Android.Host.Device.Current.Snackbar = this;
        }
    }

    public class BottomNavigationView : FrameLayout
    {
        public BottomNavigationView(Context context) : base(context) { Menu = new V7.View.Menu.MenuBuilder(context); }

        public IMenu Menu { get; }
        public int SelectedItemId { get; set; }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        // The user picks a tab: the listeners decide whether it becomes the selected one.
        internal void Select(IMenuItem item)
        {
            var args = new NavigationItemSelectedEventArgs(true, item);
            NavigationItemSelected?.Invoke(this, args);
            if (!args.Handled) return;
            SelectedItemId = item.ItemId;
            item.SetChecked(true);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }

    public class BottomSheetBehavior : Java.Lang.Object
    {
        /// <summary>
        /// Starts true here; the library's default is false.
        /// </summary>
        public bool Hideable { get; set; } = true;
        /// <summary>
        /// A new object each call, so settings are not kept between calls.
        /// </summary>
        public static BottomSheetBehavior From(View view) => new BottomSheetBehavior();
    }

    public class BottomSheetDialog : V7.App.AppCompatDialog
    {
        public BottomSheetDialog(Context context) : base(context) { }
        public BottomSheetDialog(Context context, int theme) : base(context, theme) { }
    }

    public class BottomSheetDialogFragment : V7.App.AppCompatDialogFragment
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState) => new BottomSheetDialog(Context, Theme);
    }

    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context) { }
    }

    public class TextInputLayout : LinearLayout
    {
        public TextInputLayout(Context context) : base(context) { }
        public EditText EditText { get; set; }
        public string Hint { get; set; }
    }
}
