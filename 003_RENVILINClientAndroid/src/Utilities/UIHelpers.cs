/*
 * Shared UI helpers for activities and fragments: tinted vector icons, avatar and name binding
 * from the client's local caches, keyboard, action bar, file picker, error reporting and screen
 * brightness. Avatars load through Glide with a center crop, 10-pixel rounded corners and a tinted
 * vector icon as placeholder. The same icon is set directly when no avatar is known. Name binding
 * falls back to localized "unknown" strings when a cache lookup gives null.
 */
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Support.Graphics.Drawable;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using BumpTech.GlideLib;
using BumpTech.GlideLib.Load;
using BumpTech.GlideLib.Load.Resources.Bitmap;
using BumpTech.GlideLib.Requests;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.ChatClient.VM;
using Bellanex.Interfaces;
using Java.Util.Regex;
using NBSP.MaterialFilePicker;
using Sentry;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace Bellanex.Client.AndroidClient.Utilities
{
	using Client = Bellanex.Client.AndroidClient;

	public static class UIHelpers
	{
		/// <summary>
		/// Resolves the color resource through ContextCompat, which works across API levels, and
		/// wraps the packed ARGB int as a Color.
		/// </summary>
		public static Color ColorFromResource(this Context context, int resourceId)
			=> new Android.Graphics.Color(ContextCompat.GetColor(context, resourceId));

		public static Drawable TintVectorDrawable(Context context, int drawableId, int colorId)
		{
			// Mutate gives this drawable its own state, so tinting it does not change other
			// drawables loaded from the same resource. Wrap makes SetTint work on older API
			// levels.
			var drawable = VectorDrawableCompat.Create(context.Resources, drawableId, null).Mutate();
			var wrappedDrawable = DrawableCompat.Wrap(drawable);
			DrawableCompat.SetTint(wrappedDrawable, ColorFromResource(context, colorId));
			return wrappedDrawable;
		}

		/// <summary>
		/// From KitKat on, it prefers the default SMS app's main entry. If no default is set, or on
		/// older versions, it falls back to an intent for the generic SMS/MMS MIME type.
		/// </summary>
		public static void OpenMessagesApp(AppCompatActivity activity)
		{
			Intent intent;
			if (OSHelpers.IsSystemVersionAtLeast(BuildVersionCodes.Kitkat))
			{
				var packageName = Telephony.Sms.GetDefaultSmsPackage(activity);
				if (packageName != null)
					intent = new Intent(Intent.ActionMain).SetPackage(packageName);
				else
					intent = new Intent(Intent.ActionMain)
						.AddCategory(Intent.CategoryDefault)
						.SetType("vnd.android-dir/mms-sms");
			}
			else
			{
				intent = new Intent(Intent.ActionMain)
					.AddCategory(Intent.CategoryDefault)
					.SetType("vnd.android-dir/mms-sms");
			}
			// The intent is started only when some activity resolves it, which avoids an
			// ActivityNotFoundException. If none does, the call does nothing.
			if (activity.PackageManager.QueryIntentActivities(intent, PackageInfoFlags.MatchDefaultOnly).Count > 0)
				activity.StartActivity(intent);
		}

		public static void HideKeyboard(AppCompatActivity activity)
		{
			var manager = activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
			if (manager == null)
				return;
			// With nothing focused, a new View stands in, so there is always a view to take the
			// window token from and to clear.
			var view = activity.CurrentFocus ?? new View(activity);
			manager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
			view.ClearFocus();
		}

		/// <summary>
		/// Fills the user_profile card from the cached profile. Negative uids leave the card
		/// untouched.
		/// </summary>
		public static void PopulateProfileCard(long uid, CardView card)
		{
			if (uid < 0)
				return;
			var profile = AndroidClient.Main.Client.GetUserInfoFromLocalCache(uid);
			var binding = new Binding.user_profile(card);
			// A zero Uid or an empty avatar means there is no image to load, so the tinted default
			// icon is shown instead.
			if (profile.Uid == default(long) || string.IsNullOrEmpty(profile.AvatarUri))
				binding.ProfileIcon.SetImageDrawable(TintVectorDrawable(binding.ProfileIcon.Context, Resource.Drawable.icon_profile_circle, Resource.Color.evviriaWhite));
			else
			{
				var placeholder = TintVectorDrawable(binding.ProfileIcon.Context, Resource.Drawable.icon_profile_circle, Resource.Color.evviriaWhite);
				Glide.With(binding.ProfileIcon.Context)
					.Load(profile.AvatarUri)
					.Apply(new RequestOptions()
					.Transform(new MultiTransformation(new CenterCrop(), new RoundedCorners(10)))
					.Placeholder(placeholder))
					.Into(binding.ProfileIcon);
			}
			// The nickname line is set only when an original display name exists. With a remark
			// name, the original name is appended through a format string, so both names show.
			if (!string.IsNullOrEmpty(profile.OriginalDisplayName))
			{
				binding.ProfileNickname.Text = profile.DisplayName;
				if (profile.IsthereRemarkName)
				{
					binding.ProfileNickname.Text += binding.ProfileNickname.Context.GetString(Resource.String.user_profile_username,
						profile.OriginalDisplayName);
				}
			}
			// An empty Name leaves whatever text the view already had.
			if (!string.IsNullOrEmpty(profile.Name))
				binding.ProfileUsername.Text = profile.Name;
		}

		/// <summary>
		/// The placeholder is the user icon for UidType.User and the group icon for every other
		/// type.
		/// </summary>
		public static void SetProfileInfo(UidType type, string remote, AppCompatImageView imageView)
		{
			var drawable = type == UidType.User
				? TintVectorDrawable(imageView.Context, Resource.Drawable.icon_profile_circle, Resource.Color.evviriaWhite)
				: TintVectorDrawable(imageView.Context, Resource.Drawable.icon_group_circle, Resource.Color.evviriaWhite);
			Glide.With(imageView.Context)
				.Load(remote)
				.Apply(new RequestOptions()
				.Transform(new MultiTransformation(new CenterCrop(), new RoundedCorners(10)))
				.Placeholder(drawable))
				.Into(imageView);
		}

		/// <summary>
		/// Binds the avatar, and the name when textView is given, for one chat entry. For users and
		/// groups, a missing cache entry or avatar throws InvalidOperationException so control
		/// passes to the catch, which shows the default icon. Any other failure lands there too.
		/// </summary>
		public static void SetProfileInfo(long id, UidType type, AppCompatImageView imageView, AppCompatTextView textView = null)
		{
			switch (type)
			{
				case UidType.User:
					try
					{
						var profile = AndroidClient.Main.Client.GetUserInfoFromLocalCache(id);
						if (string.IsNullOrEmpty(profile?.AvatarUri))
							throw new System.InvalidOperationException();
						if (imageView != null)
						{
							var placeholder = TintVectorDrawable(imageView.Context, Resource.Drawable.icon_profile_circle, Resource.Color.evviriaWhite);
							Glide.With(imageView.Context)
								.Load(profile.AvatarUri)
								.Apply(new RequestOptions()
									.Transform(new MultiTransformation(new CenterCrop(), new RoundedCorners(10)))
									.Placeholder(placeholder))
								.Into(imageView);
						}
						if (textView != null)
							textView.Text = profile.DisplayName ?? textView.Context.GetString(Resource.String.chatlist_unknown_person);
					}
					catch
					{
						// The ?. skips the whole call, including the read of imageView.Context,
						// when imageView is null. The name then comes from SetProfileNickname,
						// which handles a missing profile.
						imageView?.SetImageDrawable(TintVectorDrawable(imageView.Context, Resource.Drawable.icon_profile_circle, Resource.Color.evviriaWhite));
						if (textView != null) SetProfileNickname(id, type, textView);
					}
					break;

				case UidType.ChatGroup:
					try
					{
						var chatGroup = AndroidClient.Main.Client.GetChatGroupInfoFromLocalCache(id);
						if (string.IsNullOrEmpty(chatGroup?.Avatar))
							throw new System.InvalidOperationException();
						if (imageView != null)
						{
							var placeholder = TintVectorDrawable(imageView.Context, Resource.Drawable.icon_group_circle, Resource.Color.evviriaWhite);
							Glide.With(imageView.Context)
								.Load(chatGroup.Avatar)
								.Apply(new RequestOptions()
									.Transform(new MultiTransformation(new CenterCrop(), new RoundedCorners(10)))
									.Placeholder(placeholder))
								.Into(imageView);
						}
						if (textView != null)
							textView.Text = chatGroup.Name ?? textView.Context.GetString(Resource.String.chatlist_unknown_group);
					}
					catch
					{
						// Unlike the user branch, a group failure leaves textView unchanged.
						imageView?.SetImageDrawable(TintVectorDrawable(imageView.Context, Resource.Drawable.icon_group_circle, Resource.Color.evviriaWhite));
					}
					break;

				// History and FileTransfer get fixed icons and never touch textView.
				case UidType.History:
					imageView?.SetImageDrawable(TintVectorDrawable(imageView.Context, Resource.Drawable.icon_history_circle, Resource.Color.evviriaWhite));
					break;

				case UidType.FileTransfer:
					imageView?.SetImageDrawable(TintVectorDrawable(imageView.Context, Resource.Drawable.icon_filetransfer_circle, Resource.Color.evviriaWhite));
					break;

				// Announcements reuse the chat group's avatar with a blue-tinted placeholder. The
				// fallback icon is tinted white, and no text is set here.
				case UidType.Announcement:
					try
					{
						var chatGroup = AndroidClient.Main.Client.GetChatGroupInfoFromLocalCache(id);
						if (chatGroup == null || string.IsNullOrEmpty(chatGroup.Avatar))
							throw new System.InvalidOperationException();
						if (imageView != null)
						{
							var placeholder = TintVectorDrawable(imageView.Context, Resource.Drawable.icon_announce_circle, Resource.Color.evviriaBlue);
							Glide.With(imageView.Context)
								.Load(chatGroup.Avatar)
								.Apply(new RequestOptions()
									.Transform(new MultiTransformation(new CenterCrop(), new RoundedCorners(10)))
									.Placeholder(placeholder))
								.Into(imageView);
						}
					}
					catch
					{
						imageView?.SetImageDrawable(TintVectorDrawable(imageView.Context, Resource.Drawable.icon_announce_circle, Resource.Color.evviriaWhite));
					}
					break;
			}
		}

		/// <summary>
		/// Sets the title for one chat entry from the local caches, using a localized unknown-name
		/// string when a lookup gives null. History, FileTransfer and unlisted types leave the text
		/// as it was.
		/// </summary>
		public static void SetProfileNickname(long id, UidType type, AppCompatTextView view)
		{
			switch (type)
			{
				case UidType.User:
					var profile = AndroidClient.Main.Client.GetUserInfoFromLocalCache(id);
					view.Text = profile?.DisplayName ?? view.Context.GetString(Resource.String.chatlist_unknown_person);
					break;

				case UidType.ChatGroup:
					var chatGroup = AndroidClient.Main.Client.GetChatGroupInfoFromLocalCache(id);
					view.Text = chatGroup?.Name ?? view.Context.GetString(Resource.String.chatlist_unknown_group);
					break;

				case UidType.History:
				case UidType.FileTransfer:
					break;

				case UidType.Announcement:
					// Announcements are looked up by chat id and show the announcement title.
					var announce = AndroidClient.Main.Client.GetAnnouncementByChatId(id);
					view.Text = announce?.Title ?? view.Context.GetString(Resource.String.chatlist_unknown_announce);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Binds a user as the type-based overload does. Then, when sessionId differs from userId,
		/// it replaces the name with the user's nickname in that session's group, if one is set.
		/// </summary>
		public static void SetProfileInfo(long userId, long sessionId, AppCompatImageView imageView, AppCompatTextView textView = null)
		{
			SetProfileInfo(userId, UidType.User, imageView, textView);
			if (userId == sessionId) return;
			var member = AndroidClient.Main.Client.GetGroupMemberInfo(sessionId, userId);
			if (!string.IsNullOrEmpty(member?.Nickname) && textView != null)
				textView.Text = member.Nickname;
		}

		/// <summary>
		/// Uses the same lookup and fallback as the User case of SetProfileNickname.
		/// </summary>
		public static void SetProfileUsername(long id, AppCompatTextView view)
		{
			var profile = AndroidClient.Main.Client.GetUserInfoFromLocalCache(id);
			view.Text = profile?.DisplayName ?? view.Context.GetString(Resource.String.chatlist_unknown_person);
		}

		/// <summary>
		/// Sets the title and enables the home button, shown as an up arrow.
		/// </summary>
		public static void EnableNavigableActionBar(this ActionBar actionBar, int stringResource)
		{
			actionBar.SetTitle(stringResource);
			actionBar.SetHomeButtonEnabled(true);
			actionBar.SetDisplayHomeAsUpEnabled(true);
		}

		/// <summary>
		/// Sends the message, prefixed with the activity's class name, to Sentry at Error level,
		/// then shows a toast and finishes the activity. The UI work is posted through
		/// RunOnUiThread, so this may be called from any thread.
		/// </summary>
		public static void ReportUnrecoverableError(this Android.Support.V4.App.FragmentActivity activity, string error)
		{
			SentrySdk.CaptureMessage($"{activity.LocalClassName}: {error}", Sentry.Protocol.SentryLevel.Error);
			activity.RunOnUiThread(() =>
			{
				Android.Widget.Toast.MakeText(activity, Resource.String.error_affect_startup, Android.Widget.ToastLength.Long).Show();
				activity.Finish();
			});
		}

		public static void ShowFilePicker(AppCompatActivity activity, int callbackCode, string filterRegex)
		{
			// One directory comes back per storage volume. If none come back, storage can't be
			// used, so an error dialog is shown and no picker starts.
			var externalDirs = ContextCompat.GetExternalFilesDirs(activity, null);
			if (externalDirs.Length == 0)
			{
				new AlertDialog.Builder(activity)
					.SetCancelable(false)
					.SetTitle(Resource.String.error_has_occured)
					.SetMessage(Resource.String.error_storage_access)
					.SetPositiveButton(Resource.String.dialog_continue, (e, i) => { })
					.Show();
				return;
			}
			// callbackCode is the request code the picked file comes back under. An invalid
			// filterRegex makes Pattern.Compile throw, and the catch reports that to Sentry before
			// showing an error dialog.
			try
			{
				// With a single volume the picker opens at its default root. With more than one it
				// starts at "/storage" so the other volumes can be browsed too.
				if (externalDirs.Length == 1)
				{
					new MaterialFilePicker()
						.WithActivity(activity)
						.WithRequestCode(callbackCode)
						.WithFilter(Pattern.Compile(filterRegex))
						.WithHiddenFiles(false)
						.WithCloseMenu(true)
						.Start();
				}
				else
				{
					new MaterialFilePicker()
						.WithActivity(activity)
						.WithRequestCode(callbackCode)
						.WithFilter(Pattern.Compile(filterRegex))
						.WithRootPath("/storage")
						.WithHiddenFiles(false)
						.WithCloseMenu(true)
						.Start();
				}
			}
			catch (System.Exception e)
			{
				SentrySdk.CaptureException(e);
				new AlertDialog.Builder(activity)
					.SetCancelable(false)
					.SetTitle(Resource.String.error_has_occured)
					.SetMessage(Resource.String.error_affect_startup)
					.SetPositiveButton(Resource.String.dialog_continue, (i, j) => { })
					.Show();
				return;
			}
		}

		/// <summary>
		/// Follows the same flow as the activity overload, but attaches the picker to the fragment,
		/// so the result goes to the fragment.
		/// </summary>
		public static void ShowFilePicker(Android.Support.V4.App.Fragment fragment, int callbackCode, string filterRegex)
		{
			var externalDirs = ContextCompat.GetExternalFilesDirs(fragment.Context, null);
			if (externalDirs.Length == 0)
			{
				new AlertDialog.Builder(fragment.Context)
					.SetCancelable(false)
					.SetTitle(Resource.String.error_has_occured)
					.SetMessage(Resource.String.error_storage_access)
					.SetPositiveButton(Resource.String.dialog_continue, (e, i) => { })
					.Show();
				return;
			}
			try
			{
				if (externalDirs.Length == 1)
				{
					new MaterialFilePicker()
						.WithSupportFragment(fragment)
						.WithRequestCode(callbackCode)
						.WithFilter(Pattern.Compile(filterRegex))
						.WithHiddenFiles(false)
						.WithCloseMenu(true)
						.Start();
				}
				else
				{
					new MaterialFilePicker()
						.WithSupportFragment(fragment)
						.WithRequestCode(callbackCode)
						.WithFilter(Pattern.Compile(filterRegex))
						.WithRootPath("/storage")
						.WithHiddenFiles(false)
						.WithCloseMenu(true)
						.Start();
				}
			}
			catch (System.Exception e)
			{
				SentrySdk.CaptureException(e);
				new AlertDialog.Builder(fragment.Context)
					.SetCancelable(false)
					.SetTitle(Resource.String.error_has_occured)
					.SetMessage(Resource.String.error_affect_startup)
					.SetPositiveButton(Resource.String.dialog_continue, (i, j) => { })
					.Show();
				return;
			}
		}

		/// <summary>
		/// A non-cancelable notice whose only button just closes it.
		/// </summary>
		public static void ShowStorageAccessWarning(Context context)
		{
			new AlertDialog.Builder(context)
				.SetCancelable(false)
				.SetTitle(Resource.String.dialog_known)
				.SetMessage(Resource.String.dialog_other_storage_access)
				.SetPositiveButton(Resource.String.dialog_i_understand, (e, i) => { })
				.Show();
		}

		/// <summary>
		/// Copies the current window attributes, sets brightness to 1.0 (full) and assigns them
		/// back, because the change only takes effect when Window.Attributes is set again.
		/// </summary>
		public static void MaximumBrightness(Android.App.Activity activity)
		{
			var window = activity.Window;
			var layoutParams = new WindowManagerLayoutParams();
			layoutParams.CopyFrom(window.Attributes);
			layoutParams.ScreenBrightness = 1.0f;
			window.Attributes = layoutParams;
		}

		public static void RestoreBrightness(Android.App.Activity activity)
		{
			var window = activity.Window;
			var layoutParams = new WindowManagerLayoutParams();
			layoutParams.CopyFrom(window.Attributes);
			// BrightnessOverrideNone hands brightness back to the user's system setting.
			layoutParams.ScreenBrightness = WindowManagerLayoutParams.BrightnessOverrideNone;
			window.Attributes = layoutParams;
		}
	}
}
