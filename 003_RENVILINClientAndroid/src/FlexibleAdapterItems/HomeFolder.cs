/*
 * Home list row for a folder entry, shown in the item_folder layout through HomeFolderHolder. The
 * constructor accepts only home page items whose type is 256 or higher and formats the update time
 * once into display text. BindViewHolder sets a fixed icon for the general folder, then a badge
 * from the score, then the title, preview and time.
 */
namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    using FendaVik.FlexibleAdapter;
    using FendaVik.FlexibleAdapter.Items;
    using Bellanex.ChatClient.VM;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public sealed class HomeFolder : AbstractFlexibleItem
    {
        public HomeItemType Type { get; }

        public string Title { get; }

        public string Preview { get; }

        public string Time { get; }

        public int Score { get; }

        public bool ShowBadgeNumber { get; }

        public HomeFolder(HomePageItem source)
        {
            // Types below 256 throw, so only items of type 256 or higher can become folders.
            if(source.Type < 256) throw new InvalidOperationException($"Cannot create a folder view of this type: {source.Type}");
            Type = (HomeItemType)source.Type;
            Title = source.Title;
            Preview = source.Content;
            // UpdateTime is read as a UTC file time and stored as text already formatted at this
            // point.
            Time = CommonFunctions.GetHomePageShortTimeString(DateTime.FromFileTimeUtc(source.UpdateTime));
            Score = source.Score;
            ShowBadgeNumber = source.IsScoreHighlight;
            Draggable = false;
            Swipeable = false;
        }

        public override int LayoutRes => Resource.Layout.item_folder;

        public override void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object viewHolder, int position, IList<Java.Lang.Object> payloads)
        {
            if (!(viewHolder is HomeFolderHolder holder)) return;

            // Other folder types keep whatever icon the layout or the recycled view already shows.
            if (Type == HomeItemType.FolderGeneral)
            {
                // Special case of group entrance.
                holder.Icon.SetImageResource(Resource.Drawable.WeCU);
            }

            // The badge shows only for a positive score. With ShowBadgeNumber, 5 shows "5" and 99
            // shows "99", while 100 or more shows "...". Without the flag the badge is visible but
            // empty.
            if (Score > 0)
            {
                holder.Badge.Visibility = Android.Views.ViewStates.Visible;
                holder.Badge.Text = ShowBadgeNumber
                    ? (Score < 100 ? Score.ToString(CultureInfo.InvariantCulture) : "...")
                    : string.Empty;
            }
            else
            {
                holder.Badge.Visibility = Android.Views.ViewStates.Gone;
            }

            holder.Title.Text = Title;
            holder.Preview.Text = Preview;
            holder.Time.Text = Time;
        }

        public override Java.Lang.Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new HomeFolderHolder(view, adapter);
        }

        public override bool Equals(Java.Lang.Object obj)
        {
            // Title and Preview are not compared, so a change in only those leaves the item equal.
            // A change in Type, Score or Time makes it differ.
            return obj is HomeFolder e && Type == e.Type && Score == e.Score && Time == e.Time;
        }

        public override int GetHashCode()
        {
            // Title is hashed directly, so it must not be null here.
            return Type.GetHashCode() + Title.GetHashCode(StringComparison.Ordinal);
        }
    }
}
