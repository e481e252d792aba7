/*
 * Home list row for a single user, group chat or other entry, shown in item_home through the
 * binding in HomeItemHolder. The constructor copies the home page item, turns a null title or
 * preview into an empty string and formats the update time once. BindViewHolder picks the icon and
 * title by Type: profile lookups for users and groups, a tinted friend icon for anything else. It
 * then sets the badge, time and preview. Equals compares the displayed fields too, while
 * GetHashCode stays on Id.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.Items;
    using Bellanex.ChatClient.VM;
    using Bellanex.Client.AndroidClient.Utilities;
    using Bellanex.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public sealed class HomeItem : AbstractFlexibleItem
    {
        public long Id { get; }

        public HomeItemType Type { get; }

        public HomeItemType Parent { get; }

        public string Title { get; }

        public string Preview { get; }

        public string Time { get; }

        public int Score { get; }

        public bool ShowBadgeNumber { get; }

        public HomeItem(HomePageItem source)
        {
            Id = source.TypedID;
            Type = (HomeItemType)source.Type;
            // Parent is the type of the entry above this item. It decides how a group's title is
            // filled in.
            Parent = (HomeItemType)source.ParentType;
            // A null title or preview becomes an empty string, so binding and Equals never see
            // null.
            Title = source.Title ?? string.Empty;
            Preview = source.Content ?? string.Empty;
            Time = CommonFunctions.GetHomePageShortTimeString(DateTime.FromFileTimeUtc(source.UpdateTime));
            Score = source.Score;
            ShowBadgeNumber = source.IsScoreHighlight;
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.item_home;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            if (!(viewHolder is HomeItemHolder holder)) return;

            switch (Type)
            {
                case HomeItemType.User:
                    // SetProfileInfo is handed the title view too. If that view is still empty
                    // afterwards, the stored Title is used instead.
                    UIHelpers.SetProfileInfo(Id, UidType.User, holder.R.home_icon, holder.R.home_title);
                    if (string.IsNullOrEmpty(holder.R.home_title.Text))
                    {
                        holder.R.home_title.Text = Title;
                    }
                    break;
                case HomeItemType.GroupChat:
                    // Under the general folder the lookup only sets the icon and the group's own
                    // Title is written. Elsewhere the lookup is also given the title view.
                    if (Parent == HomeItemType.FolderGeneral)
                    {
                        UIHelpers.SetProfileInfo(Id, UidType.ChatGroup, holder.R.home_icon);
                        holder.R.home_title.Text = Title;
                    }
                    else
                    {
                        UIHelpers.SetProfileInfo(Id, UidType.ChatGroup, holder.R.home_icon, holder.R.home_title);
                    }
                    // The same empty-title fallback as for users.
                    if (string.IsNullOrEmpty(holder.R.home_title.Text))
                    {
                        holder.R.home_title.Text = Title;
                    }
                    break;
                default:
                    // Any other type gets the friend icon in the fixed accent color, plus the
                    // stored Title.
                    holder.R.home_icon.SetImageDrawable(UIHelpers.TintVectorDrawable(holder.R.home_icon.Context, Resource.Drawable.FriendIcon, Resource.Color.fixedAccentColor));
                    holder.R.home_title.Text = Title;
                    break;
            }

            // Same badge rule as in folders. A score of 42 with ShowBadgeNumber shows "42" and 150
            // shows "...". Without the flag the badge is visible but empty.
            if (Score > 0)
            {
                holder.R.home_badge.Visibility = Android.Views.ViewStates.Visible;
                holder.R.home_badge.Text = ShowBadgeNumber
                    ? (Score < 100 ? Score.ToString(CultureInfo.InvariantCulture) : "...")
                    : string.Empty;
            }
            else
            {
                holder.R.home_badge.Visibility = Android.Views.ViewStates.Gone;
            }

            holder.R.home_time.Text = Time;
            holder.R.home_preview.Text = Preview;
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new HomeItemHolder(view, adapter);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            // Title, preview, score and time are compared so that a changed row counts as a
            // different item. The hash uses Id, which equal items always share.
            return obj is HomeItem e && Id == e.Id && Title == e.Title && Preview == e.Preview && Score == e.Score && Time == e.Time;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
