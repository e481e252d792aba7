/*
 * Converts between a TextView's text with clickable mentions and a MessagePlainTextWithAt holding
 * plain text plus mention positions. GetMessage strips each ClickableUserSpan run and the
 * character after it. GetSpannable inserts "@name " runs back at the stored positions.
 */
using System.Linq;

using Android.Text;
using Bellanex.Client.AndroidClient.Spannables;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Utilities
{
	using Client = Bellanex.Client.AndroidClient;

	public static class SpanHelpers
	{
		public static MessagePlainTextWithAt GetMessage(Android.Widget.TextView view, long sessionId)
		{
			var spannable = new SpannableStringBuilder(view.TextFormatted);
			var spans = spannable.GetSpans(0, spannable.Length(), Java.Lang.Class.FromType(typeof(ClickableUserSpan)))
				.Cast<ClickableUserSpan>().ToList();
			if (spans == null || spans.Count == 0)
				return null;
			var message = new MessagePlainTextWithAt
			{
				Uids = new System.Collections.Generic.List<MentionAtLocation>()
			};
			foreach (var s in spans)
			{
				// Positions are read after the earlier spans were deleted, so they index the text
				// as stripped so far. For example, "hi @Ann there" with a span on [3,7) records 3
				// and leaves "hi there".
				var start = spannable.GetSpanStart(s);
				var end = spannable.GetSpanEnd(s);
				message.Uids.Add(new MentionAtLocation
				{
					Position = start,
					DispName = AndroidClient.Main.Client.GetUserDisplayName(s.UserId, sessionId, true),
					UidType = UidType.User,
					Uid = s.UserId
				});
				// Android integrates '@name' as one word
				spannable.Delete(start, System.Math.Min(end + 1, spannable.Length()));
			}
			message.PlainText = spannable.ToString();
			return message;
		}

		public static Java.Lang.ICharSequence GetSpannable(MessagePlainTextWithAt message, long sessionId, out int count)
		{
			count = 0;
			var spannable = new SpannableStringBuilder(message.PlainText);
			// Mentions side by side share a position: of those, the later goes in first
			foreach (var u in Enumerable.Reverse(message.Uids).OrderByDescending(x => x.Position))
			{
				var mention = "@" + AndroidClient.Main.Client.GetUserDisplayName(u.Uid, sessionId, false);
				var sm = new SpannableString(mention);
				sm.SetSpan(new ClickableUserSpan(u.Uid), 0, sm.Length(), SpanTypes.ExclusiveExclusive);
				spannable.Insert(u.Position, sm);
				// Android integrates '@name' as one word.
				spannable.Insert(u.Position + sm.Length(), " ");
				++count;
			}
			return spannable;
		}
	}
}
