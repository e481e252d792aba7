/*
 * Supplies the one-character bubble text a FlexibleAdapter shows for a list position, taking it
 * from user names and falling back to the item's text.
 */
using System.Collections;
using FendaVik.FlexibleAdapter;
using TinyPinyin;
using User = Bellanex.Client.AndroidClient.FlexibleAdapterItems.User;

namespace Bellanex.Client.AndroidClient.Implementations
{
    internal class UsersAdapter: FlexibleAdapter
    {
        public UsersAdapter(IList items) : base(items)
        {
        }

        public UsersAdapter(IList items, Java.Lang.Object listeners) : base(items, listeners)
        {
        }

        public UsersAdapter(IList items, Java.Lang.Object listeners, bool stableIds) : base(items, listeners, stableIds)
        {
        }

        /// <summary>
        /// A User takes the first letter of PhoneticName, or else the first pinyin letter of Name;
        /// a name that yields empty pinyin gives "-". ExtraItem always gives "-". A User with both
        /// names empty falls through to ToString.
        /// </summary>
        public override string OnCreateBubbleText(int position)
        {
            var item = GetItem(position);

            if (item is User user)
            {
                if (!string.IsNullOrEmpty(user.PhoneticName))
                    return user.PhoneticName.Substring(0, 1);

                if (!string.IsNullOrEmpty(user.Name))
                {
                    var pinyin = PinyinConverter.ToStandardPinyin(user.Name, "");

                    return pinyin.Length > 0 ? pinyin.Substring(0, 1) : "-";
                }
            }
            else if (item is FlexibleAdapterItems.ExtraItem)
                return "-";

            // For any other item, the first character of its text, or an empty string if that text
            // is empty.
            var text = item.ToString();

            if (text.Length > 0)
                text = text.Substring(0, 1);

            return text;
        }
    }
}
