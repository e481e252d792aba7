/*
 * Previews an image file named by an extra and, on confirm, hands back the path of a copy placed
 * in the cache directory. OnCreate sets the layout, the title and the image. The menu shows only
 * the confirm item, and the up button goes back with no result set.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;

using BumpTech.GlideLib;

using Bellanex.Client.AndroidClient.Utilities;

namespace Bellanex.Client.AndroidClient.Activities
{
	[Activity(Name = "com.bellanex.android.PreviewPhotoActivity", Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait)]
	public class PreviewPhoto : AppCompatActivity
	{
		public const string ExtraFilePath = "FilePath";
		public const string ExtraAsAvatar = "AsAvatar";

		private string path;
		private Binding.preview_picture layoutBinding;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.preview_picture);
			// AsAvatar only picks the title: the profile picture string or the generic preview
			// title.
			UIHelpers.EnableNavigableActionBar(SupportActionBar, Intent.GetBooleanExtra(ExtraAsAvatar, false) ? Resource.String.me_options_profile_picture : Resource.String.preview_image_title);
			path = Intent.GetStringExtra(ExtraFilePath);
			// File.Exists is false for a null path, so a missing extra also takes this error path.
			if (!System.IO.File.Exists(path))
			{
				UIHelpers.ReportUnrecoverableError(this, "Preview called with non-exist file.");
				return;
			}
			Glide.With(this).Load(path).Into(ImageView);
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.confirm_menu, menu);
			// The shared confirm menu also holds a send item, which is hidden here.
			menu.FindItem(Resource.Id.MI_Send).SetVisible(false);
			return true;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:
					OnBackPressed();
					return true;
				case Resource.Id.MI_Confirm:
					// A copy in the cache: the chat deletes a picture once it is uploaded, and the picked file stays the user's
					var copy = System.IO.Path.Combine(CacheDir.AbsolutePath, System.Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(path));
					System.IO.File.Copy(path, copy);
					// The result reuses the FilePath key for the copy's path.
					SetResult(Result.Ok, new Intent().PutExtra(ExtraFilePath, copy));
					Finish();
					return true;
				default:
					return false;
			}
		}

		#region Layout

		public override void SetContentView(View view)
		{
			layoutBinding = new Binding.preview_picture(view, null);
			base.SetContentView(view);
		}

		public override void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			layoutBinding = new Binding.preview_picture(view, null);
			base.SetContentView(view, @params);
		}

		public override void SetContentView(int layoutResID)
		{
			layoutBinding = new Binding.preview_picture(this, null);
			base.SetContentView(layoutResID);
		}

		public AppCompatImageView ImageView => layoutBinding?.ImageView;

		#endregion
	}
}
