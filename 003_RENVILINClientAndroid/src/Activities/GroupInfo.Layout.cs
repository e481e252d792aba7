/*
 * Layout half of the partial GroupInfo activity: each SetContentView overload builds the
 * group_info binding before calling the base, and the properties read the lists and buttons from
 * it.
 */
using Android.Support.Design.Button;
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class GroupInfo
    {
        /// <summary>
        /// Null until a SetContentView overload runs, so every property below returns null before
        /// that.
        /// </summary>
        Binding.group_info layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.group_info(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.group_info(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            // With only a resource ID there is no view yet, so the binding is built on the
            // activity itself.
            layoutBinding = new Binding.group_info(this, null);
            base.SetContentView(layoutResID);
        }

        public RecyclerView GroupMembersList => layoutBinding?.GroupMembersList;

        public RecyclerView GroupExtrasList => layoutBinding?.GroupExtrasList;

        public MaterialButton ClearHistoryButton => layoutBinding?.ClearHistoryButton;

        public MaterialButton LeaveGroupButton => layoutBinding?.LeaveGroupButton;
    }
}
