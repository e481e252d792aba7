/*
 * Shows each member's response to one announcement, with a status text and last-updated time, and
 * opens a member's profile when tapped. OnCreate finds the announcement from the intent extras,
 * first by announcement id and then by group chat id, sets up the list, and runs Load on a worker
 * thread. Load turns the client's responses into list items and hands them to the adapter on the
 * UI thread. If Load throws, the exception goes to Sentry and its message is shown as a toast.
 * Pull-to-refresh is turned off, so the list is filled once per creation.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using FendaVik.FlexibleAdapter;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Sentry;

using static Binding.generic_reloadable_table;

namespace Bellanex.Client.AndroidClient.Activities
{
	using Utilities;

	[Activity(Name = "com.bellanex.android.ResponsesActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
	public class AnnouncementResponses : AppCompatActivity, FlexibleAdapter.IOnItemClickListener
	{
		public const string ExtraAnnouncementId = "ID";
		public const string ExtraGroupId = "GroupID";

		private Binding.generic_reloadable_table R;
		private ZhihuiInfo announcement;
		private FlexibleAdapter adapter;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.generic_reloadable_table);
			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.announcement);
			SentrySdk.AddBreadcrumb("View Responses activity created.");

			// Both extras default to -1 when absent; the group id lookup below is the fallback
			// when no announcement matches the announcement id.
			var id = Intent.GetLongExtra(ExtraAnnouncementId, -1);
			var groupId = Intent.GetLongExtra(ExtraGroupId, -1);
			announcement = Main.Client.GetAnnouncementById(id);
			if (announcement == null)
			{
				announcement = Main.Client.GetAnnouncementByChatId(groupId);
				if (announcement == null)
				{
					UIHelpers.ReportUnrecoverableError(this, "Responses activity called without Announcement ID.");
					// Returning here leaves R and adapter unset and never schedules Load, so the
					// activity holds no list.
					return;
				}
			}

			R = new Binding.generic_reloadable_table(this);
			adapter = new FlexibleAdapter(null, this);
			R.ReloadableTable.HasFixedSize = true;
			R.ReloadableTable.SetLayoutManager(new FendaVik.FlexibleAdapter.Common.SmoothScrollLinearLayoutManager(this));
			R.ReloadableTable.SetAdapter(adapter);
			R.ReloadableTable.AddItemDecoration(new FendaVik.FlexibleAdapter.Common.FlexibleItemDecoration(this).WithDefaultDivider());
			R.ReloadableRefresher.SetColorSchemeResources(Resource.Color.colorPrimary);
			// No Refresh handler is attached, so the swipe gesture is disabled rather than left
			// spinning forever.
			R.ReloadableRefresher.Enabled = false;

			// The continuation runs only when Load faults; GetBaseException unwraps the
			// AggregateException so the toast shows the innermost message.
			Task.Run(Load).ContinueWith(t => {
				SentrySdk.CaptureException(t.Exception);
				RunOnUiThread(() => {
					Toast.MakeText(this, t.Exception.GetBaseException().Message, ToastLength.Long).Show();
				});
			}, TaskContinuationOptions.OnlyOnFaulted);
		}

		protected override void OnDestroy()
		{
			SentrySdk.AddBreadcrumb("View Responses activity destroyed.");
			base.OnDestroy();
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					OnBackPressed();
					return true;
				default:
					return base.OnOptionsItemSelected(item);
			}
		}

		private void Load()
		{
			// Runs on a worker thread; only the finished list crosses to the UI thread below.
			var responses = Main.Client.GetAnnouncementResponses(announcement.ZhihuiID).Select(x => {
				string status;
				// Any response type other than Acknowledged or Declined is shown as no response.
				switch(x.ResponseType)
				{
					case ResponseType.Acknowledged:
						status = GetString(Resource.String.agree_to_attend);
						break;
					case ResponseType.Declined:
						status = GetString(Resource.String.refuse_to_attend);
						break;
					default:
						status = GetString(Resource.String.no_response);
						break;
				}
				// LastUpdated is read as a Windows file time in UTC, converted to device local
				// time; the invariant culture keeps the slash and colon separators fixed whatever
				// the device locale.
				string lastUpdated = System.DateTime.FromFileTimeUtc(x.LastUpdated).ToLocalTime().ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture);
				return new MemberResponseItem(x.UserId, announcement.ChatId, status, lastUpdated);
			}).ToList();
			RunOnUiThread(() => {
				// Adapter changes must happen on the UI thread, so the data set is swapped there.
				adapter.UpdateDataSet(responses, true);
			});
		}

		public bool OnItemClick(View view, int position)
		{
			if (adapter.GetItem(position) is MemberResponseItem userAttendance)
			{
				// CurrentSession is passed as false when opening another member's profile from
				// this list.
				StartActivity(
					new Intent(this, typeof(UserInfo))
						.PutExtra(UserInfo.ExtraUserId, userAttendance.UserId)
						.PutExtra("CurrentSession", false)
				);
			}
			return false;
		}
	}
}
