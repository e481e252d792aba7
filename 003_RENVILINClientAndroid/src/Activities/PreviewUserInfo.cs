/*
 * Shows a pending contact request from another user, with avatar, nickname, name, request time and
 * message, and offers one option to accept it. OnCreate needs the user id, timestamp, message and
 * request id extras and a cached entry for that user. If any of these is missing it reports an
 * unrecoverable error. Accepting calls the web API on a worker thread with the stored ids and the
 * client's session. On success it shows a toast and closes; on failure it shows a snackbar.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Items;
using Bellanex.ChatClient;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Sentry;
using BumpTech.GlideLib;
using BumpTech.GlideLib.Requests;
using BumpTech.GlideLib.Load.Resources.Bitmap;

using static Binding.user_info_preview;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Name = "com.bellanex.android.PreviewUserActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
	public partial class PreviewUserInfo : AppCompatActivity, FlexibleAdapter.IOnItemClickListener
	{
		public const string ExtraUserID = "UID";
		public const string ExtraRequestId = "RequestID";
		public const string ExtraTimestamp = "Timestamp";
		public const string ExtraMessage = "RequestMessage";

		private long _userId;
		private long _requestId;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.new_connection);
			SetContentView(Resource.Layout.user_info_preview);

			// A null Intent or a missing extra both give -1, which fails the check below.
			_userId = Intent?.GetLongExtra(ExtraUserID, -1) ?? -1;
			// _requestId is assigned inside the condition, so it is set only after the user id,
			// timestamp and message have all been found.
			if (_userId != -1 && Intent?.GetStringExtra(ExtraTimestamp) is string timestamp &&
				Intent?.GetStringExtra(ExtraMessage) is string message &&
				(_requestId = Intent?.GetLongExtra(ExtraRequestId, -1) ?? -1) != -1)
			{
				var user = Main.Client.GetUserInfoFromLocalCache(_userId);
				if (user == null)
				{
					UIHelpers.ReportUnrecoverableError(this, "Preview User activity was given unrecognized user ID.");
					return;
				}
				// The placeholder drawable is tinted white before Glide shows it during loading.
				var placeholder = UIHelpers.TintVectorDrawable(ProfilePicture.Context, Resource.Drawable.cast_album_art_placholder, Resource.Color.colorWhite);
				Glide.With(this).Load(user.AvatarUri)
					.Apply(
						new RequestOptions()
						.Transforms(new CenterCrop(), new BumpTech.GlideLib.Load.Resources.Bitmap.RoundedCorners(10))
						.Placeholder(placeholder)
					)
					.Into(ProfilePicture);
				// Fallback strings are used when the cached user has no display name or name.
				ProfileNickname.Text = user.DisplayName ?? GetString(Resource.String.nickname_fallback);
				ProfileMobile.Text = user.Name ?? GetString(Resource.String.phone_number_fallback);
				// The timestamp and message fill the format arguments of the request message
				// string.
				FriendRequestMessage.Text = GetString(Resource.String.user_request_message, timestamp, message);

				// The accept item is the only entry, so it sits at position 0.
				var adapter = new FlexibleAdapter(new List<IFlexible> {
					new ExtraItem(Resource.Drawable.ic_person_add_24dp, Resource.Color.colorPrimary, GetString(Resource.String.accept), AgreeRequestCallback)
				}, this);
				OptionsList.SetLayoutManager(new FendaVik.FlexibleAdapter.Common.SmoothScrollLinearLayoutManager(this));
				OptionsList.SetAdapter(adapter);
				OptionsList.AddItemDecoration(new FendaVik.FlexibleAdapter.Common.FlexibleItemDecoration(this).WithDefaultDivider());
			}
			else
				UIHelpers.ReportUnrecoverableError(this, "Preview User activity wasn't given required extras.");
		}

		/// <summary>
		/// Matches the accept item's list position, since OnItemClick switches on position;
		/// inserting an item before it would shift it.
		/// </summary>
		public const int AgreeRequestCallback = 0;
		public bool OnItemClick(View view, int position)
		{
			switch (position)
			{
				case AgreeRequestCallback:
					// The web call is kept off the UI thread; every UI update inside goes through
					// RunOnUiThread.
					Task.Run(() =>
					{
						try
						{
							WebApis.AgreeAddContact(_userId, _requestId, Main.Client.Uid, Main.Client.SessionKey);
							RunOnUiThread(() =>
							{
								// The toast names the user by the nickname text already shown,
								// which may be the fallback string.
								Toast.MakeText(this, GetString(Resource.String.agree_friend_request_confirmation_message, ProfileNickname.Text), ToastLength.Long).Show();
								Finish();
							});
						}
						catch (ChatClientException ex)
						{
							// Client errors show their own message; other exceptions go to Sentry
							// and show a generic bad-response message.
							RunOnUiThread(() => Snackbar.Make(OptionsList, ex.Message, Snackbar.LengthLong).Show());
						}
						catch (System.Exception ex)
						{
							SentrySdk.CaptureException(ex);
							RunOnUiThread(() => Snackbar.Make(OptionsList, Resource.String.api_error_bad_response, Snackbar.LengthLong).Show());
						}
					});
					break;
			}
			return false;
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
	}
}
