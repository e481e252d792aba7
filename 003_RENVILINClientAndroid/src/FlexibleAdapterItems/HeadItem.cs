/*
 * A header row showing a profile icon and name for a user and group pair, plus a holder that keeps
 * the row's bindings and leaves the row without click handlers. The adapter creates a HeadHolder,
 * then BindViewHolder passes both ids and the two widgets to UIHelpers.SetProfileInfo.
 */
using System;
using System.Collections.Generic;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using FendaVik.FlexibleAdapter.ViewHolders;
using Android.Views;
using Binding;
using Bellanex.Client.AndroidClient.Utilities;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    internal class HeadItem : AbstractFlexibleItem
    {
        public long User { get; }
        public long Group { get; }
        public HeadItem(long userId, long groupId)
        {
            User = userId;
            Group = groupId;
        }
        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object holder, int position, IList<Java.Lang.Object> payloads)
        {
            // A holder of any other type is left untouched.
            if (!(holder is HeadHolder viewHolder))
                return;
            UIHelpers.SetProfileInfo(User, Group, viewHolder.R.ProfileIcon, viewHolder.R.ProfileName);
        }
        public override Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter)
            => new HeadHolder(view, adapter);
        /// <summary>
        /// Always unequal, even to another HeadItem with the same ids, so the adapter never matches
        /// this item to a different instance.
        /// </summary>
        public override bool Equals(Java.Lang.Object o) 
            => false;
        public override int LayoutRes => Resource.Layout.item_head;
    }

    internal class HeadHolder : FlexibleViewHolder
    {
        public item_head R { get; }
        public HeadHolder(View view, FlexibleAdapter adapter)
            : base(view, adapter)
        {
            R = new item_head(view);
            // Clearing both listeners after the base constructor leaves taps and long presses on
            // the row itself without a handler.
            view.SetOnClickListener(null);
            view.SetOnLongClickListener(null);
        }
        public HeadHolder(View view, FlexibleAdapter adapter, bool stickyHeader)
            : base(view, adapter, stickyHeader)
        {
            R = new item_head(view);
            view.SetOnClickListener(null);
            view.SetOnLongClickListener(null);
        }
    }
}
