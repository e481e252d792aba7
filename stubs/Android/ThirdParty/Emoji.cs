// Stands in for the Vanniktech emoji library (Com.Vanniktech.Emoji): emoji views are plain text views.
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Com.Vanniktech.Emoji
{
    public class EmojiTextView : Android.Support.V7.Widget.AppCompatTextView
    {
        public EmojiTextView(Context context) : base(context) { }
    }

    public class EmojiEditText : Android.Support.V7.Widget.AppCompatEditText
    {
        public EmojiEditText(Context context) : base(context) { }
    }

    public sealed class EmojiPopup : Java.Lang.Object
    {
        EmojiPopup(Builder builder) { Listeners = builder; }

        Builder Listeners { get; }
        public bool IsShowing { get; private set; }

        /// <summary>
        /// Toggle only flips IsShowing and calls the shown or dismiss listener. Unlike the library,
        /// which opens a popup over the keyboard, no popup window appears.
        /// </summary>
        public void Toggle()
        {
            IsShowing = !IsShowing;
            if (IsShowing) Listeners.ShownListener?.OnEmojiPopupShown();
            else Listeners.DismissListener?.OnEmojiPopupDismiss();
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            Listeners.DismissListener?.OnEmojiPopupDismiss();
        }

        public sealed class Builder : Java.Lang.Object
        {
            Builder() { }

            internal Listeners.IOnEmojiPopupShownListener ShownListener { get; private set; }
            internal Listeners.IOnEmojiPopupDismissListener DismissListener { get; private set; }

            public static Builder FromRootView(View rootView) => new Builder();
            public Builder SetOnEmojiPopupShownListener(Listeners.IOnEmojiPopupShownListener listener) { ShownListener = listener; return this; }
            public Builder SetOnEmojiPopupDismissListener(Listeners.IOnEmojiPopupDismissListener listener) { DismissListener = listener; return this; }
            /// <summary>
            /// The keyboard listeners are dropped and never called. The library calls them as the
            /// soft keyboard opens and closes.
            /// </summary>
            public Builder SetOnSoftKeyboardOpenListener(Listeners.IOnSoftKeyboardOpenListener listener) => this;
            public Builder SetOnSoftKeyboardCloseListener(Listeners.IOnSoftKeyboardCloseListener listener) => this;
            public EmojiPopup Build(EmojiEditText emojiEditText) => new EmojiPopup(this);
        }
    }
}

namespace Com.Vanniktech.Emoji.Listeners
{
    public interface IOnEmojiPopupShownListener : IJavaObject
    {
        void OnEmojiPopupShown();
    }

    public interface IOnEmojiPopupDismissListener : IJavaObject
    {
        void OnEmojiPopupDismiss();
    }

    public interface IOnSoftKeyboardOpenListener : IJavaObject
    {
        void OnKeyboardOpen(int keyBoardHeight);
    }

    public interface IOnSoftKeyboardCloseListener : IJavaObject
    {
        void OnKeyboardClose();
    }
}

namespace Com.Vanniktech.Emoji
{
    public interface IEmojiProvider : IJavaObject
    {
    }

    public sealed class EmojiManager : Java.Lang.Object
    {
        public static IEmojiProvider Provider { get; private set; }
        public static void Install(IEmojiProvider provider) { Provider = provider; }
    }
}

namespace Com.Vanniktech.Emoji.Google
{
    public sealed class GoogleEmojiProvider : Java.Lang.Object, Com.Vanniktech.Emoji.IEmojiProvider
    {
    }
}
