/*
 * Shows the announcement board preview by inflating its layout. The fragment has no other
 * behaviour.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using FendaVik.FlexibleAdapter.Items;
using Debug = System.Diagnostics.Debug;
using Android.Text;
using Android.Text.Style;
using Color = Android.Graphics.Color;

namespace Bellanex.Client.AndroidClient.Fragments
{
	public class AnnouncementBoardPreview : Android.Support.V4.App.Fragment
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			// Passing false for attachToRoot leaves the container alone, because the fragment
			// manager adds the returned view itself.
			return inflater.Inflate(Resource.Layout.announcement_board_preview, container, false);
		}
	}
}
