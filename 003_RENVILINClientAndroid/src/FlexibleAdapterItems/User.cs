/*
 * Wraps a user as a FlexibleAdapter list row that can be filtered by search text. Either
 * constructor copies the id, name and avatar from a user record. BindViewHolder then loads the
 * avatar with Glide, or shows a tinted default icon, and shows a checkbox only for selectable
 * rows. Filter matches the keyword against both the display name and its phonetic spelling, so
 * users can also be found by typed pinyin.
 */
using Android.Graphics.Drawables;
using Android.Widget;
using BumpTech.GlideLib;
using BumpTech.GlideLib.Load;
using BumpTech.GlideLib.Load.Resources.Bitmap;
using BumpTech.GlideLib.Requests;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.ChatClient.VM;
using Java.Lang;
using JetBrains.Annotations;
using TinyPinyin;

namespace Bellanex.Client.AndroidClient.FlexibleAdapterItems
{
    public sealed class User : AbstractFlexibleItem, IFilterable
    {
        public long Id { get; }
        public string Name { get; }
        public string PhoneticName { get; }
        public string Avatar { get; }
        public bool IsSelected { get; set; }

        public User([NotNull] UserInfo user, bool selectable = false)
        {
            Id = user.Uid;
            Name = user.DisplayName;
            PhoneticName = user.PhoneticName;
            Avatar = user.AvatarUri;
            Selectable = selectable;
        }

        public User([NotNull] global::AccessPoint.API.Models.APIUserInfo user, bool selectable)
        {
            Id = user.Uid;
            Name = user.DisplayName;
            // API records carry no phonetic name, so one is built from the display name as pinyin
            // with spaces between syllables. An empty or null name gives an empty string.
            PhoneticName = !string.IsNullOrEmpty(Name) ? PinyinConverter.ToStandardPinyin(Name, " ") : string.Empty;
            Avatar = user.AvatarUri;
            Selectable = selectable;
        }

        public override int LayoutRes => Resource.Layout.item_generic;

        public override void BindViewHolder(FlexibleAdapter adapter, Object viewHolder, int position, System.Collections.Generic.IList<Object> payloads)
        {
            if (!(viewHolder is GenericItemHolder holder)) return;

            if (!string.IsNullOrEmpty(Avatar))
            {
                var accountCircle = UIHelpers.TintVectorDrawable(holder.Icon.Context, Resource.Drawable.ic_account_circle_24dp, Resource.Color.colorAccent);
                // Rounded corners of 10 are applied after the center crop, and the tinted account
                // icon shows until the image loads.
                Glide.With(holder.Icon.Context)
                    .Load(Avatar)
                    .Apply(new RequestOptions().Transform(new MultiTransformation(new CenterCrop(), new RoundedCorners(10))).Placeholder(accountCircle))
                    .Into(holder.Icon);
            }
            else
            {
                // Clearing any earlier Glide request stops a recycled row from later receiving
                // another user's avatar.
                Glide.With(holder.Icon.Context).Clear(holder.Icon);
                holder.Icon.SetImageDrawable(UIHelpers.TintVectorDrawable(holder.Icon.Context, Resource.Drawable.ic_account_circle_24dp, Resource.Color.colorAccent));
            }

            holder.Name.Text = Name;

            // Rows that are not selectable hide the checkbox with Gone so it takes no space.
            holder.Checkbox.Visibility = Selectable ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            holder.Checkbox.Checked = IsSelected;
        }

        public override Object CreateViewHolder(Android.Views.View view, FlexibleAdapter adapter)
        {
            return new GenericItemHolder(view, adapter);
        }

        public override bool Equals(Object obj)
        {
            return obj is User item && Id == item.Id && Name == item.Name && Avatar == item.Avatar;
        }

        /// <summary>
        /// The hash uses only Id, which stays consistent with Equals because equal items always
        /// share an Id.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        public bool Filter(Object constraint)
        {
            // The constraint must be a Java string; anything else matches nothing. A null
            // PhoneticName counts as no match.
            if (!(constraint is String data)) return false;

            var keyword = data.ToString();
            return Name.Contains(keyword, System.StringComparison.OrdinalIgnoreCase) ||
                   (PhoneticName?.Contains(keyword, System.StringComparison.OrdinalIgnoreCase) ?? false);
        }
    }
}
