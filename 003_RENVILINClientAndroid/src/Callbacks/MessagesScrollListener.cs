/*
 * Marks messages as read once they are fully on screen and the list has stopped scrolling. The
 * visible range comes from the adapter's layout manager. Qualifying items are gathered on the
 * calling thread, and the client calls then run on the thread pool.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Support.V7.Widget;
using FendaVik.FlexibleAdapter;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Callbacks {
    public class MessagesScrollListener : RecyclerView.OnScrollListener {
        public override void OnScrollStateChanged(RecyclerView recycler, int state) {
            //Only mark messages read on the idle state for better performance
            if (state == RecyclerView.ScrollStateIdle) MarkAllMessagesRead(recycler);
        }

        public static void MarkAllMessagesRead(RecyclerView recycler) {
            var adapter = (FlexibleAdapter)recycler.GetAdapter();
            var first = adapter.FlexibleLayoutManager.FindFirstCompletelyVisibleItemPosition();
            var last = adapter.FlexibleLayoutManager.FindLastCompletelyVisibleItemPosition();
            var delivered = new List<AbstractMessageItem>();
            // Only completely visible positions count, so a message half scrolled off stays
            // Delivered. Items that are not messages, or not in Delivered status, are skipped.
            for (var i = first; i <= last; i++) {
                if (adapter.GetItem(i) is AbstractMessageItem visible && visible.Status == MessageStatus.Delivered) delivered.Add(visible);
            }
            // Work leaves the calling thread only after the list is built, so the adapter is never
            // read from the background.
            Task.Run(() => {
                foreach (var item in delivered) {
                    Main.Client.MessageRead(item.ServerId);
                    if (item is AnnouncementMessage message) {
                        var info = Main.Client.GetAnnouncementById(message.Announcement.ZhihuiID);
                        if (info != null && !info.RequiresConfirmation) { //Auto mark read if not requires confirmation
                            Main.Client.MarkAnnouncementRead(message.Announcement.ZhihuiID);
                        }
                    }
                }
            });
        }
    }
}
