/*
 * Shows a preview of a picture whose path comes from the host ScratchPad activity, and lets the
 * user retake, cancel or confirm it. OnCreateView binds the layout and wires retake and cancel.
 * OnActivityCreated then reads the path, loads the image with Glide and wires confirm. Cancel and
 * confirm each set the activity result and finish the activity.
 */
using System;
using System.IO;

using Android.OS;
using Android.App;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Content.PM;
using Android.Support.V4.App;

using Xamarin.Android;
using BumpTech.GlideLib;

using Bellanex.Client.AndroidClient;
using Bellanex.Client.AndroidClient.Activities;

using Fragment = Android.Support.V4.App.Fragment;

namespace Bellanex.Client.AndroidClient.Fragments {
	public class ScratchPadPicture : Fragment {

		/// <summary>
		/// Set in OnCreateView; the later callbacks use it, so they rely on that call having run
		/// first.
		/// </summary>
		internal Binding.picture_scratch_pad R;

		private string _path;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			var layout = inflater.Inflate(Resource.Layout.picture_scratch_pad, container, false);

			R = new Binding.picture_scratch_pad(layout);
			// Add listeners
			R.RetakeButton.Click += OnRetakeClicked;
			R.CancelButton.Click += OnCancelClicked;

			return layout;
		}

		private void OnRetakeClicked(object sender, EventArgs e) {
			// Under any other host activity, retake does nothing.
			if(Activity is ScratchPad activity) {
				activity.Continue();
			}
		}

		public override void OnActivityCreated(Bundle savedInstanceState) {
			base.OnActivityCreated(savedInstanceState);
			// Outside a ScratchPad host the preview stays empty and the confirm button is never
			// wired.
			if(Activity is ScratchPad activity) {
				_path = activity.Path;
				// Show image
				Glide.With(Activity).Load(_path).Into(R.ImagePreview);
				// Add listener
				R.ConfirmButton.Click += OnConfirmClicked;
			}
		}

		private void OnCancelClicked(object sender, EventArgs e) {
			Activity.SetResult(Result.Canceled);
			Activity.Finish();
		}

		private void OnConfirmClicked(object sender, EventArgs e) {
			// Return picture path as result
			Activity.SetResult(Result.Ok, new Intent().PutExtra("Path", _path));
			Activity.Finish();
		}
		
		public override void OnDestroy() {
			// Remove listener
			R.RetakeButton.Click -= OnRetakeClicked;
			R.ConfirmButton.Click -= OnConfirmClicked;
			// Continue execution
			base.OnDestroy();
		}
	}
}
