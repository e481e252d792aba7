/*
 * Marks a run of text as a user link. Clicking it opens the UserInfo activity for that user, and
 * also passes voucher extras when the span was built with a voucher type.
 */
using Android.Content;
using Android.Text.Style;
using Android.Views;
using Bellanex.Client.AndroidClient.Activities;
using Bellanex.Interfaces;

namespace Bellanex.Client.AndroidClient.Spannables
{
	internal class ClickableUserSpan : ClickableSpan
	{
		public long UserId { get; }
		public long Voucher { get; }
		public UidType? VoucherType { get; }

		/// <summary>
		/// Without a voucher, Voucher is -1 and VoucherType is null, so OnClick adds only the "ID"
		/// extra.
		/// </summary>
		public ClickableUserSpan(long uid)
		{
			UserId = uid;
			Voucher = -1;
			VoucherType = null;
		}

		public ClickableUserSpan(long uid, long voucher, UidType voucherType)
		{
			UserId = uid;
			Voucher = voucher;
			VoucherType = voucherType;
		}

		public override void OnClick(View widget)
		{
			var context = widget.Context;
			var intent = new Intent(context, typeof(UserInfo)).PutExtra("ID", UserId);
			if (VoucherType != null)
			{
				intent.PutExtra("Voucher", Voucher)
					.PutExtra("VoucherType", (int)VoucherType);
			}
			context.StartActivity(intent);
		}
	}
}
