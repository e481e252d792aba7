/*
 * Gives PreviewVideo a preview_video binding on each SetContentView call and exposes its
 * PlayerView, which is null until one of these overloads has run.
 */
using Android.Views;
using Com.Google.Android.Exoplayer2.UI;

namespace Bellanex.Client.AndroidClient.Activities
{
	public partial class PreviewVideo
	{
		Binding.preview_video layoutBinding;

		public override void SetContentView(View view)
		{
			layoutBinding = new Binding.preview_video(view, null);
			base.SetContentView(view);
		}

		public override void SetContentView(View view, ViewGroup.LayoutParams @params)
		{
			layoutBinding = new Binding.preview_video(view, null);
			base.SetContentView(view, @params);
		}

		public override void SetContentView(int layoutResID)
		{
			// This overload has only a resource id, so it binds to the activity rather than to a
			// view.
			layoutBinding = new Binding.preview_video(this, null);
			base.SetContentView(layoutResID);
		}

		public PlayerView PlayerView => layoutBinding?.PlayerView;
	}
}
