// Stand-in for the TinyPinyin library (PinyinConverter.ToStandardPinyin), which no NuGet feed serves.
// Its callers only build sort keys, section letters and search keys from names, so no pinyin table:
// runs of ASCII letters and digits are kept as one upper-cased unit, every other character
// (e.g. a Chinese one) is its own unit as it is, white space is dropped; units are joined by the separator.
using System.Collections.Generic;
using System.Text;

namespace TinyPinyin
{
    public static class PinyinConverter
    {
        public static string ToStandardPinyin(string text, string separator)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;

            var units = new List<string>();
            var word = new StringBuilder();
            foreach (var c in text)
            {
                if (char.IsAsciiLetterOrDigit(c))
                {
                    word.Append(char.ToUpperInvariant(c));
                    continue;
                }
                if (word.Length > 0)
                {
                    units.Add(word.ToString());
                    word.Clear();
                }
                if (!char.IsWhiteSpace(c))
                    units.Add(c.ToString());
            }
            if (word.Length > 0)
                units.Add(word.ToString());
            return string.Join(separator ?? string.Empty, units);
        }
    }
}
