/*
 * Builds the expanded announcement panel shown inside the chat activity. It renders the title and
 * a styled body: an optional purple bold warning for unconfirmed announcements, then the content,
 * then a smaller red sender-and-time line. A background task then loads the responses, marks the
 * announcement read and decides whether the reply button gives way to the hide button. Button
 * handlers acknowledge the announcement, hide it and raise OnCollapse, or open the responses
 * screen. Background results and errors return to the UI thread before any view is touched. If the
 * host is not a chat activity or has no announcement, the host activity is finished.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.Content;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Activities;
using Sentry;
using Color = Android.Graphics.Color;
using Environment = System.Environment;

namespace Bellanex.Client.AndroidClient.Fragments
{
	public class AnnouncementBoard : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// View binding created in OnCreateView; OnActivityCreated relies on the fragment lifecycle
		/// having run OnCreateView first.
		/// </summary>
		private Binding.announcement_expanded R;

		/// <summary>
		/// Filled on a worker thread and read only within that same task.
		/// </summary>
		private List<AnnouncementUserResponse> responses;

		/// <summary>
		/// Raised after the hide button has cleared the expand flag and told the client to hide the
		/// announcement.
		/// </summary>
		public event EventHandler OnCollapse;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			var v = inflater.Inflate(Resource.Layout.announcement_expanded, container, false);

			R = new Binding.announcement_expanded(v);

			return v;
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);

			if (Activity is Activities.Chat chat) //聊天窗口里的公告警示条
			{
				var info = chat.Announcement;

				if (info != null)
				{
					// First guess from the client's own record of our response; the background
					// task may recompute it from fresh server responses.
					var unconfirmed = info.RequiresConfirmation &&
					                  Main.Client.GetSelfResponse(info.ZhihuiID) != ResponseType.Acknowledged;
					var sendername = Main.Client.GetUserDisplayName(info.SenderUid, info.ChatId);
					// Timestamp is read as a Windows file time, in 100-nanosecond ticks since 1601
					// UTC, then shown in local time.
					var dt = DateTime.FromFileTimeUtc(info.Timestamp);
					dt = dt.ToLocalTime();
					var timestring = dt.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture);

					var content = new SpannableStringBuilder(info.Content?.Trim() ?? string.Empty);
					if (content.Length() > 0)
					{
						// Only add the separator when there is content, so an empty body does not
						// begin with blank lines before the sender line.
						content.Append(Environment.NewLine + Environment.NewLine);
					}

					var sender = new SpannableString(GetString(Resource.String.announcement_sender_info,
						sendername,
						timestring));
					sender.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(Context,
							Resource.Color.materialRedLight4))), 0,
						sender.Length(), SpanTypes.InclusiveInclusive);
					sender.SetSpan(new RelativeSizeSpan(0.8f), 0, sender.Length(), SpanTypes.InclusiveInclusive);

					content.Append(sender);

					if (unconfirmed)
					{
						// Both inserts go at index 0, so the warning lands before the newlines,
						// giving: warning, blank line, content, blank line, sender.
						content.Insert(0, Environment.NewLine + Environment.NewLine);

						var warning = new SpannableString(GetString(Resource.String.announcement_warning_unconfirmed));
						warning.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0,
							warning.Length(), SpanTypes.InclusiveInclusive);
						warning.SetSpan(new ForegroundColorSpan(new Color(ContextCompat.GetColor(Context,
								Resource.Color.materialPurple))), 0,
							warning.Length(), SpanTypes.InclusiveInclusive);
						warning.SetSpan(new RelativeSizeSpan(0.8f), 0, warning.Length(), SpanTypes.InclusiveInclusive);

						content.Insert(0, warning);
					}

					R.AnnouncementTitle.Text = info.Title;
					R.AnnouncementBody.TextFormatted = content;

					Task.Run(() =>
					{
						try
						{
							responses = Main.Client.GetAnnouncementResponses(info.ZhihuiID);

							// Senders get neither reply nor hide toggling; the buttons keep the
							// visibility the layout gives them.
							if (Main.Client.Uid == info.SenderUid)
							{
								return; //自己发的话什么按钮都不属于你
							}

							// Find returns null when we have no entry, so the earlier cached value
							// of unconfirmed stands.
							var responsetype = responses.Find(x => x.UserId == Main.Client.Uid)?.ResponseType;
							if (responsetype.HasValue)
							{
								unconfirmed = info.RequiresConfirmation && responsetype != ResponseType.Acknowledged;
								if (responsetype == ResponseType.None) //清除这条布告的蓝点
								{
									Main.Client.MarkAnnouncementRead(info.ZhihuiID);
								}
							}
							// Views may only be changed on the UI thread.
							Activity.RunOnUiThread(() =>
							{
								if (!unconfirmed)
								{
									ToggleReplyButton();
								}
							});
						}
						catch (ChatClientException exception)
						{
							Activity.RunOnUiThread(() =>
							{
								Snackbar.Make(R.ReplyButton, exception.Message, Snackbar.LengthLong).Show();
							});
						}
						catch (Exception ex)
						{
							SentrySdk.CaptureException(ex);
							Activity.RunOnUiThread(() =>
							{
								Snackbar.Make(R.ReplyButton, Resource.String.error_act_confirm_announcement_failed,
									Snackbar.LengthLong).Show();
							});
						}
					});

					R.ReplyButton.Click += (s, e) =>
					{
						Task.Run(() =>
						{
							try
							{
								// Network call kept off the UI thread; the button swap happens
								// only after it succeeds.
								Main.Client.AcknowledgeAnnouncement(info.ZhihuiID);
								Activity.RunOnUiThread(ToggleReplyButton);
							}
							catch (ChatClientException exception)
							{
								Activity.RunOnUiThread(() =>
								{
									Snackbar.Make(R.ReplyButton, exception.Message, Snackbar.LengthLong).Show();
								});
							}
							catch (Exception ex)
							{
								SentrySdk.CaptureException(ex);
								Activity.RunOnUiThread(() =>
								{
									Snackbar.Make(R.ReplyButton, Resource.String.error_act_confirm_announcement_failed,
										Snackbar.LengthLong).Show();
								});
							}
						});
					};

					R.HideButton.Click += (s, e) =>
					{
						// Collapse locally and on the client before notifying listeners, so they
						// see the hidden state.
						info.Expand = 0;
						Main.Client.ToggleAnnouncementVisibility(info.ZhihuiID, false);
						OnCollapse?.Invoke(this, EventArgs.Empty);
					};

					R.ViewResponses.Click += (s, e) =>
					{
						Activity.StartActivity(new Intent(Activity, typeof(AnnouncementResponses))
							.PutExtra(AnnouncementResponses.ExtraAnnouncementId, info.ZhihuiID));
					};

					return;
				}
			}
			Activity.Finish();
		}

		/// <summary>
		/// Once acknowledged, or if no confirmation is needed, reply is replaced by hide.
		/// </summary>
		private void ToggleReplyButton()
		{
			R.ReplyButton.Visibility = ViewStates.Gone;
			R.HideButton.Visibility = ViewStates.Visible;
		}
	}
}
