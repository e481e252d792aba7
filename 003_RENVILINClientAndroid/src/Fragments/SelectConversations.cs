/*
 * A fragment that lists the user's direct and group conversations from the home page for
 * multi-selection, with search filtering. OnCreate builds the Conversation items once and the
 * adapter, OnCreateView attaches that list to the recycler, and each click toggles one item's
 * selection. Recipients converts the selected current items into recipient models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.ChatClient.VM;

namespace Bellanex.Client.AndroidClient.Fragments
{
    public class SelectConversations : Fragment, FlexibleAdapter.IOnItemClickListener, SearchView.IOnQueryTextListener
    {
        private FlexibleAdapter _adapter;
        private List<Conversation> _data;
        public RecyclerView ConversationsRecycler { get; private set; }
        /// <summary>
        /// Each selected conversation keeps its own Id, Type and Name and is marked non-admin;
        /// VoucherType is left unset, unlike the contact picker.
        /// </summary>
        public IEnumerable<Models.Recipient> Recipients => _adapter.CurrentItems.Cast<Conversation>().Where((x, i) => x.IsSelected).Select(x => new Models.Recipient() { Id = x.Id, Type = x.Type, Name = x.Name, IsAdmin = false });
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Only home page entries of type User or GroupChat are kept, and they are wrapped as
            // items here, so a recreated view reuses the same objects and their selections.
            _data = Main.Client.MyHomePage.GetHomePageItems().Where(x => x.Type == (int)HomeItemType.User || x.Type == (int)HomeItemType.GroupChat).Select(x => new Conversation(x, true)).ToList();
            _adapter = new FlexibleAdapter(null, this)
            {
                Mode = 2
            };
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.generic_table, container, false);
            BindWidgets(view);
            _adapter.UpdateDataSet(_data, true);
            // With no offscreen cache, rows leaving the screen are rebound when they return, so
            // toggled selections are redrawn from the items.
            ConversationsRecycler.SetItemViewCacheSize(0);
            ConversationsRecycler.SetLayoutManager(new SmoothScrollLinearLayoutManager(Activity));
            ConversationsRecycler.SetAdapter(_adapter);
            ConversationsRecycler.AddItemDecoration(new FlexibleItemDecoration(Activity).WithDefaultDivider());
            return view;
        }
        public bool OnItemClick(View view, int position)
        {
            // Clicks on items that are not Conversation change nothing but are still reported as
            // handled.
            if (_adapter.GetItem(position) is Conversation item)
            {
                item.IsSelected = !item.IsSelected;
                _adapter.NotifyItemChanged(position);
            }
            return true;
        }
        private void BindWidgets(View view)
        {
            ConversationsRecycler = view.FindViewById<RecyclerView>(Resource.Id.table_recycler);
        }

        public bool OnQueryTextChange(string newText)
        {
            var filter = new Java.Lang.String(newText);
            // The filter is applied only when the text differs from the current one, and
            // FilterItems runs it with a 300 millisecond delay.
            if (_adapter.HasNewFilter(filter))
            {
                _adapter.SetFilter(filter);
                _adapter.FilterItems(300L);
            }
            return true;
        }

        public bool OnQueryTextSubmit(string query)
            => OnQueryTextChange(query);
    }
}
