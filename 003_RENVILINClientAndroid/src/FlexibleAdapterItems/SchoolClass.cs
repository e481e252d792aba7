/*
 * List item for a school class, drawn with the generic item layout and searchable through
 * IFilterable. The constructor copies the ids and the name from the API class info. Binding loads
 * the class's profile image via UIHelpers.SetProfileInfo keyed by Id, writes the name, and shows
 * the checkbox only when the item is selectable. Filter matches the search text against the name
 * or its pinyin form, ignoring case.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Interfaces;
using Java.Lang;
using AccessPoint.API.Models;
using TinyPinyin;
using Object = Java.Lang.Object;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class SchoolClass : AbstractFlexibleItem, IFilterable
    {
        public long Id { get; }
        public long SchoolId { get; }
        public long ChatId { get; }
        public string Name { get; }

        public SchoolClass(APIRespClassInfo info, bool selectable)
        {
            Id = info.ClassID;
            ChatId = info.GroupChatID;
            SchoolId = info.School_ID;
            Name = info.ClassName;
            // Selectable is the base item's flag, and bind uses the same flag to decide checkbox
            // visibility.
            Selectable = selectable;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            if (viewHolder is GenericItemHolder holder)
            {
                UIHelpers.SetProfileInfo(Id, UidType.Class, holder.Icon);
                holder.Name.Text = Name;
                holder.Checkbox.Visibility = Selectable ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        public override bool Equals(Object obj)
        {
            // Two classes are equal when both Id and SchoolId match; ChatId and Name are not
            // compared.
            return obj is SchoolClass other && Id == other.Id && SchoolId == other.SchoolId;
        }

        public override int GetHashCode()
        {
            // Hashing Id alone agrees with Equals, since equal items always share Id.
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        public bool Filter(Object constraint)
        {
            // Only a Java string constraint is handled; any other constraint, including null,
            // matches nothing.
            if (!(constraint is Java.Lang.String javaString)) return false;
            var str = javaString.ToString();
            // The plain name is tried first. ToStandardPinyin then gives a romanized form of Name,
            // so typing Latin letters can also find a class with a Chinese name.
            return Name.Contains(str, StringComparison.OrdinalIgnoreCase) ||
                   PinyinConverter.ToStandardPinyin(Name, "").Contains(str, StringComparison.OrdinalIgnoreCase);
        }
    }
}
