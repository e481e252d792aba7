// Stands in for the Support V7 libraries (AppCompat, RecyclerView, CardView, Preference), VectorDrawable, ConstraintLayout and Arch Lifecycle.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : V4.App.FragmentActivity
    {
        public virtual ActionBar SupportActionBar { get; } = new ActionBar();
    }

    public class ActionBar : Java.Lang.Object
    {
        public string Title { get; set; }
        public int TitleResource { get; private set; }
        public bool DisplayHomeAsUpEnabled { get; private set; }
        public void SetTitle(int resId) { TitleResource = resId; Title = Android.Host.Device.Current?.Resources.String(resId); }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { DisplayHomeAsUpEnabled = showHomeAsUp; }
        public void SetHomeButtonEnabled(bool enabled) { }
    }

    public class AppCompatDialog : Dialog
    {
        public AppCompatDialog(Context context) : base(context) { }
        public AppCompatDialog(Context context, int theme) : base(context, theme) { }
    }

    public class AlertDialog : AppCompatDialog
    {
        public AlertDialog(Context context) : base(context) { }

        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public int Icon { get; internal set; }
        public Views.View View { get; internal set; }
        public IDictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons { get; } =
            new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        public class Builder : Java.Lang.Object
        {
            public const int ButtonPositive = -1;
            public const int ButtonNegative = -2;
            public const int ButtonNeutral = -3;

            readonly AlertDialog dialog;

            public Builder(Context context) { dialog = new AlertDialog(context); }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetTitle(int titleId) => SetTitle(dialog.Context?.GetString(titleId));
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetMessage(int messageId) => SetMessage(dialog.Context?.GetString(messageId));
            public Builder SetIcon(int iconId) { dialog.Icon = iconId; return this; }
            public Builder SetView(Views.View view) { dialog.View = view; dialog.SetContentView(view); return this; }
            public Builder SetCancelable(bool cancelable) { dialog.SetCancelable(cancelable); return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonPositive, text, handler);
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(ButtonPositive, dialog.Context?.GetString(textId), handler);
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNegative, text, handler);
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNegative, dialog.Context?.GetString(textId), handler);
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNeutral, text, handler);
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNeutral, dialog.Context?.GetString(textId), handler);
            public Builder SetNeutralButton(ICharSequence text, EventHandler<DialogClickEventArgs> handler) => Button(ButtonNeutral, text?.ToString(), handler);

            Builder Button(int which, string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons[which] = (text, handler);
                return this;
            }

            /// <summary>
            /// Create and Show return the same dialog on every call. The support library builder
            /// creates a new AlertDialog on each Create or Show.
            /// </summary>
            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }

    public class AppCompatDialogFragment : V4.App.DialogFragment
    {
    }
}

namespace Android.Support.V7.Content.Res
{
    public static class AppCompatResources
    {
        public static Drawable GetDrawable(Context context, int resId) => context?.Resources.GetDrawable(resId);
    }
}

namespace Android.Support.V7.View.Menu
{
    public class MenuBuilder : Java.Lang.Object, IMenu
    {
        public MenuBuilder(Context context) { Context = context; }
        public Context Context { get; }
        public IList<MenuItemImpl> Items { get; } = new List<MenuItemImpl>();
        // What picking an item of a popup does (the popup menu's click event).
        internal Action<IMenuItem> Picked { get; set; }

        public MenuItemImpl Add(int id, string title)
        {
            var item = new MenuItemImpl(id, title);
            Items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id)
        {
            foreach (var item in Items)
                if (item.ItemId == id) return item;
            return null;
        }

        public IMenuItem GetItem(int index) => Items[index];
        public int Size() => Items.Count;
    }

    public class MenuItemImpl : Java.Lang.Object, IMenuItem
    {
        public MenuItemImpl(int id, string title) { ItemId = id; Title = title; }

        public int ItemId { get; }
        public string Title { get; private set; }
        public int TitleResource { get; private set; }
        public ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public Views.View ActionView { get; set; }
        public V4.View.ActionProvider ActionProvider { get; set; }
        public Drawable Icon { get; private set; }
        public bool IsChecked { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public IMenuItemOnActionExpandListener ActionExpandListener { get; private set; }

        public bool CollapseActionView() => ActionExpandListener?.OnMenuItemActionCollapse(this) ?? true;
        public IMenuItem SetChecked(bool @checked) { IsChecked = @checked; return this; }
        public IMenuItem SetIcon(Drawable icon) { Icon = icon; return this; }
        /// <summary>
        /// The resource id is ignored, and an empty Drawable is stored. A support library menu item
        /// shows the drawable with that id.
        /// </summary>
        public IMenuItem SetIcon(int iconRes) { Icon = new Drawable(); return this; }
        public IMenuItem SetOnActionExpandListener(IMenuItemOnActionExpandListener listener) { ActionExpandListener = listener; return this; }
        public IMenuItem SetTitle(string title) { Title = title; return this; }
        public IMenuItem SetTitle(ICharSequence title) { Title = title?.ToString(); return this; }
        public IMenuItem SetTitle(int title) { TitleResource = title; Title = Android.Host.Device.Current?.Resources.String(title); return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
    }

    public class MenuPopupHelper : Java.Lang.Object
    {
        /// <summary>
        /// The context and anchor are ignored, and Show only records the menu as the device's open
        /// popup. The support library shows a popup window anchored to the view.
        /// </summary>
        public MenuPopupHelper(Context context, MenuBuilder menu, Views.View anchorView) { Menu = menu; }
        public MenuBuilder Menu { get; }
        public bool IsShowing => Android.Host.Device.Current?.Popup == Menu;
        public void SetForceShowIcon(bool forceShow) { }
        public void Show() { if (Android.Host.Device.Current != null) Android.Host.Device.Current.Popup = Menu; }
    }
}

namespace Android.Support.V7.Widget
{
    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context) { }
    }

