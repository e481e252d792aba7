/*
 * Binds this activity to the create_group layout, so it shares that layout's group name editor,
 * option and invitation lists and note. Every SetContentView overload rebuilds the binding before
 * the base call, from the given view or from the activity for a resource id, and the properties
 * return null until then.
 */
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;

namespace Bellanex.Client.AndroidClient.Activities
{
    public partial class AddInstructors
    {
        Binding.create_group layoutBinding;

        public override void SetContentView(View view)
        {
            layoutBinding = new Binding.create_group(view, null);
            base.SetContentView(view);
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            layoutBinding = new Binding.create_group(view, null);
            base.SetContentView(view, @params);
        }

        public override void SetContentView(int layoutResID)
        {
            layoutBinding = new Binding.create_group(this, null);
            base.SetContentView(layoutResID);
        }

        public TextInputLayout CreateGroupNameEditor => layoutBinding?.CreateGroupNameEditor;

        public RecyclerView CreateGroupOptionsList => layoutBinding?.CreateGroupOptionsList;

        public AppCompatTextView CreateGroupNote => layoutBinding?.CreateGroupNote;

        public RecyclerView CreateGroupInvitationsList => layoutBinding?.CreateGroupInvitationsList;
    }
}
