/*
 * Row for a chat partner taken from a home page item, shown in the generic item layout with an
 * optional checkbox. BindViewHolder fills a GenericItemHolder from the stored id, type, name and
 * selection flag. Equals and GetHashCode use only Id and Type, so two rows with the same pair are
 * one item to the adapter, whatever their name or selection. Filter matches search input against
 * the name or its pinyin spelling.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using FendaVik.FlexibleAdapter.Items;
    using Bellanex.ChatClient.VM;
    using Bellanex.Client.AndroidClient.Utilities;
    using Bellanex.Interfaces;
    using FendaVik.FlexibleAdapter;
    using Android.Runtime;
    using Android.Views;
    using Java.Lang;
    using Java.Lang.Reflect;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using TinyPinyin;

    public sealed class Conversation : AbstractFlexibleItem, IFilterable
    {
        public long Id { get; }

        public UidType Type { get; }

        public string Name { get; }

        /// <summary>
        /// Selection is kept on the item, not in the adapter, and reaches the checkbox only when
        /// the row is bound again.
        /// </summary>
        public bool IsSelected { get; set; } = false;

        public Conversation(HomePageItem item, bool selectable)
        {
            Id = item.TypedID;
            // The raw home item type is cast straight to UidType, with no range check.
            Type = (UidType)item.Type;
            Name = item.Title;
            Selectable = selectable;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            if (viewHolder is GenericItemHolder holder)
            {
                UIHelpers.SetProfileInfo(Id, Type, holder.Icon);
                holder.Name.Text = Name;
                holder.Checkbox.Visibility = Selectable ? ViewStates.Visible : ViewStates.Gone;
                holder.Checkbox.Checked = IsSelected;
            }
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            if (obj is Conversation e)
            {
                return Id == e.Id && Type == e.Type;
            }
            else return false;
        }

        public override int GetHashCode()
        {
            // Sums the hashes of both fields that Equals compares, so equal conversations always
            // hash alike.
            return Id.GetHashCode() + Type.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        public bool Filter(Java.Lang.Object constraint)
        {
            // A constraint that is not a Java string matches nothing. Case is ignored in both
            // tests. The pinyin form is built with an empty separator, so a run of syllables typed
            // without spaces can still match.
            if (!(constraint is Java.Lang.String s)) return false;
            var str = s.ToString();
            return Name.Contains(str, System.StringComparison.OrdinalIgnoreCase) ||
                PinyinConverter.ToStandardPinyin(Name, string.Empty).Contains(str, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