    public class AppCompatEditText : EditText
    {
        public AppCompatEditText(Context context) : base(context) { }
    }

    public class AppCompatButton : Button
    {
        public AppCompatButton(Context context) : base(context) { }
    }

    public class AppCompatCheckBox : CheckBox
    {
        public AppCompatCheckBox(Context context) : base(context) { }
    }

    public class AppCompatRadioButton : RadioButton
    {
        public AppCompatRadioButton(Context context) : base(context) { }
    }

    public class AppCompatImageView : ImageView
    {
        public AppCompatImageView(Context context) : base(context) { }
    }

    public class AppCompatSeekBar : SeekBar
    {
        public AppCompatSeekBar(Context context) : base(context) { }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
    }

    public class LinearLayoutCompat : ViewGroup
    {
        public LinearLayoutCompat(Context context) : base(context) { }
    }

    public class SearchView : LinearLayoutCompat
    {
        public SearchView(Context context) : base(context) { }

        public string QueryHint { get; set; }
        public string Query { get; internal set; }
        public int ImeOptions { get; set; }
        public int InputType { get; set; }
        public SearchableInfo SearchableInfo { get; private set; }
        public IOnQueryTextListener QueryTextListener { get; private set; }

        public void SetOnQueryTextListener(IOnQueryTextListener listener) { QueryTextListener = listener; }
        public void SetSearchableInfo(SearchableInfo searchable) { SearchableInfo = searchable; }

        public interface IOnQueryTextListener : IJavaObject
        {
            bool OnQueryTextChange(string newText);
            bool OnQueryTextSubmit(string query);
        }
    }

    public class PopupMenu : Java.Lang.Object
    {
        public PopupMenu(Context context, Views.View anchor)
        {
            Menu = new View.Menu.MenuBuilder(context) { Picked = item => MenuItemClick?.Invoke(this, new MenuItemClickEventArgs(true, item)) };
            MenuInflater = new MenuInflater(context);
        }

        public IMenu Menu { get; }
        public MenuInflater MenuInflater { get; }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }

    public class ShareActionProvider : V4.View.ActionProvider
    {
        public Intent ShareIntent { get; private set; }
        public void SetShareIntent(Intent shareIntent) { ShareIntent = shareIntent; }
    }

    public class RecyclerView : ViewGroup
    {
        public const int ScrollStateIdle = 0;

        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();

        public RecyclerView(Context context) : base(context) { }

        public Adapter CurrentAdapter { get; private set; }
        public LayoutManager CurrentLayoutManager { get; private set; }
        public bool HasFixedSize { get; set; }

        public void SetAdapter(Adapter adapter) { CurrentAdapter = adapter; }
        public Adapter GetAdapter() => CurrentAdapter;
        public void SetLayoutManager(LayoutManager layout) { CurrentLayoutManager = layout; }
        public void AddItemDecoration(ItemDecoration decor) { decorations.Add(decor); }
        public void AddOnScrollListener(OnScrollListener listener) { scrollListeners.Add(listener); }
        public void SetItemViewCacheSize(int size) { }
        /// <summary>
        /// Both scroll calls do nothing here, and neither does the cache size above. The support
        /// library's RecyclerView moves the list to the given position.
        /// </summary>
        public void ScrollToPosition(int position) { }
        public void SmoothScrollToPosition(int position) { }
        /// <summary>
        /// Here any position bound by the last Bind call yields a holder. The support library
        /// returns null for items that are not laid out on screen.
        /// </summary>
        public ViewHolder FindViewHolderForAdapterPosition(int position) => holders.Count > position && position >= 0 ? holders[position] : null;

        List<ViewHolder> holders = new List<ViewHolder>();

        Adapter bound;

