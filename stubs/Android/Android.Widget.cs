// Stands in for Mono.Android's Android.Widget.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        ICharSequence text = new SpannableStringBuilder();

        public TextView(Context context) : base(context) { }

        public virtual ICharSequence TextFormatted
        {
            get => text;
            set
            {
                var before = text.ToString();
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(before, 0, before.Length, value?.Length() ?? 0));
                text = value is SpannableStringBuilder ? value : new SpannableStringBuilder(value);
                TextChanged?.Invoke(this, new TextChangedEventArgs(text.ToString(), 0, before.Length, text.Length()));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(EditableText));
            }
        }

        public virtual string Text
        {
            get => text.ToString();
            set => TextFormatted = new Java.Lang.String(value);
        }

        // The user's typing: text that begins with the field's text is typed on at its end a key at a time (what is there keeps its spans), other text replaces it.
        internal void Typed(string value)
        {
            if (!(text is SpannableStringBuilder editable) || !value.StartsWith(Text)) { Text = value; return; }
            foreach (var key in value.Substring(Text.Length))
            {
                var before = Text;
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(before, before.Length, 0, 1));
                editable.Append(key);
                TextChanged?.Invoke(this, new TextChangedEventArgs(Text, before.Length, 0, 1));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(EditableText));
            }
        }

        public IEditable EditableText => text as IEditable;
        public string Hint { get; set; }
        public virtual ICharSequence ErrorFormatted { get; set; }
        public string Error { get => ErrorFormatted?.ToString(); set => ErrorFormatted = value == null ? null : new Java.Lang.String(value); }
        public int InputType { get; set; }
        public int ImeOptions { get; set; }
        public Text.Method.IMovementMethod MovementMethod { get; set; }
        public int TextResource { get; private set; }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetText(string value) { Text = value; }

        // The keyboard's action key (Done, Send, Search...) pressed in this field.
        public bool OnEditorAction(ImeAction actionCode)
        {
            // When no handler sets Handled, nothing else happens; Android instead runs the default
            // for Next (move focus) or Done (close the keyboard).
            var args = new EditorActionEventArgs(false, actionCode, null);
            EditorAction?.Invoke(this, args);
            return args.Handled;
        }
        public void SetText(int resid) { TextResource = resid; Text = Context?.GetString(resid); }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent @event) { Handled = handled; ActionId = actionId; Event = @event; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }
        /// <summary>
        /// Any indexes are stored unchecked and do not move when the text changes; Android throws
        /// IndexOutOfBoundsException for an index past the text's end.
        /// </summary>
        public void SetSelection(int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
        public void SetSelection(int index) { SetSelection(index, index); }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public abstract class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton(Context context) : base(context) { }

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Toggle() { Checked = !Checked; }

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class RadioButton : CompoundButton
    {
        /// <summary>
        /// Toggle is not overridden, so clicking a checked radio button unchecks it; Android's
        /// RadioButton stays checked.
        /// </summary>
        public RadioButton(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public Drawable Drawable { get; private set; }
        public int ImageResource { get; private set; }
        public Bitmap ImageBitmap { get; private set; }
        /// <summary>
        /// Each setter fills only its own property; Android replaces the shown image, so its
        /// Drawable also reflects a resource or bitmap.
        /// </summary>
        public virtual void SetImageDrawable(Drawable drawable) { Drawable = drawable; }
        public virtual void SetImageResource(int resId) { ImageResource = resId; }
        public virtual void SetImageBitmap(Bitmap bm) { ImageBitmap = bm; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public virtual bool Indeterminate { get; set; }
        public virtual int Max { get; set; } = 100;
        public virtual int Progress { get; set; }
        /// <summary>
        /// Any value is stored as given; Android clamps progress to the range up to Max and ignores
        /// it while indeterminate.
        /// </summary>
        public virtual void SetProgress(int progress, bool animate) { Progress = progress; }
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
    }

    public class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context) : base(context) { }
        public IOnSeekBarChangeListener SeekBarChangeListener { get; private set; }
        /// <summary>
        /// The listener is only stored and never called, so changing Progress reports nothing.
        /// </summary>
        public void SetOnSeekBarChangeListener(IOnSeekBarChangeListener l) { SeekBarChangeListener = l; }

        public interface IOnSeekBarChangeListener : IJavaObject
        {
            void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser);
            void OnStartTrackingTouch(SeekBar seekBar);
            void OnStopTrackingTouch(SeekBar seekBar);
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() => new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class Toast : Java.Lang.Object
    {
        public Toast(Context context) { Context = context; }
        public Context Context { get; }
        public string Text { get; private set; }
        public ToastLength Duration { get; private set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context?.GetString(resId), duration);
        /// <summary>
        /// Nothing is drawn: the text goes to the current device host as an event, or nowhere when
        /// there is none.
        /// </summary>
        public virtual void Show() { Android.Host.Device.Current?.Event("toast: " + Text); }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}
