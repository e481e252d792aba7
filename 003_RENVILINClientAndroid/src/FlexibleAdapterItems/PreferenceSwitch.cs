/*
 * Settings row with a tinted icon, an optional title and description, and a switch, drawn with
 * item_preference through a PreferenceSwitchViewHolder. Each of the four int fields holds an
 * Android resource id. Binding tints the icon with the color resource, shows or hides the title
 * and description, and sets the switch to Status. Status is the only value that can change after
 * construction.
 */
using System.Collections.Generic;
using Android.Views;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.Client.AndroidClient.Utilities;
using Java.Lang;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    internal class PreferenceSwitch : AbstractFlexibleItem
    {
        public override int LayoutRes => Resource.Layout.item_preference;

        #region Properties

        public int IconResource { get; }
        public int TintColorResource { get; }
        public int TitleResource { get; }
        public int DescriptionResource { get; }
        public bool Status { get; set; }

        #endregion Properties

        /// <summary>
        /// Passing 0 for the title or description hides that text on bind. isChecked defaults to
        /// false.
        /// </summary>
        public PreferenceSwitch(int icon, int color, int title, int description, bool isChecked = default(bool))
        {
            IconResource = icon;
            TintColorResource = color;
            TitleResource = title;
            DescriptionResource = description;
            Status = isChecked;
        }

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position,
            IList<Object> payloads)
        {
            // Binding stops when the holder is of another type or holder.R is null.
            if (!(viewHolder is PreferenceSwitchViewHolder holder) || holder.R == null) return;

            holder.R.SwitchIcon.SetImageDrawable(
                UIHelpers.TintVectorDrawable(holder.R.SwitchIcon.Context, IconResource, TintColorResource));
            // Android never assigns resource id 0, so 0 means no title. The Visible branch
            // restores a view hidden by an earlier bind of the same recycled holder.
            if (TitleResource == 0)
            {
                holder.R.SwitchTitle.Visibility = ViewStates.Gone;
            }
            else
            {
                holder.R.SwitchTitle.Visibility = ViewStates.Visible;
                holder.R.SwitchTitle.SetText(TitleResource);
            }

            // Same rule as the title: a description id of 0 hides the view.
            if (DescriptionResource == 0)
            {
                holder.R.SwitchDescription.Visibility = ViewStates.Gone;
            }
            else
            {
                holder.R.SwitchDescription.Visibility = ViewStates.Visible;
                holder.R.SwitchDescription.SetText(DescriptionResource);
            }

            holder.R.SwitchWidget.Checked = Status;
        }

        public override Object CreateViewHolder(View view, FlexibleAdapter adapter)
        {
            return new PreferenceSwitchViewHolder(view, adapter);
        }

        public override bool Equals(Object obj)
        {
            // Compares icon, title, description and Status, but TintColorResource does not take
            // part. Flipping Status makes the item differ from a copy taken before the change.
            return obj is PreferenceSwitch other && this.IconResource == other.IconResource && this.TitleResource == other.TitleResource && this.DescriptionResource == other.DescriptionResource && this.Status == other.Status;
        }
    }
}
