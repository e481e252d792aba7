/*
 * A fragment that lets the user pick from recipients handed over by the hosting activity as JSON,
 * with search filtering. OnCreate builds an empty adapter, OnCreateView inflates the list and
 * attaches that adapter, and OnActivityCreated, which runs once the activity exists, fills it from
 * the activity intent. Each click toggles one item's selection, and Recipients turns the selected
 * items back into models.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bellanex.Client.AndroidClient.Fragments
{
    public class SelectRecipient : Fragment, FlexibleAdapter.IOnItemClickListener, Android.Support.V7.Widget.SearchView.IOnQueryTextListener
    {
        private FlexibleAdapter _adapter;
        public FrameLayout LayoutRoot { get; private set; }
        public RecyclerView RecipientsRecycler { get; private set; }
        /// <summary>
        /// Returns a new list on each read, converting each selected item through
        /// Recipient.ToModel; the cast assumes every current item is a Recipient.
        /// </summary>
        public List<Models.Recipient> Recipients => _adapter.CurrentItems.Cast<Recipient>().Where((x, i) => x.IsSelected).Select(Recipient.ToModel).ToList();
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _adapter = new FlexibleAdapter(null, this)
            {
                Mode = 2
            };
        }
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // The activity intent must carry a "Members" extra holding a JSON array of recipient
            // models.
            var members = JsonConvert.DeserializeObject<List<Models.Recipient>>(Activity.Intent.GetStringExtra("Members"));
            // Items are rebuilt from the intent each time this runs, replacing earlier items and
            // their selections.
            _adapter.UpdateDataSet(members.Select(x => new Recipient(x, true)).ToList(), true);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.generic_table, container, false);
            BindWidgets(view);
            // With no offscreen cache, rows leaving the screen are rebound when they return, so
            // toggled selections are redrawn from the items.
            RecipientsRecycler.SetItemViewCacheSize(0);
            RecipientsRecycler.SetLayoutManager(new SmoothScrollLinearLayoutManager(Activity));
            RecipientsRecycler.SetAdapter(_adapter);
            RecipientsRecycler.AddItemDecoration(new FlexibleItemDecoration(Activity).WithDefaultDivider());
            return view;
        }
        public bool OnItemClick(View view, int position)
        {
            // Clicks on items that are not Recipient change nothing but are still reported as
            // handled.
            if (_adapter.GetItem(position) is Recipient item)
            {
                item.IsSelected = !item.IsSelected;
                _adapter.NotifyItemChanged(position);
            }
            return true;
        }
        private void BindWidgets(View view)
        {
            // The root layout is exposed along with the recycler so callers can reach the
            // fragment's container.
            LayoutRoot = view.FindViewById<FrameLayout>(Resource.Id.table_root);
            RecipientsRecycler = view.FindViewById<RecyclerView>(Resource.Id.table_recycler);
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
