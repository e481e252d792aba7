// Stands in for the FlexibleAdapter binding (FendaVik.FlexibleAdapter) apart from the three Helpers classes that 002_Renvolia holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;

namespace FendaVik.FlexibleAdapter
{
    public class FlexibleAdapter : RecyclerView.Adapter
    {
        readonly List<IFlexible> items = new List<IFlexible>();
        readonly List<IFlexible> shown = new List<IFlexible>();
        Java.Lang.Object filter;
        Java.Lang.Object appliedFilter;

        public FlexibleAdapter(IList items) : this(items, null) { }
        public FlexibleAdapter(IList items, Java.Lang.Object listeners) : this(items, listeners, false) { }

        /// <summary>
        /// stableIds is ignored here, unlike the library, which turns on stable ids with it.
        /// </summary>
        public FlexibleAdapter(IList items, Java.Lang.Object listeners, bool stableIds)
        {
            MItemClickListener = listeners as IOnItemClickListener;
            MItemLongClickListener = listeners as IOnItemLongClickListener;
            UpdateDataSet(items);
        }

        public IOnItemClickListener MItemClickListener { get; set; }
        public IOnItemLongClickListener MItemLongClickListener { get; set; }
        public int Mode { get; set; }
        public IFlexibleLayoutManager FlexibleLayoutManager { get; set; }
        public FastScroller.FastScroller FastScroller { get; private set; }
        public bool IsFiltering { get; private set; }

        public override int ItemCount => shown.Count;
        public IList CurrentItems => shown;

        internal override List<RecyclerView.ViewHolder> BindAll(RecyclerView parent)
        {
            var holders = new List<RecyclerView.ViewHolder>();
            foreach (var item in shown.ToList())
            {
                var view = LayoutInflater.From(parent.Context).Inflate(item.LayoutRes, parent, false);
                var holder = (RecyclerView.ViewHolder)item.CreateViewHolder(view, this);
                holder.AdapterPosition = holders.Count;
                item.BindViewHolder(this, holder, holders.Count, new List<Java.Lang.Object>());
                holders.Add(holder);
            }
            return holders;
        }

        public Java.Lang.Object GetItem(int position) => position >= 0 && position < shown.Count ? (Java.Lang.Object)shown[position] : null;
        public bool Contains(IFlexible item) => items.Contains(item);
        /// <summary>
        /// Always false, because this stub keeps no selection, while the library tracks selected
        /// positions.
        /// </summary>
        public bool IsSelected(int position) => false;

        public void UpdateDataSet(IList items) { UpdateDataSet(items, false); }

        /// <summary>
        /// The animate flag is ignored, and the list is replaced at once.
        /// </summary>
        public void UpdateDataSet(IList items, bool animate)
        {
            this.items.Clear();
            if (items != null) this.items.AddRange(items.Cast<IFlexible>());
            Show();
        }

        public bool AddItem(IFlexible item) => AddItem(items.Count, item);

        public bool AddItem(int position, IFlexible item)
        {
            if (item == null) return false;
            items.Insert(Math.Max(0, Math.Min(position, items.Count)), item);
            Show();
            return true;
        }

        public bool AddItems(int position, IList items)
        {
            if (items == null) return false;
            this.items.InsertRange(Math.Max(0, Math.Min(position, this.items.Count)), items.Cast<IFlexible>());
            Show();
            return true;
        }

        public void RemoveItem(int position)
        {
            if (position < 0 || position >= shown.Count) return;
            items.Remove(shown[position]);
            Show();
        }

        public void UpdateItem(int position, IFlexible item) { UpdateItem(position, item, null); }

        public void UpdateItem(int position, IFlexible item, Java.Lang.Object payload)
        {
            if (position < 0 || position >= shown.Count) return;
            var index = items.IndexOf(shown[position]);
            if (index >= 0) items[index] = item;
            shown[position] = item;
            Changed = true;
        }

        public void UpdateItem(IFlexible item, Java.Lang.Object payload)
        {
            var index = shown.IndexOf(item);
            if (index >= 0) UpdateItem(index, item, payload);
        }

        public void Clear() { items.Clear(); Show(); }
        public void OnLoadMoreComplete(IList newItems) { if (newItems != null) AddItems(items.Count, newItems); }
        /// <summary>
        /// Does nothing, because this stub has no scroll animations.
        /// </summary>
        public FlexibleAdapter SetAnimationOnForwardScrolling(bool enabled) => this;
        public void SetFastScroller(FastScroller.FastScroller fastScroller)
        {
            FastScroller = fastScroller;
            if (fastScroller != null) fastScroller.Adapter = this;
        }
        public virtual string OnCreateBubbleText(int position) => position.ToString();

        public void SetFilter(Java.Lang.Object filter) { this.filter = filter; }
        public bool HasNewFilter(Java.Lang.Object constraint) => !Equals(constraint?.ToString(), appliedFilter?.ToString());

