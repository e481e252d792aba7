/*
 * A fragment that lists the client's available contacts for multi-selection, with search
 * filtering. OnCreate loads the contacts and builds the adapter, OnCreateView wraps each contact
 * in a User item and attaches the adapter to the recycler, and each click toggles one item's
 * selection. Recipients reads the selection back from the adapter's current items.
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
    public class SelectContacts : Fragment, FlexibleAdapter.IOnItemClickListener, SearchView.IOnQueryTextListener
    {
        private FlexibleAdapter adapter;
        private List<UserInfo> data;
        public RecyclerView RecipientsRecycler { get; private set; }
        /// <summary>
        /// The cast assumes every current item is a User; each selected one becomes a non-admin
        /// user recipient with the AdminForcibly voucher type.
        /// </summary>
        public IEnumerable<Models.Recipient> Recipients => adapter.CurrentItems.Cast<User>().Where((x, i) => x.IsSelected).Select(x => new Models.Recipient() { Id = x.Id, Name = x.Name, Type = Bellanex.Interfaces.UidType.User, VoucherType = global::AccessPoint.API.Models.APIRelationshipVia.AdminForcibly, IsAdmin = false });
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Loaded once per fragment instance; a recreated view reuses this list.
            data = Main.Client.GetAvailableContactsList();
            adapter = new FlexibleAdapter(null, this)
            {
                Mode = 2
            };
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.generic_table, container, false);
            BindWidgets(view);
            // Fresh User items are built from data each time the view is created, replacing any
            // earlier items together with their IsSelected flags.
            adapter.UpdateDataSet(data.Select(x => new User(x, true)).ToList(), true);
            // With no offscreen cache, rows leaving the screen are rebound when they return, so
            // toggled selections are redrawn from the items.
            RecipientsRecycler.SetItemViewCacheSize(0);
            RecipientsRecycler.SetLayoutManager(new SmoothScrollLinearLayoutManager(Activity));
            RecipientsRecycler.SetAdapter(adapter);
            RecipientsRecycler.AddItemDecoration(new FlexibleItemDecoration(Activity).WithDefaultDivider());
            return view;
        }
        public bool OnItemClick(View view, int position)
        {
            // Clicks on items that are not User change nothing but are still reported as handled.
            if (adapter.GetItem(position) is User item)
            {
                item.IsSelected = !item.IsSelected;
                adapter.NotifyItemChanged(position);
            }
            return true;
        }
        private void BindWidgets(View view)
        {
            RecipientsRecycler = view.FindViewById<RecyclerView>(Resource.Id.table_recycler);
        }

        public bool OnQueryTextChange(string newText)
        {
            var filter = new Java.Lang.String(newText);
            // The filter is applied only when the text differs from the current one, and
            // FilterItems runs it with a 300 millisecond delay.
            if (adapter.HasNewFilter(filter))
            {
                adapter.SetFilter(filter);
                adapter.FilterItems(300L);
            }
            return true;
        }

        public bool OnQueryTextSubmit(string query)
            => OnQueryTextChange(query);
    }
}
