// Stands in for Mono.Android's Android.Text, Android.Text.Style and Android.Text.Method.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Class type);
        int GetSpanStart(Java.Lang.Object tag);
        int GetSpanEnd(Java.Lang.Object tag);
    }

    public interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
        void RemoveSpan(Java.Lang.Object what);
    }

    public interface IEditable : ISpannable
    {
        char CharAt(int index);
        IEditable Delete(int st, int en);
    }

    [Flags]
    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34
    }

    [Flags]
    public enum InputTypes
    {
        ClassText = 1,
        TextVariationFilter = 176
    }

    // The text and its spans, shared by SpannableString and SpannableStringBuilder.
    public abstract class SpannableBase : Java.Lang.Object, ISpannable
    {
        protected readonly StringBuilder Chars;
        protected readonly List<(Java.Lang.Object What, int Start, int End)> Spans = new List<(Java.Lang.Object, int, int)>();

        protected SpannableBase(ICharSequence text)
        {
            Chars = new StringBuilder(text?.ToString() ?? "");
            if (text is SpannableBase other) Spans.AddRange(other.Spans);
        }

        public int Length() => Chars.Length;
        public char CharAt(int index) => Chars[index];
        public override string ToString() => Chars.ToString();

        /// <summary>
        /// The flags are ignored, so every span acts as exclusive at both ends, and no range is
        /// checked, where Android throws for a start after the end or past the text.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            RemoveSpan(what);
            Spans.Add((what, start, end));
        }

        public void RemoveSpan(Java.Lang.Object what) { Spans.RemoveAll(s => ReferenceEquals(s.What, what)); }

        public Java.Lang.Object[] GetSpans(int start, int end, Class type) =>
            Spans.Where(s => s.Start <= end && s.End >= start && (type?.Type == null || type.Type.IsInstanceOfType(s.What)))
                .Select(s => s.What).ToArray();

        public int GetSpanStart(Java.Lang.Object tag) => Spans.Where(s => ReferenceEquals(s.What, tag)).Select(s => s.Start).DefaultIfEmpty(-1).First();
        public int GetSpanEnd(Java.Lang.Object tag) => Spans.Where(s => ReferenceEquals(s.What, tag)).Select(s => s.End).DefaultIfEmpty(-1).First();
    }

    public class SpannableString : SpannableBase
    {
        public SpannableString(string source) : base(new Java.Lang.String(source)) { }
        public SpannableString(ICharSequence source) : base(source) { }
    }

    public class SpannableStringBuilder : SpannableBase, IEditable
    {
        public SpannableStringBuilder() : base(null) { }
        public SpannableStringBuilder(string text) : base(new Java.Lang.String(text)) { }
        public SpannableStringBuilder(ICharSequence text) : base(text) { }

        public SpannableStringBuilder Append(char text) => Insert(Chars.Length, text.ToString());
        public SpannableStringBuilder Append(string text) => Insert(Chars.Length, text);
        public SpannableStringBuilder Append(ICharSequence text) => Insert(Chars.Length, text);

        public SpannableStringBuilder Insert(int where, string text) => Insert(where, new Java.Lang.String(text));

        public SpannableStringBuilder Insert(int where, ICharSequence text)
        {
            var inserted = text?.ToString() ?? "";
            for (var i = 0; i < Spans.Count; i++)
            {
                var s = Spans[i];
                // the spans are exclusive: text put at a span's end is not in it
                var start = s.Start >= where ? s.Start + inserted.Length : s.Start;
                Spans[i] = (s.What, start, Math.Max(start, s.End > where ? s.End + inserted.Length : s.End));
            }
            Chars.Insert(where, inserted);
            if (text is SpannableBase other)
                foreach (var s in other.GetSpans(0, other.Length(), null))
                    Spans.Add((s, where + other.GetSpanStart(s), where + other.GetSpanEnd(s)));
            return this;
        }

        public IEditable Delete(int st, int en)
        {
            var count = en - st;
            Chars.Remove(st, count);
            for (var i = Spans.Count - 1; i >= 0; i--)
            {
                var s = Spans[i];
                int Shift(int p) => p >= en ? p - count : p > st ? st : p;
                Spans[i] = (s.What, Shift(s.Start), Shift(s.End));
            }
            return this;
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
    }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(Views.View widget);
    }

    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Graphics.Color color) { ForegroundColor = color.ToArgb(); }
        public int ForegroundColor { get; }
    }

    public class ImageSpan : CharacterStyle
    {
        public ImageSpan(Graphics.Drawables.Drawable drawable) { Drawable = drawable; }
        public Graphics.Drawables.Drawable Drawable { get; }
    }

    public class RelativeSizeSpan : CharacterStyle
    {
        public RelativeSizeSpan(float proportion) { SizeChange = proportion; }
        public float SizeChange { get; }
    }

    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(Graphics.TypefaceStyle style) { Style = style; }
        public Graphics.TypefaceStyle Style { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : IJavaObject
    {
    }

    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        /// <summary>
        /// A marker only: nothing here routes taps to ClickableSpan.OnClick.
        /// </summary>
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
