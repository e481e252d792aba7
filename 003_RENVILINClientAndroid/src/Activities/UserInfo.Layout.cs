/*
 * Gives UserInfo a user_info binding on each SetContentView call and exposes a session options
 * list, three action buttons and a profile card through it; all accessors return null until
 * content has been set.
 */
using Android.Support.Design.Button;
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class UserInfo
    {
        Binding.user_info layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.user_info(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.user_info(view, null);
            base.SetContentView(view, @params);
        }

        /// <summary>
        /// Activity-based binding for the resource id overload; the view overloads bind to the view
        /// passed in, so the same accessors work either way.
        /// </summary>
        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.user_info(this, null);
            base.SetContentView(layoutResID);
        }

        public RecyclerView SessionOptionsList => layoutBinding?.SessionOptionsList;

        public MaterialButton MessageButton => layoutBinding?.MessageButton;

        public MaterialButton ClearHistoryButton => layoutBinding?.ClearHistoryButton;

        public MaterialButton DeleteContactButton => layoutBinding?.DeleteContactButton;

        public CardView ProfileCard => layoutBinding?.ProfileCard;
    }
}
