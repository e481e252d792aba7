/*
 * Represents one school as a row in a list. It is built from a view-model school and is not
 * selectable by default. It binds into the shared generic row with a school icon and name.
 * Equality and hashing use only the Id. Filter matches a search string against the name or its
 * pinyin.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Interfaces;
using Java.Lang;
using TinyPinyin;
using Object = Java.Lang.Object;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class School : AbstractFlexibleItem, IFilterable
    {
        public long Id { get; }
        public string Name { get; }
        public UserRoleInSchool Role { get; }

        /// <summary>
        /// The id comes from SchooldID and the roles are copied as given.
        /// </summary>
        public School(ChatClient.VM.School school, bool selectable = false)
        {
            Id = school.SchooldID;
            Name = school.DisplayName;
            Role = school.Roles;
            Selectable = selectable;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            // Unlike Recipient, this never sets Checked, so the checkbox keeps whatever state the
            // recycled row had.
            if (viewHolder is GenericItemHolder holder)
            {
                UIHelpers.SetProfileInfo(Id, UidType.School, holder.Icon);
                holder.Name.Text = Name;
                holder.Checkbox.Visibility = Selectable ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        /// <summary>
        /// Two schools with the same Id count as equal even if their names differ.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj is School other && Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Constraints that are not Java strings never match. Otherwise both checks ignore case,
        /// and the pinyin form is joined without separators.
        /// </summary>
        public bool Filter(Object constraint)
        {
            if (!(constraint is Java.Lang.String javaString)) return false;
            var str = javaString.ToString();
            return Name.Contains(str, StringComparison.OrdinalIgnoreCase) ||
                   PinyinConverter.ToStandardPinyin(Name, "").Contains(str, StringComparison.OrdinalIgnoreCase);
        }
    }
}
