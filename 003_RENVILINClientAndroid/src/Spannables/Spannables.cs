/*
 * Builds SpannableStringBuilders in which user display names appear as clickable ClickableUserSpan
 * runs. The names are either appended after a text or inserted at the positions a ClickableMessage
 * gives.
 */
using Android.Text;
using Android.Text.Style;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Spannables
{
	using Client = Bellanex.Client.AndroidClient;

	public static class Spannable
	{
		// Append user names in quotes.
		public static SpannableStringBuilder MakeClickable(string text, int position, params long[] users)
		{
			var spannable = new SpannableStringBuilder(text);
			foreach (var user in users)
			{
				var ss = new SpannableString($"“{AndroidClient.Main.Client.GetUserDisplayName(user, -1, false)}”");
				// The span runs from 1 to Length-1 so the quotes stay outside the link. For
				// example, for "Ann" the string “Ann” has length 5 and the span covers [1,4).
				ss.SetSpan(new ClickableUserSpan(user), 1, ss.Length() - 1, SpanTypes.ExclusiveExclusive);
				spannable.Append(ss);
			}
			return spannable;
		}

		// Follow insertion order.
		public static SpannableStringBuilder MakeClickable(ClickableMessage message)
		{
			var spannable = new SpannableStringBuilder(message.Text);
			message.RichElements.Reverse();
			foreach (var c in message.RichElements)
			{
				SpannableString ss;
				switch (c.Type)
				{
					case ClickableType.User:
						ss = new SpannableString($"“{AndroidClient.Main.Client.GetUserDisplayName(c.Id, -1, false)}”");
						break;
					case ClickableType.AtUser:
						// Spaces pad the mention so that the shared span range [1, Length-1)
						// covers exactly "@name".
						ss = new SpannableString($" @{AndroidClient.Main.Client.GetUserDisplayName(c.Id, -1, false)} ");
						break;
					default:
						ss = new SpannableString(string.Empty); // error occurred.
						break;
				}
				ss.SetSpan(new ClickableUserSpan(c.Id), 1, ss.Length() - 1, SpanTypes.ExclusiveExclusive);
				spannable.Insert(c.Position, ss);
			}
			return spannable;
		}
	}
}
