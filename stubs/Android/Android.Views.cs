// Stands in for Mono.Android's Android.Views and Android.Views.InputMethods.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    public class ContextThemeWrapper : ContextWrapper
    {
    }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        /// <summary>
        /// Id starts at 0 here, not Android's NO_ID of -1, so FindViewById(0) finds the first view
        /// whose Id was never set.
        /// </summary>
        public int Id { get; set; }
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public Java.Lang.Object Tag { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public StatusBarVisibility SystemUiVisibility { get; set; }
        public Content.Res.ColorStateList BackgroundTintList { get; set; }
        public Drawable Background { get; set; }
        public int BackgroundColor { get; private set; }
        public IBinder WindowToken { get; } = new IBinder();
        public bool IsFocused { get; private set; }
        public IOnClickListener ClickListener { get; private set; }
        public IOnLongClickListener LongClickListener { get; private set; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;

        public virtual View FindViewById(int id) => id == Id ? this : null;
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        public void SetOnClickListener(IOnClickListener l) { ClickListener = l; }
        public void SetOnLongClickListener(IOnLongClickListener l) { LongClickListener = l; }
        public void SetBackgroundColor(Graphics.Color color) { BackgroundColor = color.ToArgb(); }
        /// <summary>
        /// Keyed tags are dropped, where Android stores one per key.
        /// </summary>
        public void SetTag(int key, Java.Lang.Object tag) { }
        /// <summary>
        /// Always true, even for a view that cannot take focus, where Android returns false.
        /// </summary>
        public bool RequestFocus() { IsFocused = true; return true; }
        public void ClearFocus() { IsFocused = false; }
        public ViewGroup Parent { get; internal set; }

        public bool Post(Action action) => PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            // With no device the action runs at once on the caller's thread instead of being
            // queued.
            if (Android.Host.Device.Current == null) action();
            else Android.Host.Device.Current.Post(action, delayMillis);
            return true;
        }

        // A tap: the click listener and the Click event.
        public virtual bool PerformClick()
        {
            ClickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return ClickListener != null || Click != null;
        }

        public bool PerformLongClick()
        {
            var handled = LongClickListener?.OnLongClick(this) ?? false;
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return handled || (LongClick != null && args.Handled);
        }
        /// <summary>
        /// The listener is not kept and never called.
        /// </summary>
        public void AddOnLayoutChangeListener(IOnLayoutChangeListener listener) { }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnLongClickListener : IJavaObject
        {
            bool OnLongClick(View v);
        }

        public interface IOnLayoutChangeListener : IJavaObject
        {
            void OnLayoutChange(View v, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom);
        }
    }

    public sealed class IBinder : Java.Lang.Object
    {
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context) { }

        internal List<View> Children { get; } = new List<View>();
        public int ChildCount => Children.Count;
        public View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

        public void AddView(View child)
        {
            // A child that already has a parent is moved here, where Android throws an
            // IllegalStateException.
            child.Parent?.RemoveView(child);
            Children.Add(child);
            child.Parent = this;
            child.LayoutParameters ??= GenerateDefaultLayoutParams();
        }

        // The layout parameters of a child added without any, of this group's kind
        protected virtual LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public void RemoveView(View view)
        {
            if (Children.Remove(view)) view.Parent = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in Children) child.Parent = null;
            Children.Clear();
        }

        public override View FindViewById(int id)
        {
            if (id == Id) return this;
            foreach (var child in Children)
            {
                var found = child.FindViewById(id);
                if (found != null) return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
        }
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        Hidden = 4
    }

    [Flags]
    public enum GravityFlags
    {
        Start = 0x800003,
        End = 0x800005,
        Top = 0x30,
        Bottom = 0x50,
        Center = 0x11
    }

    public class KeyEvent : Java.Lang.Object
    {
    }

    public interface IMenu : IJavaObject
    {
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
    }

    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        View ActionView { get; }
        Drawable Icon { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
        bool CollapseActionView();
        IMenuItem SetChecked(bool @checked);
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetIcon(int iconRes);
        IMenuItem SetOnActionExpandListener(IMenuItemOnActionExpandListener listener);
        IMenuItem SetTitle(string title);
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetTitle(int title);
        IMenuItem SetVisible(bool visible);
    }

    public interface IMenuItemOnActionExpandListener : IJavaObject
    {
        bool OnMenuItemActionCollapse(IMenuItem item);
        bool OnMenuItemActionExpand(IMenuItem item);
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public LayoutInflater(Context context) { Context = context; }
        public Context Context { get; }
        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public virtual View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);
        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot) =>
            (Android.Host.Device.Current?.Resources ?? throw new InflateException("no device runs the app")).Inflate(resource, Context, root, attachToRoot && root != null);
    }

    public class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }

    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context) { Context = context; }
        public Context Context { get; }
        /// <summary>
        /// Does nothing when no device runs, and a menu that is not a MenuBuilder fails the cast,
        /// where Android takes any menu.
        /// </summary>
        public virtual void Inflate(int menuRes, IMenu menu) { Android.Host.Device.Current?.Resources.InflateMenu(menuRes, (Support.V7.View.Menu.MenuBuilder)menu); }
    }

    public class Window : Java.Lang.Object
    {
        public View DecorView { get; set; }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public WindowManagerFlags Flags { get; private set; }
        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
        public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }
        /// <summary>
        /// The bar colors and the soft input mode are ignored.
        /// </summary>
        public void SetNavigationBarColor(Graphics.Color color) { }
        public void SetStatusBarColor(Graphics.Color color) { }
        public void SetSoftInputMode(SoftInput mode) { }
    }

    [Flags]
    public enum WindowManagerFlags
    {
        KeepScreenOn = 0x80,
        TranslucentStatus = 0x4000000,
        DrawsSystemBarBackgrounds = int.MinValue
    }

    [Flags]
    public enum SoftInput
    {
        StateVisible = 4,
        AdjustResize = 16
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public const float BrightnessOverrideNone = -1f;
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent) { }
        public float ScreenBrightness { get; set; } = BrightnessOverrideNone;
        /// <summary>
        /// Copies only ScreenBrightness and always returns 0, where Android copies every field and
        /// returns flags for what changed.
        /// </summary>
        public int CopyFrom(WindowManagerLayoutParams o) { ScreenBrightness = o.ScreenBrightness; return 0; }
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        Unspecified = 0,
        None = 1,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6
    }

    [Flags]
    public enum ImeFlags
    {
        NoFullscreen = 0x2000000
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => true;
    }
}
