/*
 * Two list fragments for a school overview screen: one lists the school's classes and lets the
 * user enroll in one and open its chat, the other lists the school's teachers with a per-item
 * action menu. Each reads the school id from the host SchoolOverview activity in OnActivityCreated
 * and binds a FlexibleAdapter, created in OnCreate, to a pull-to-refresh RecyclerView in
 * OnCreateView. Refresh runs on a worker thread and posts every view change back through
 * Activity.RunOnUiThread. Search text filters the adapter and disables pull-to-refresh, and
 * Refresh returns early while filtering so server data never replaces a filtered list. In Refresh,
 * chat client errors show their own message in a Snackbar, and any other exception goes to Sentry
 * and shows a generic HTTP error.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Support.V7.App;
using Android.Support.V7.View.Menu;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Java.Lang;
using Java.IO;

using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Helpers;
using Bellanex.AccessPoint.WebAPI;
using Bellanex.ChatClient;
using Bellanex.Interfaces;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;

using AccessPoint.API.Models;
using AccessPoint.API.V1.Models;

using Sentry;
using Bellanex.Client.AndroidClient.Utilities;

using Fragment = Android.Support.V4.App.Fragment;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using PopupMenu = Android.Support.V7.Widget.PopupMenu;
using SearchView = Android.Support.V7.Widget.SearchView;

namespace Bellanex.Client.AndroidClient.Fragments {
	/// <summary>
	/// Lists a school's classes; tapping one asks the server to enroll, asks the user to confirm if
	/// that first request returns false, then opens the class chat.
	/// </summary>
	public class SchoolHierarchyClasses : Fragment, FlexibleAdapter.IOnItemClickListener, SearchView.IOnQueryTextListener {
		/// <summary>
		/// Assigned in OnCreateView, so Refresh and the click handlers need the view to exist
		/// first; OnStart and the refresh gesture both come after it.
		/// </summary>
		private Binding.generic_reloadable_table R;

		private FlexibleAdapter adapter;

		/// <summary>
		/// Stays 0 when the host is not SchoolOverview, and is -1 when the intent has no "ID"
		/// extra.
		/// </summary>
		private long schoolId;
		
		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
			// Created here, not in OnCreateView, so the same adapter and its items are rebound if
			// the view is rebuilt; it starts with no items and this fragment as its click
			// listener.
			adapter = new FlexibleAdapter(null, this);
		}

		public override void OnActivityCreated(Bundle savedInstanceState) {
			base.OnActivityCreated(savedInstanceState);
			if(Activity is SchoolOverview) {
				schoolId = Activity.Intent.GetLongExtra("ID", -1);
			}
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			base.OnCreateView(inflater, container, savedInstanceState);
			var layout = inflater.Inflate(Resource.Layout.generic_reloadable_table, container, false);
			R = new Binding.generic_reloadable_table(layout);
			R.ReloadableTable.SetItemViewCacheSize(0);
			R.ReloadableTable.SetLayoutManager(new SmoothScrollLinearLayoutManager(Activity));
			R.ReloadableTable.SetAdapter(adapter);
			EmptyViewHelper.Create(adapter, layout.FindViewById<RelativeLayout>(Resource.Id.Empty_View));
			R.ReloadableTable.AddItemDecoration(new FlexibleItemDecoration(Activity).WithDefaultDivider());
			R.ReloadableRefresher.SetColorSchemeResources(Resource.Color.Color_Accent);
			// Refresh blocks on a network call, so the gesture runs it on the thread pool.
			R.ReloadableRefresher.Refresh += (e, i) => Task.Run(Refresh);
			
			return layout;
		}

		public override void OnStart() {
			base.OnStart();
			// Runs on every start, so coming back to this fragment reloads the list.
			Task.Run(Refresh);
		}

		private void Refresh() {
			if(adapter.IsFiltering) {
				// Do not refresh when filtering
				return;
			}

			// Show refresh layout
			Activity.RunOnUiThread(() => {
				if(!R.ReloadableRefresher.Refreshing) {
					R.ReloadableRefresher.Refreshing = true;
				}
			});
			// Anticipate potential exception
			try {
				// Get data from server
				var apiClasses = WebApis.GetClassList(schoolId, Main.Client.Uid, Main.Client.SessionKey);
				// A null result from GetClassList gives null here, and null is what goes on to
				// UpdateDataSet.
				var classes = apiClasses?.Select(x => new SchoolClass(x, false)).ToList();
				// Update UI
				Activity.RunOnUiThread(() => {
					adapter.UpdateDataSet(classes, true);
				});
			} catch(ChatClientException e) {
				Activity.RunOnUiThread(() => {
					Snackbar.Make(R.ReloadableRefresher, e.Message, Snackbar.LengthLong).Show();
				});
			} catch(System.Exception e) {
				// Only unexpected exceptions are reported; ChatClientException messages are shown
				// to the user as they are.
				SentrySdk.CaptureException(e);
				Activity.RunOnUiThread(() => {
					Snackbar.Make(R.ReloadableRefresher, Resource.String.Default_Http_Error, Snackbar.LengthLong).Show();
				});
			}
			// Hide refresh layout
			Activity.RunOnUiThread(() => {
				// Runs after success and after either handled failure, so the spinner never stays
				// on.
				R.ReloadableRefresher.Refreshing = false;
			});
		}

		/// <summary>
		/// Clicks on anything other than a SchoolClass do nothing. The blocking progress dialog
		/// must be dismissed on every path: both answers of the first EnrollClass call and both
		/// catch blocks dismiss it on the UI thread.
		/// </summary>
		public bool OnItemClick(View view, int position) {
			var o = adapter.GetItem(position);
			if(o is SchoolClass item) {
				var progress = new ProgressDialog(Activity);
				progress.SetProgressStyle(ProgressDialogStyle.Spinner);
				progress.SetCancelable(false);
				progress.SetCanceledOnTouchOutside(false);
				progress.SetMessage(GetString(Resource.String.Fragment_School_Class_Asking_Enroll));
				progress.Show();
				// Send join request to server
				Task.Run(delegate() {
					var groupId = item.ChatId;
					try {
						// A false result means the server needs an explicit confirmation, which is
						// sent as EnrollClass(groupId, true) once the user taps Enroll.
						if(!(Main.Client.EnrollClass(groupId))) {
							// Show dialog for user asking if he/she wants to join
							Activity.RunOnUiThread(delegate() {
								// Dismiss progress dialog
								progress.Dismiss();
								new AlertDialog.Builder(Activity)
									.SetCancelable(false)
									.SetIcon(Resource.Drawable.Branding)
									.SetTitle(Resource.String.Fragment_School_Class_Ask_Enroll_Title)
									.SetMessage(Resource.String.Fragment_School_Class_Ask_Enroll_Message)
									.SetPositiveButton(Resource.String.Fragment_School_Class_Enroll, (e, i) => {
										// Runs inside the dialog button callback on the UI thread;
										// a failure other than ChatClientException shows the
										// generic message and is not reported to Sentry.
										try {
											Main.Client.EnrollClass(groupId, true);
											JoinClassChat(groupId);
										} catch(ChatClientException ee) {
											Snackbar.Make(R.ReloadableTable, ee.Message, Snackbar.LengthLong).Show();
										} catch {
											Snackbar.Make(R.ReloadableTable, Resource.String.Default_Http_Error, Snackbar.LengthLong).Show();
										}
									})
									.SetNegativeButton(Resource.String.Cancel, (sender, args) => {
									})
									.Show();
							});
						} else {
							Activity.RunOnUiThread(() => {
								// Dismiss progress dialog
								progress.Dismiss();
							});
							// Can be called from this worker because JoinClassChat posts to the UI
							// thread itself.
							JoinClassChat(groupId);
						}
					} catch(ChatClientException e) {
						Activity.RunOnUiThread(() => {
							progress.Dismiss();
							Snackbar.Make(R.ReloadableTable, e.Message, Snackbar.LengthLong).Show();
						});
					} catch(System.Exception e) {
						SentrySdk.CaptureException(e);
						Activity.RunOnUiThread(() => {
							progress.Dismiss();
							Snackbar.Make(R.ReloadableTable, Resource.String.Default_Http_Error, Snackbar.LengthLong).Show();
						});
					}
				});
			}
			return true;
		}

		/// <summary>
		/// Opens the Chat activity for the group, passing its id as "ID" and UidType.ChatGroup as
		/// an int "Type"; it posts through RunOnUiThread, so any thread may call it.
		/// </summary>
		private void JoinClassChat(long groupId) =>
			Activity.RunOnUiThread(() => 
				Activity.StartActivity(
					new Intent(Activity, typeof(Activities.Chat))
						.PutExtra("ID", groupId)
						.PutExtra("Type", (int)UidType.ChatGroup)
				)
			);

		/// <summary>
		/// The text is wrapped in a Java string for the adapter's filter API. A changed filter is
		/// applied after a 300 ms delay and turns pull-to-refresh off; text that leaves the filter
		/// unchanged turns it back on.
		/// </summary>
		public bool OnQueryTextChange(string newText) {
			var query = new Java.Lang.String(newText);
			if(adapter.HasNewFilter(query)) {
				adapter.SetFilter(query);
				adapter.FilterItems(300);
				R.ReloadableRefresher.Enabled = false;
			} else {
				R.ReloadableRefresher.Enabled = true;
			}
			return true;
		}

		/// <summary>
		/// Submit takes the same path, so submitting text that is already the filter only turns
		/// pull-to-refresh back on.
		/// </summary>
		public bool OnQueryTextSubmit(string query) =>
			OnQueryTextChange(query);
	}

	// This class provides list of teachers
	public class SchoolHierarchyTeachers : Fragment, FlexibleAdapter.IOnItemClickListener, SearchView.IOnQueryTextListener {
		private Binding.generic_reloadable_table R;

		private FlexibleAdapter adapter;

		/// <summary>
		/// Kept as a field, unlike in the classes fragment, which builds its layout manager inline.
		/// </summary>
		private SmoothScrollLinearLayoutManager layoutManager;

		private long schoolId;

		/// <summary>
		/// True only when the current user is among the loaded teachers with the SchoolAdmin flag;
		/// it stays false until a Refresh succeeds, and while false the admin menu items are
		/// hidden.
		/// </summary>
		private bool isAdmin;
		
		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
			adapter = new FlexibleAdapter(null, this);
		}

		public override void OnActivityCreated(Bundle savedInstanceState) {
			base.OnActivityCreated(savedInstanceState);
			if(Activity is SchoolOverview) {
				schoolId = Activity.Intent.GetLongExtra("ID", -1);
			}
		}
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			base.OnCreateView(inflater, container, savedInstanceState);
			var layout = inflater.Inflate(Resource.Layout.generic_reloadable_table, container, false);
			R = new Binding.generic_reloadable_table(layout);
			R.ReloadableTable.SetItemViewCacheSize(0);
			adapter.SetAnimationOnForwardScrolling(true);
			layoutManager = new SmoothScrollLinearLayoutManager(Activity);
			R.ReloadableTable.SetLayoutManager(layoutManager);
			R.ReloadableTable.SetAdapter(adapter);
			EmptyViewHelper.Create(adapter, layout.FindViewById<RelativeLayout>(Resource.Id.Empty_View));
			R.ReloadableRefresher.SetColorSchemeResources(Resource.Color.Color_Accent);
			R.ReloadableRefresher.Refresh += (sender, args) => Task.Run(Refresh);
			R.ReloadableTable.AddItemDecoration(new FlexibleItemDecoration(Activity).WithDefaultDivider());
			return layout;
		}

		public override void OnResume() {
			base.OnResume();
			// Reloads on every resume, so the list is fresh after coming back from the details or
			// chat screens opened from the menu.
			Task.Run(Refresh);
		}
		
		/// <summary>
		/// Returns a Task so PromoteGroupMember can await the reload; elsewhere it is started
		/// through Task.Run.
		/// </summary>
		private async Task Refresh() {
			if(adapter.IsFiltering) {
				// Do not refresh when filtering
				return;
			}
			
			// Show refresh layout
			Activity.RunOnUiThread(() => {
				if(!R.ReloadableRefresher.Refreshing) {
					R.ReloadableRefresher.Refreshing = true;
				}
			});
			// Anticipate potential exception
			try {
				// Get data from server
				var result = await Main.Client.GetSchoolTeachers(schoolId).ConfigureAwait(true);
				// Drops uids at or below MobileConst.ReservedUidRange and puts SchoolAdmin holders
				// first; OrderByDescending sorts true before false and keeps server order within
				// each group.
				var users = result.Where(x => x.Uid > MobileConst.ReservedUidRange).OrderByDescending(x => (x.UserRoleInSchool & UserRoleInSchool.SchoolAdmin) == UserRoleInSchool.SchoolAdmin).Select(x => new MemberResponseItem(x, GetString(Resource.String.Permission_Teacher), GetString(Resource.String.Anonymous))).ToList();
				// Checks the unfiltered result, so the admin test does not depend on the
				// reserved-uid filter above.
				isAdmin = result.Any(x => x.Uid == Main.Client.Uid && (x.UserRoleInSchool & UserRoleInSchool.SchoolAdmin) == UserRoleInSchool.SchoolAdmin);
				// Update UI
				Activity.RunOnUiThread(() => {
					adapter.UpdateDataSet(users, true);
				});
			} catch(ChatClientException e) {
				Activity.RunOnUiThread(() => {
					Snackbar.Make(R.ReloadableRefresher, e.Message, Snackbar.LengthLong).Show();
				});
			} catch(System.Exception e) {
				SentrySdk.CaptureException(e);
				Activity.RunOnUiThread(() => {
					Snackbar.Make(R.ReloadableRefresher, Resource.String.Default_Http_Error, Snackbar.LengthLong).Show();
				});
			}
			// Hide refresh layout
			Activity.RunOnUiThread(() => {
				R.ReloadableRefresher.Refreshing = false;
			});
		}

		public bool OnItemClick(View view, int position) {
			var o = adapter.GetItem(position);
			if(o is MemberResponseItem item) {
				// Create popup menu
				var menu = new PopupMenu(Activity, view);
				menu.MenuInflater.Inflate(Resource.Menu.teacher_actions, menu.Menu);
				// An empty Timestamp on the item selects the grant title here and a promotion at
				// the toggle case below; a non-empty one selects revoke and a demotion.
				menu.Menu.FindItem(Resource.Id.TeacherToggleAdmin).SetTitle(string.IsNullOrEmpty(item.Timestamp) ? Resource.String.Permission_Grant_To : Resource.String.Permission_Revoke_From);
				if(!isAdmin) {
					menu.Menu.FindItem(Resource.Id.TeacherToggleAdmin).SetVisible(false);
					menu.Menu.FindItem(Resource.Id.TeacherRemove).SetVisible(false);
				}
				// The call action is shown only when StatusMessage is exactly 13 characters, for
				// example "123 4567 8901", which CallPhoneNumber turns into tel:+8612345678901.
				if(item.StatusMessage.Length != 13) {
					menu.Menu.FindItem(Resource.Id.TeacherCall).SetVisible(false);
				}
				// Set listener
				menu.MenuItemClick += (sender, args) => {
					switch(args.Item.ItemId) {
						case Resource.Id.TeacherViewDetails:
							// Passes the school id as the voucher, so the details screen knows
							// which school relationship to use.
							StartActivity(new Intent(Activity, typeof(UserInfo))
								.PutExtra("ID", item.UserId)
								.PutExtra("Voucher", schoolId)
								.PutExtra("VoucherType", 2)
							);
							break;
						case Resource.Id.TeacherMessage:
							StartActivity(new Intent(Activity, typeof(Activities.Chat))
								.PutExtra("ID", item.UserId)
								.PutExtra("Type", (int)UidType.User)
								.PutExtra("Voucher", schoolId)
							);
							break;
						case Resource.Id.TeacherCall:
							CallPhoneNumber(item.StatusMessage);
							break;
						case Resource.Id.TeacherToggleAdmin:
							PromoteGroupMember(item.UserId, string.IsNullOrEmpty(item.Timestamp));
							break;
						case Resource.Id.TeacherRemove:
							RemoveTeacher(item.UserId);
							break;
					}
				};
				// The menu is shown through MenuPopupHelper with icons forced on, not through
				// PopupMenu.Show.
				if(menu.Menu.Size() > 0) {
					// Show popup menu
					var popup = new MenuPopupHelper(Activity, (MenuBuilder)menu.Menu, view);
					popup.SetForceShowIcon(true);
					popup.Show();
				}
			}
			// Returns false, unlike the classes fragment, which returns true for every click.
			return false;
		}

		private void RemoveTeacher(long userId) {
			Snackbar.Make(R.ReloadableRefresher, Resource.String.Fragment_School_Teacher_Action_Not_Supported, Snackbar.LengthLong).Show();
		}

		/// <summary>
		/// Runs on the thread pool: it adds or removes the user as a school admin, then awaits
		/// Refresh so the admin-first order and isAdmin reflect the change. Refresh does nothing
		/// while a filter is active. API errors are translated by ErrorHelpers, and other failures
		/// show the generic message without a Sentry report.
		/// </summary>
		private void PromoteGroupMember(long userId, bool isPromotion) {
			Task.Run(async delegate() {
				try {
					if(isPromotion) {
						await Main.Client.AccessPointClient.School.AddAdminAsync(new APIAddSchoolAdmin {
							User_ID = userId,
							School_ID = schoolId
						});
					} else {
						await Main.Client.AccessPointClient.School.RemoveAdminAsync(new APIRemoveSchoolAdmin {
							User_ID = userId,
							School_ID = schoolId
						});
					}
					await Refresh();
				} catch(APICommonException exception) {
					Activity.RunOnUiThread(() => {
						Snackbar.Make(R.ReloadableRefresher, ErrorHelpers.TranslateError(exception), Snackbar.LengthLong).Show();
					});
				} catch(ChatClientException exception) {
					Activity.RunOnUiThread(() => {
						Snackbar.Make(R.ReloadableRefresher, exception.Message, Snackbar.LengthLong).Show();
					});
				} catch {
					Activity.RunOnUiThread(() => {
						Snackbar.Make(R.ReloadableRefresher, Resource.String.Default_Http_Error, Snackbar.LengthLong).Show();
					});
				}
			});
		}

		private void CallPhoneNumber(string number) {
			// Removes every space and puts +86 in front; ActivityHelpers.SafeStartActivity gets
			// the not-supported message to use when the dial intent can't be started.
			var intent = new Intent(Intent.ActionView).SetData(Android.Net.Uri.Parse($"tel:+86{number.Replace(" ", string.Empty, System.StringComparison.OrdinalIgnoreCase)}"));
			ActivityHelpers.SafeStartActivity(Activity, intent, GetString(Resource.String.Default_Phone_Not_Supported));
		}

		public bool OnQueryTextChange(string newText) {
			var query = new Java.Lang.String(newText);
			// Same filter handling as in the classes fragment.
			if(adapter.HasNewFilter(query)) {
				adapter.SetFilter(query);
				adapter.FilterItems(300);
				R.ReloadableRefresher.Enabled = false;
			} else {
				R.ReloadableRefresher.Enabled = true;
			}
			return true;
		}

		public bool OnQueryTextSubmit(string query) =>
			OnQueryTextChange(query);
	}
}