        /// <summary>
        /// The delay is ignored and filtering runs at once on the calling thread, where the library
        /// filters in the background after the delay. IsFiltering is true only during this call.
        /// </summary>
        public void FilterItems(long delay)
        {
            IsFiltering = true;
            appliedFilter = filter;
            Show();
            IsFiltering = false;
        }

        void Show()
        {
            Changed = true;
            shown.Clear();
            var text = appliedFilter?.ToString();
            shown.AddRange(string.IsNullOrEmpty(text) ? items : items.Where(x => !(x is IFilterable f) || f.Filter(appliedFilter)));
        }

        public interface IOnItemClickListener : IJavaObject
        {
            bool OnItemClick(View view, int position);
        }

        public interface IOnItemLongClickListener : IJavaObject
        {
            void OnItemLongClick(int position);
        }

        public interface IOnFilterListener : IJavaObject
        {
            void OnUpdateFilterView(int size);
        }

        public interface IOnUpdateListener : IJavaObject
        {
            void OnUpdateEmptyView(int size);
        }
    }
}

namespace FendaVik.FlexibleAdapter.Items
{
    public interface IFlexible : IJavaObject
    {
        int LayoutRes { get; }
        Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter);
        void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object holder, int position, IList<Java.Lang.Object> payloads);
    }

    public interface IFilterable : IJavaObject
    {
        bool Filter(Java.Lang.Object constraint);
    }

    public abstract class AbstractFlexibleItem : Java.Lang.Object, IFlexible
    {
        public virtual bool Enabled { get; set; } = true;
        public virtual bool Hidden { get; set; }
        public virtual bool Selectable { get; set; } = true;
        public virtual bool Draggable { get; set; }
        public virtual bool Swipeable { get; set; }

        public abstract int LayoutRes { get; }
        public abstract Java.Lang.Object CreateViewHolder(View view, FlexibleAdapter adapter);
        public abstract void BindViewHolder(FlexibleAdapter adapter, Java.Lang.Object holder, int position, IList<Java.Lang.Object> payloads);
    }

    public abstract class AbstractHeaderItem : AbstractFlexibleItem
    {
    }
}

namespace FendaVik.FlexibleAdapter.ViewHolders
{
    public abstract class FlexibleViewHolder : RecyclerView.ViewHolder, View.IOnClickListener, View.IOnLongClickListener
    {
        protected FlexibleViewHolder(View view, FlexibleAdapter adapter) : this(view, adapter, false) { }

        protected FlexibleViewHolder(View view, FlexibleAdapter adapter, bool stickyHeader) : base(view)
        {
            Adapter = adapter;
            view?.SetOnClickListener(this);
            view?.SetOnLongClickListener(this);
        }

        protected FlexibleViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public FlexibleAdapter Adapter { get; }
        public View ContentView => ItemView;
        public int FlexibleAdapterPosition => AdapterPosition;

        public virtual void OnClick(View view)
        {
            Adapter?.MItemClickListener?.OnItemClick(view, FlexibleAdapterPosition);
        }

        public virtual bool OnLongClick(View view)
        {
            if (Adapter?.MItemLongClickListener == null) return false;
            Adapter.MItemLongClickListener.OnItemLongClick(FlexibleAdapterPosition);
            return true;
        }
    }
}

namespace FendaVik.FlexibleAdapter.Common
{
    public interface IFlexibleLayoutManager : IJavaObject
    {
        int FindFirstCompletelyVisibleItemPosition();
        int FindLastCompletelyVisibleItemPosition();
    }

    public class SmoothScrollLinearLayoutManager : LinearLayoutManager, IFlexibleLayoutManager
    {
        public SmoothScrollLinearLayoutManager(Context context) : base(context) { }
    }

    public class FlexibleItemDecoration : RecyclerView.ItemDecoration
    {
        public FlexibleItemDecoration(Context context) { }
        public bool HasDivider { get; private set; }
        public bool HasEdge { get; private set; }
        /// <summary>
        /// These only record the flags. Unlike the library's decoration, this stub draws no divider
        /// or edge.
        /// </summary>
        public FlexibleItemDecoration WithDefaultDivider(params int[] viewTypes) { HasDivider = true; return this; }
        public FlexibleItemDecoration WithEdge(bool withEdge) { HasEdge = withEdge; return this; }
    }
}

namespace FendaVik.FlexibleAdapter.FastScroller
{
    public class FastScroller : Android.Widget.FrameLayout
    {
        public FastScroller(Context context) : base(context) { }

        internal FlexibleAdapter Adapter { get; set; }

        // The bubble texts that dragging the scroller down the list shows: one for each run of items that share it
        public IList<string> Index
        {
            get
            {
                var index = new List<string>();
                for (var i = 0; i < (Adapter?.ItemCount ?? 0); i++)
                    if (index.Count == 0 || index[index.Count - 1] != Adapter.OnCreateBubbleText(i)) index.Add(Adapter.OnCreateBubbleText(i));
                return index;
            }
        }
    }
}