        // Binds every item of the adapter into a holder, as the list would as it scrolls them on screen;
        // the item views are kept (with what was done to them) until the adapter tells of a change.
        internal IList<ViewHolder> Bind()
        {
            if (CurrentAdapter != null && (CurrentAdapter.Changed || bound != CurrentAdapter))
            {
                holders = CurrentAdapter.BindAll(this);
                CurrentAdapter.Changed = false;
            }
            else if (CurrentAdapter == null) holders = new List<ViewHolder>();
            bound = CurrentAdapter;
            return holders;
        }

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }
            internal virtual List<ViewHolder> BindAll(RecyclerView parent) => new List<ViewHolder>();
            internal bool Changed { get; set; } = true;
            public void NotifyItemChanged(int position) { Changed = true; }
            public void NotifyItemRemoved(int position) { Changed = true; }
            public void NotifyDataSetChanged() { Changed = true; }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(Views.View itemView) { ItemView = itemView; }
            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public Views.View ItemView { get; }
            public int AdapterPosition { get; internal set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState) { }
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy) { }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { Context = context; }
        public Context Context { get; }
        public bool ReverseLayout { get; set; }
        /// <summary>
        /// FindViewByPosition always gives null, and both visible-position queries always give 0.
        /// The support library reports the actual view and positions, or NoPosition (-1) when no
        /// item is completely visible.
        /// </summary>
        public virtual Views.View FindViewByPosition(int position) => null;
        public int FindFirstCompletelyVisibleItemPosition() => 0;
        public int FindLastCompletelyVisibleItemPosition() => 0;
    }
}

namespace Android.Support.V7.Preferences
{
    public class Preference : Java.Lang.Object
    {
        public Preference(string key) { Key = key; }
        public string Key { get; }
        public bool Visible { get; set; } = true;
        internal string Title;
        internal bool? Switch;      // a two-state preference's default, else null
        internal Preference Parent; // its category
    }

    public abstract class PreferenceFragmentCompat : V4.App.Fragment
    {
        static readonly System.Xml.Linq.XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        readonly Dictionary<string, Preference> preferences = new Dictionary<string, Preference>();

        public int PreferencesResId { get; private set; }
        public virtual V4.App.Fragment CallbackFragment => null;

        public abstract void OnCreatePreferences(Bundle savedInstanceState, string rootKey);

        // The preferences are made as the fragment is.
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The root key is always null here. The support library passes the string stored under
            // ARG_PREFERENCE_ROOT in the fragment's arguments.
            OnCreatePreferences(savedInstanceState, null);
        }

        // The visible preferences, in order: a category's title, a switch (or check box) that keeps its state in the default shared preferences.
        public override Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var list = new LinearLayout(Context);
            var settings = PreferenceManager.GetDefaultSharedPreferences(Context);
            foreach (var p in preferences.Values)
            {
                var shown = true;
                for (var q = p; q != null; q = q.Parent) shown &= q.Visible;
                if (!shown) continue;
                if (p.Switch == null) { list.AddView(new TextView(Context) { Text = p.Title }); continue; }
                var toggle = new Widget.SwitchCompat(Context) { Text = p.Title, Checked = settings.GetBoolean(p.Key, p.Switch.Value) };
                toggle.CheckedChange += (s, e) => settings.Edit().PutBoolean(p.Key, e.IsChecked).Apply();
                list.AddView(toggle);
            }
            return list;
        }

        // Reads Resources/xml: every element with a key is a preference, the one it sits in its category.
        public void SetPreferencesFromResource(int preferencesResId, string key)
        {
            // The key argument is ignored, and the whole file is read. The support library roots
            // the screen at the preference screen with that key when the key is not null, and
            // throws when no such screen exists.
            PreferencesResId = preferencesResId;
            void Add(System.Xml.Linq.XElement xml, Preference parent)
            {
                foreach (var e in xml.Elements())
                {
                    var preference = parent;
                    if ((string)e.Attribute(AndroidNs + "key") != null)
                    {
                        // Only elements whose names contain Switch or CheckBox become toggles.
                        // Every other keyed preference shows as bare title text, where the support
                        // library would give it its own widget and click behaviour.
                        var twoState = e.Name.LocalName.Contains("Switch") || e.Name.LocalName.Contains("CheckBox");
                        preferences[(string)e.Attribute(AndroidNs + "key")] = preference = new Preference((string)e.Attribute(AndroidNs + "key"))
                        {
                            Title = Android.Host.Device.Current.Resources.Text((string)e.Attribute(AndroidNs + "title")),
                            Switch = twoState ? (string)e.Attribute(AndroidNs + "defaultValue") == "true" : (bool?)null,
                            Parent = parent
                        };
                    }
                    Add(e, preference);
                }
            }
            Add(Android.Host.Device.Current.Resources.Xml(preferencesResId), null);
        }

        public Preference FindPreference(string key) => preferences.TryGetValue(key, out var preference) ? preference : null;
    }

    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context) => context?.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
    }
}

namespace Android.Support.Graphics.Drawable
{
    public class VectorDrawableCompat : global::Android.Graphics.Drawables.Drawable
    {
        /// <summary>
        /// The resource and theme are ignored, and an empty drawable comes back. The support
        /// library inflates the vector XML for that id and returns null when it cannot.
        /// </summary>
        public static VectorDrawableCompat Create(Android.Content.Res.Resources res, int resId, Android.Content.Res.Resources.Theme theme) => new VectorDrawableCompat();
    }
}

namespace Android.Support.Constraints
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context) { }
    }

    public class Guideline : Views.View
    {
        public Guideline(Context context) : base(context) { }
    }
}

namespace Android.Arch.Lifecycle
{
    public interface ILifecycleOwner : IJavaObject
    {
    }
}
