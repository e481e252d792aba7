/*
 * Runs one conversation, with a user or a group, as a bottom-anchored message list plus a reply
 * bar for text, mentions, media, voice, files and announcements. OnCreate reads the session from
 * the intent, wires the list, editor and emoji popup and subscribes to client events; OnResume and
 * most events rebuild the list on a worker thread through RefreshAsync and MessageProjector. Every
 * send prepares an item with the client, inserts it at position 0 on the UI thread, then posts it.
 * The mentions counter decides plain versus JSON text, and pendingMessage carries a forwarded
 * payload across the recipient picker.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.View.Menu;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;

using Bellanex.Client.AndroidClient.Fragments;
using Bellanex.Client.AndroidClient.FlexibleAdapterItems;
using Bellanex.Client.AndroidClient.Implementations;
using Bellanex.Client.AndroidClient.Models;
using Bellanex.Client.AndroidClient.Spannables;
using Bellanex.Client.AndroidClient.Utilities;
using Bellanex.Client.AndroidClient.Notifications;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using Bellanex.Client.AndroidClient.Callbacks;
using Bellanex.Interfaces;
using FendaVik.FlexibleAdapter;
using FendaVik.FlexibleAdapter.Common;
using FendaVik.FlexibleAdapter.Items;
using ImageWatcher.Xamarin;
using Newtonsoft.Json;
using Sentry;
using Sentry.Protocol;
using Com.Vanniktech.Emoji;
using Com.Vanniktech.Emoji.Listeners;
using static ImageWatcher.Xamarin.ImageWatcher;
using static Android.Support.V7.Widget.PopupMenu;
using static Android.Text.Style.ClickableSpan;
using static FendaVik.FlexibleAdapter.FlexibleAdapter;
using static Android.Views.View;

using AlertDialog = Android.Support.V7.App.AlertDialog;
using ClipboardManager = Android.Content.ClipboardManager;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using Path = System.IO.Path;
using PopupMenu = Android.Support.V7.Widget.PopupMenu;
using Recipient = Bellanex.Client.AndroidClient.Models.Recipient;
using ShareActionProvider = Android.Support.V7.Widget.ShareActionProvider;
using Uri = Android.Net.Uri;

namespace Bellanex.Client.AndroidClient.Activities
{
	/// <summary>
	/// Activity for two-way messaging.
	/// </summary>
	[Activity(Label = "@string/app_name", ScreenOrientation = ScreenOrientation.Portrait, ParentActivity = typeof(Dashboard), Name = "com.bellanex.android.ChatActivity")]
	[MetaData("android.support.PARENT_ACTIVITY", Value = "com.bellanex.android.DashboardActivity")]
	public partial class Chat : AppCompatActivity, IOnLayoutChangeListener, IOnItemClickListener, IOnPictureLongPressListener, IOnEmojiPopupShownListener, IOnEmojiPopupDismissListener, IOnSoftKeyboardOpenListener, IOnSoftKeyboardCloseListener
	{
		/// <summary>
		/// Intent extra for the UID of the session.
		/// </summary>
		public const string ExtraSessionId = "ID";
		/// <summary>
		/// Intent extra for the type of the session.
		/// </summary>
		public const string ExtraSessionType = "Type";
		/// <summary>
		/// Intent extra for the UID of the voucher.
		/// </summary>
		public const string ExtraVoucherId = "Voucher";
		/// <summary>
		/// Intent extra for the Announcement.
		/// </summary>
		public const string ExtraAnnouncement = "Announcement";
		/// <summary>
		/// Intent extra for the predefined Chat reply.
		/// </summary>
		public const string ExtraPresetReply = "Reply";
		/// <summary>
		/// Intent extra indicating whether to show the recipient in the chat message for the UI.
		/// </summary>
		public const string ExtraSenderVisibility = "ShowSender";

		/// <summary>
		/// Request codes for StartActivityForResult, each handled by one case in OnActivityResult;
		/// they only need to differ from each other. ClearHistoryCallback serves both the user and
		/// group info screens, and an OK result from either closes this chat.
		/// </summary>
		const int ClearHistoryCallback = 0;
		const int ForwardMessageCallback = 1;
		const int RichTextEditorCallback = 2;
		const int CameraCallback = 5;
		const int FilePickerCallback = 6;
		const int PostAnnouncementCallback = 7;
		const int MentionUserCallback = 8;
		const int MediaPickerCallback = 9;
		const int UploadPhotoCallback = 10;
		const int UploadVideoCallback = 11;

		/// <summary>
		/// UI Control holding the Chat messages list.
		/// </summary>
		Binding.generic_reloadable_table Messages;

		/// <summary>
		/// UI Control holding the Chat reply mechanism
		/// </summary>
		Binding.reply_bar ReplyBar;

		/// <summary>
		/// Instance of the flexible adapter.
		/// </summary>
		FlexibleAdapter adapter;

		/// <summary>
		/// Instance of the layout manager.
		/// </summary>
		SmoothScrollLinearLayoutManager layoutManager;

		/// <summary>
		/// The emoji keyboard holder instance.
		/// </summary>
		EmojiPopup emojiKeyboard;

		/// <summary>
		/// Image viewer instance.
		/// </summary>
		ImageWatcherHelper imageWatcher;

		/// <summary>
		/// Reference to the Announcement if any.
		/// </summary>
		public ZhihuiInfo Announcement { get; private set; }

		/// <summary>
		/// sessionId must be positive and is the key for every client call here. voucher starts
		/// from the intent extra, -1 when absent, may be replaced by the user's RouteBy in
		/// RetrieveSession, and is sent as 0 whenever it is still -1.
		/// </summary>
		long sessionId, voucher;
		/// <summary>
		/// Read from the intent as an int that must fit in a byte; it is cast to HomeItemType when
		/// marking the session read and compared as an int with event payloads.
		/// </summary>
		UidType sessionType;

		/// <summary>
		/// Serialized payload picked by a Forward action on a long-pressed message, with its
		/// message type below; BatchForwardMessages posts it to each chosen recipient and then
		/// resets it to null, and null means there is nothing to forward.
		/// </summary>
		string pendingMessage;
		CompositedMessageType pendingMessageType;

		/// <summary>
		/// Whether received items show the sender's name; only OnResume sets it, from the group's
		/// ShowName being 1, so user sessions keep false.
		/// </summary>
		bool showSender;

		/// <summary>
		/// Mention spans found in a range about to be deleted, captured before the edit and
		/// detached after it; null when nothing is pending.
		/// </summary>
		List<CharacterStyle> spans;

		/// <summary>
		/// Count of mention spans currently in the editor. Above zero, sends and drafts go out as
		/// MessagePlainTextWithAt JSON instead of plain text; it rises per inserted mention, falls
		/// per detached span and is reset from a restored draft.
		/// </summary>
		int mentions;

		/// <summary>
		/// Set when a non-empty draft is restored so that the editor's next change cannot open the
		/// member picker; the after-change handler clears it.
		/// </summary>
		bool hasPresetMessage;

		MessagesScrollListener listener;

		/// <summary>
		/// Number of stored messages loaded so far, used as the offset when pulling older pages; a
		/// full refresh resets it to the loaded count.
		/// </summary>
		int currentItems;

		/// <summary>
		/// Always false here; passed to plain text items and matched by the menu hiding the rich
		/// text editor entry.
		/// </summary>
		bool richText;

		/// <summary>
		/// The order matters: the content view must be set before ChatLayout and the reply bar are
		/// reached, and RetrieveSession must fill sessionId before announcements are looked up, the
		/// session is marked read and the draft is restored.
		/// </summary>
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Set our view from the "chat" layout resource
			SetContentView(Resource.Layout.chat);

			UIHelpers.EnableNavigableActionBar(SupportActionBar, Resource.String.app_name);

			SentrySdk.AddBreadcrumb("Chat activity created.");

			// Instantiate the messages list
			Messages = new Binding.generic_reloadable_table(this);

			// Instantiate the new message editor
			ReplyBar = new Binding.reply_bar(this);

			// Display session name
			RetrieveSession();

			// Display current announcement list
			RetrieveAnnouncement();
			// ToggleAnnouncementBoard reads Announcement.Expand, so the board is only shown once
			// an announcement was found.
			if (Announcement != null)
				ToggleAnnouncementBoard(this, EventArgs.Empty);

			// Instantiate the flexible adapter
			adapter = new FlexibleAdapter(null, this);

			// Hold a reference to the layout manager of the message list
			Messages.ReloadableTable.SetItemViewCacheSize(0);
			// With ReverseLayout, position 0 sits at the bottom, so the newest message is item 0;
			// sends insert at 0 and ScrollToPosition(0) shows the latest message.
			layoutManager = new SmoothScrollLinearLayoutManager(this) { ReverseLayout = true };
			Messages.ReloadableTable.SetLayoutManager(layoutManager);
			Messages.ReloadableTable.SetAdapter(adapter);
			Messages.ReloadableTable.AddItemDecoration(new FlexibleItemDecoration(this).WithEdge(true));

			// Register a listener to be called when the chat list's layout has changed
			Messages.ReloadableTable.AddOnLayoutChangeListener(this);

			// Register a listener to be called when the chat list scrolls
			listener = new MessagesScrollListener();
			Messages.ReloadableTable.AddOnScrollListener(listener);

			// Set the refresher color
			Messages.ReloadableRefresher.SetColorSchemeResources(Android.Resource.Color.HoloGreenLight);

			// Rich text support is disabled
			richText = false;

			// Handle markdown on input box
			ReplyBar.ReplyEditor.BeforeTextChanged += BeforeEditorTextChanged;
			// The three editor handlers work around every edit: before the change, mention spans
			// in a deleted range are captured; during it, a lone typed '@' opens the member
			// picker; after it, the captured spans are detached and the send and attachment
			// buttons swap.
			ReplyBar.ReplyEditor.TextChanged += OnEditorTextChanged;
			ReplyBar.ReplyEditor.AfterTextChanged += AfterEditorTextChanged;

			// Click publish button for custom announcement entry dialog
			ReplyBar.ReplyPostAnnouncement.Click += ShowAnnouncementEditor;

			// On pull down refresh the messages
			Messages.ReloadableRefresher.Refresh += OnLoadRemoteMessages;

			// Voice recording
			ReplyBar.ReplyVoice.Click += ShowRecorder;

			// Send button on click listeners
			ReplyBar.ReplySend.Click += SendTextMessage;

			// File pickers
			ReplyBar.ReplyAttachment.Click += OnActionButtonClicked;

			// Emoji
			ReplyBar.ReplyEmoji.Click += OnKeyboardClicked;
			// The popup is rooted at the whole chat layout and types into the reply editor; all
			// four listeners are this activity, which swaps the emoji button icon and the voice
			// and emoji buttons as the popup and soft keyboard open and close.
			emojiKeyboard = EmojiPopup.Builder.FromRootView(ChatLayout)
							.SetOnEmojiPopupShownListener(this)
							.SetOnEmojiPopupDismissListener(this)
							.SetOnSoftKeyboardOpenListener(this)
							.SetOnSoftKeyboardCloseListener(this)
							.Build(ReplyBar.ReplyEditor);

			// Image viewer
			imageWatcher = ImageWatcherHelper.With(this, new ImageWatcherLoader())
											.SetOnPictureLongPressListener(this);

			// Register a listener for any incoming message that involves this chat
			Main.Client.NewEvent += OnUpdateSession;

			// Mark the session as read before we show the messages list
			Main.Client.SessionBeenRead(sessionId, (HomeItemType)sessionType);

			// Restore saved drafts if any
			RestoreDraft();
		}

		/// <summary>
		/// When the emoji popup is showing, it is dismissed and the editor refocused so typing
		/// continues with the soft keyboard; otherwise the popup is toggled on.
		/// </summary>
		private void OnKeyboardClicked(object sender, EventArgs e)
		{
			if (emojiKeyboard.IsShowing)
			{
				emojiKeyboard.Dismiss();
				ReplyBar.ReplyEditor.RequestFocus();
			}
			else
				emojiKeyboard.Toggle();
		}

		private void BeforeEditorTextChanged(object sender, TextChangedEventArgs e)
		{
			// Only pure deletions, with nothing inserted, are checked. GetSpans returns every
			// mention span overlapping the deleted range, so backspacing one letter of "@name "
			// catches the whole mention span, not just that letter.
			if (e.AfterCount == 0)
				spans = ((ISpanned)ReplyBar.ReplyEditor.EditableText).GetSpans(e.Start, e.Start + e.BeforeCount, Java.Lang.Class.FromType(typeof(ClickableUserSpan))).Cast<CharacterStyle>().ToList();
		}

		private void OnEditorTextChanged(object sender, TextChangedEventArgs e)
		{
			// Fires only when exactly one character is inserted, nothing is replaced, and that
			// character is '@'; pasting "a@" or replacing a selection with '@' does not open the
			// picker.
			if (!hasPresetMessage && e.BeforeCount == 0 && e.AfterCount == 1 && e.Text.ElementAt(e.Start) == '@')
			{
				// Users have typed a '@' to trigger a prompt to mention a specific group member.
				MentionGroupMember();
			}
		}

		private void AfterEditorTextChanged(object sender, AfterTextChangedEventArgs e)
		{
			if (spans?.Count > 0)
			{
				// Detaching a span leaves its text in the editor as ordinary characters; each
				// detached span lowers mentions by one so the send format can fall back to plain
				// text.
				foreach (var span in spans)
				{
					((ISpannable)ReplyBar.ReplyEditor.EditableText).RemoveSpan(span);
					mentions--;
				}
				spans = null;
			}

			// Any edit ends the preset-draft grace, so a later typed '@' opens the picker again.
			hasPresetMessage = false;
			// An empty editor shows the attachment button and hides send; any text reverses that,
			// so the two never show together.
			if (ReplyBar.ReplyEditor.TextFormatted.Length() == 0)
			{
				ReplyBar.ReplyAttachment.Visibility = ViewStates.Visible;
				ReplyBar.ReplySend.Visibility = ViewStates.Invisible;
			}
			else
			{
				ReplyBar.ReplyAttachment.Visibility = ViewStates.Invisible;
				ReplyBar.ReplySend.Visibility = ViewStates.Visible;
			}
		}

		/// <summary>
		/// Opens a message sender's profile with CurrentSession false, unlike the options menu,
		/// which passes true for this chat's own user.
		/// </summary>
		private void ShowUserProfile(long userId) => RunOnUiThread(() => StartActivity(new Intent(this, typeof(UserInfo)).PutExtra(ExtraSessionId, userId).PutExtra("CurrentSession", false)));

		/// <summary>
		/// Retrieve the saved message draft if any.
		/// </summary>
		private void RestoreDraft()
		{
			// LoadDraft fills the draft's message type through the ref argument; types other than
			// the two handled below leave the editor as it is.
			CompositedMessageType type = default;
			var draft = Main.Client.LoadDraft(sessionId, sessionType, ref type);
			// A restored draft of a single '@' would otherwise fire the member picker, since
			// setting the text into an empty editor counts as one inserted character.
			if (draft.Length > 0)
				hasPresetMessage = true;

			switch (type)
			{
				case CompositedMessageType.PlainText:
					ReplyBar.ReplyEditor.Text = draft;
					break;
				case CompositedMessageType.MessagePlainTextWithAt:
					// A mention draft is JSON; if it deserializes, GetSpannable rebuilds the
					// mention spans and sets mentions to their count, and if it yields null the
					// raw JSON is shown as plain text.
					var reconstructed = JsonConvert.DeserializeObject<MessagePlainTextWithAt>(draft);
					if (reconstructed != null)
						ReplyBar.ReplyEditor.TextFormatted = SpanHelpers.GetSpannable(reconstructed, sessionId, out mentions);
					else
						ReplyBar.ReplyEditor.Text = draft;
					break;
			}

			// The stored draft is cleared once it is in the editor, so it is not applied twice;
			// OnPause writes the editor back as the new draft.
			Main.Client.SaveDraft(sessionId, sessionType, string.Empty, CompositedMessageType.PlainText);
		}

		/// <summary>
		/// Show a menu containing all the file picker choices when the attachment button is clicked.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="e">Not used.</param>
		private void OnActionButtonClicked(object sender, EventArgs e)
		{
			PopupMenu menu = new PopupMenu(this, ReplyBar.ReplyAttachment);
			menu.MenuInflater.Inflate(Resource.Menu.add_attachments, menu.Menu);
			// Announcements can only be posted from sessions above the reserved uid range and when
			// this chat is not already showing one; the rich text entry is hidden in every case.
			if (sessionId <= MobileConst.ReservedUidRange || Announcement != null)
				menu.Menu.FindItem(Resource.Id.AttachmentAnnounce).SetVisible(false);
			menu.Menu.FindItem(Resource.Id.AttachmentRichText).SetVisible(false);
			menu.MenuItemClick += (o, args) =>
			{
				var itemId = args.Item.ItemId;
				switch (itemId)
				{
					case Resource.Id.AttachmentCamera:
						StartActivityForResult(new Intent(this, typeof(ScratchPad)).PutExtra(ScratchPad.ExtraMode, ScratchPad.ShootMode), CameraCallback);
						break;
					case Resource.Id.AttachmentGallery:
						// From Android 6 (API 23), a missing read-storage permission shows a
						// warning and ends the handler without opening any picker.
						if (OSHelpers.IsSystemVersionAtLeast(23) && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted)
						{
							UIHelpers.ShowStorageAccessWarning(this);
							return;
						}
						// The media picker starts in the public DCIM folder, lists images and
						// videos, allows one choice and skips its own permission check because it
						// was made just above.
						var directory = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDcim).AbsolutePath;
						var imagePickerBuilder = new JaiselRahman.FilePicker.Config.Configurations.Builder().SetCheckPermission(false).SetShowImages(true).SetShowVideos(true).SetRootPath(directory).SetSingleChoiceMode(true).Build();
						// The picker reads its configuration from the "CONFIGS" extra and answers
						// through MediaPickerCallback with a MEDIA_FILES list.
						StartActivityForResult(new Intent(this, typeof(JaiselRahman.FilePicker.Activity.FilePickerActivity)).PutExtra("CONFIGS", imagePickerBuilder), MediaPickerCallback);
						break;
					case Resource.Id.AttachmentAnnounce:
						ShowAnnouncementEditor(this, EventArgs.Empty);
						break;
					case Resource.Id.AttachmentFiles:
						if (OSHelpers.IsSystemVersionAtLeast(23) && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Permission.Granted)
						{
							UIHelpers.ShowStorageAccessWarning(this);
							return;
						}
						// ".*" lets any file through; the chosen path comes back under
						// result_file_path in FilePickerCallback.
						UIHelpers.ShowFilePicker(this, FilePickerCallback, ".*");
						break;
					case Resource.Id.AttachmentRichText:
						StartActivityForResult(new Intent(this, typeof(TextEditor)).PutExtra("Source", ReplyBar.ReplyEditor.Text), RichTextEditorCallback);
						break;
				}
			};

			// MenuPopupHelper is used so that item icons are drawn in the popup; an empty menu is
			// not shown.
			if (menu.Menu.Size() != 0)
			{
				var popupHelper = new MenuPopupHelper(this, (MenuBuilder)menu.Menu, ReplyBar.ReplyAttachment);
				popupHelper.SetForceShowIcon(true);
				popupHelper.Show();
			}
		}

		protected override void OnDestroy()
		{
			// Unsubscribing here stops the client from calling OnUpdateSession on a finished
			// activity and from keeping it referenced through the event.
			Main.Client.NewEvent -= OnUpdateSession;

			SentrySdk.AddBreadcrumb("Chat activity destroyed.");
			base.OnDestroy();
		}

		/// <summary>
		/// Check whether there is an existing announcement.
		/// </summary>
		private void RetrieveAnnouncement()
		{
			// Try picking up the same or updated announcement
			var zhihui = Main.Client.GetAnnouncementByChatId(sessionId);
			// Three sources are tried in order: an announcement already stored for this chat, one
			// looked up by an id in the intent, and one serialized as JSON in the intent.
			if (zhihui != null)
			{
				Announcement = zhihui;
				return;
			}

			// We already enter a chat after requesting an existing announcement
			var zhihuiId = Intent.GetLongExtra(ExtraAnnouncement, -1L);
			// The same extra key can hold a long id or a JSON string; Android's typed getters
			// return the default for a mismatched type, so a JSON extra yields -1 here and falls
			// to the string case.
			zhihui = Main.Client.GetAnnouncementById(zhihuiId);
			if (zhihui != null)
			{
				Announcement = zhihui;
				return;
			}

			// We enter a chat after the announcement has been created.
			var announcement = Intent.GetStringExtra(ExtraAnnouncement);
			if (announcement != null)
			{
				var reconstructed = JsonConvert.DeserializeObject<ZhihuiInfo>(announcement);
				if (reconstructed != null)
				{
					Announcement = reconstructed;
					return;
				}
			}

			// When no source produced an announcement the extra is dropped, so OnItemClick, which
			// checks HasExtra, will not finish this chat when an announcement is opened from it.
			if (Intent.HasExtra(ExtraAnnouncement))
				Intent.RemoveExtra(ExtraAnnouncement);
		}

		/// <summary>
		/// Show the announcement editor upon publish button click.
		/// </summary>
		private void ShowAnnouncementEditor(object sender, EventArgs e) => StartActivityForResult(new Intent(this, typeof(CreateAnnouncement)).PutExtra(ExtraSessionId, sessionId).PutExtra(ExtraSessionType, (int)sessionType), PostAnnouncementCallback);

		/// <summary>
		/// Retrieve session type and UID from intent.
		/// </summary>
		private void RetrieveSession()
		{
			try
			{
				// voucher defaults to -1 when the intent carries none.
				voucher = Intent.GetLongExtra(ExtraVoucherId, -1);
				var sessionUid = Intent.GetLongExtra(ExtraSessionId, -1);
				if (sessionUid > 0)
				{
					var sessionType = Intent.GetIntExtra(ExtraSessionType, -1);
					// The type must fit in a byte before the cast to UidType; the default -1 or an
					// out-of-range value falls through to the unrecoverable-error report.
					if (sessionType >= byte.MinValue && sessionType <= byte.MaxValue)
					{
						this.sessionId = sessionUid;
						this.sessionType = (UidType)(byte)sessionType;
						// Any shown notification for this session is cancelled as soon as the chat
						// opens.
						NotificationHelpers.CancelNotification(this, this.sessionId, this.sessionType);

						switch (this.sessionType)
						{
							case UidType.User:
								var userInfo = Main.Client.GetUserInfoFromLocalCache(this.sessionId);
								if (userInfo != null)
								{
									SupportActionBar.Title = userInfo.DisplayName;
									// Example: a voucher of 42 with a cached RouteBy of 0
									// registers the routing; with no voucher extra (-1) or an
									// existing route, voucher is replaced by RouteBy, which may be
									// 0.
									if (voucher > 0 && userInfo.RouteBy == 0)
										Main.Client.AddRoutingOnTeacher(userInfo, voucher);
									else
										voucher = userInfo.RouteBy;
								}
								else SupportActionBar.Title = GetString(Resource.String.lbl_unknown_user);
								break;
							case UidType.ChatGroup:
								var groupInfo = Main.Client.GetChatGroupInfoFromLocalCache(this.sessionId);
								if (groupInfo != null)
									SupportActionBar.Title = groupInfo.Name;
								else SupportActionBar.Title = GetString(Resource.String.lbl_unknown_group);
								break;
						}
						// A valid id and byte-sized type always return here, even for a type with
						// no title case, which leaves the title as it was.
						return;
					}
				}
				UIHelpers.ReportUnrecoverableError(this, "Chat Activity called with no session UID or type.");
			}
			catch (Exception ex)
			{
				// Any exception while reading the intent or the caches is reported and handled the
				// same way as a missing session.
				SentrySdk.CaptureException(ex);
				UIHelpers.ReportUnrecoverableError(this, "Chat Activity called with no session UID or type.");
			}
		}

		/// <summary>
		/// Replace the announcement board in the fragment container with the new fragment.
		/// </summary>
		private void ToggleAnnouncementBoard(object sender, EventArgs args)
		{
			// Expand 0 shows the compact preview with the announcement's title in the action bar;
			// 1 shows the full board, whose collapse event calls this method again. Other values
			// only refresh the options menu.
			if (Announcement.Expand == 0)
			{
				var fragment = new AnnouncementBoardPreview();
				RunOnUiThread(() =>
				{
					// CommitNow applies the replacement before the title is set, inside the same
					// UI-thread action.
					SupportFragmentManager.BeginTransaction().SetTransition(FragmentTransaction.TransitFragmentClose).Replace(Resource.Id.ChatAnnouncement, fragment).CommitNow();
					SupportActionBar.Title = Announcement.Title;
				});
			}
			else if (Announcement.Expand == 1)
			{
				var fragment = new AnnouncementBoard();
				fragment.OnCollapse += ToggleAnnouncementBoard;
				RunOnUiThread(() =>
				{
					SupportFragmentManager.BeginTransaction().SetTransition(FragmentTransaction.TransitFragmentOpen).Replace(Resource.Id.ChatAnnouncement, fragment).CommitNow();
					SupportActionBar.Title = GetString(Resource.String.lbl_announcement_preview);
				});
			}
			// Rebuilding the options menu lets OnCreateOptionsMenu hide the expand action once the
			// board is expanded.
			InvalidateOptionsMenu();
		}

		/// <summary>
		/// Resume state of the activity.
		/// </summary>
		protected override void OnResume()
		{
			base.OnResume();
			// Group settings are reread from the cache on every resume, so changes to the cached
			// group apply when the chat returns to the foreground.
			if (sessionType == UidType.ChatGroup)
			{
				var groupInfo = Main.Client.GetChatGroupInfoFromLocalCache(sessionId);
				if (groupInfo != null)
				{
					showSender = groupInfo.ShowName == 1;
					if (groupInfo.IsMessagingRestricted)
					{
						// In a messaging-restricted group only admins keep the reply bar; a member
						// without cached member info counts as a non-admin, since null is not
						// true.
						if (Main.Client.GetGroupMemberInfo(sessionId, Main.Client.Uid)?.IsAdmin != true)
						{
							ChatReplyBar.Visibility = ViewStates.Gone;
							ChatBlockedNote.Visibility = ViewStates.Visible;
						}
						else
						{
							ChatReplyBar.Visibility = ViewStates.Visible;
							ChatBlockedNote.Visibility = ViewStates.Gone;
						}
					}
					else
					{
						ChatReplyBar.Visibility = ViewStates.Visible;
						ChatBlockedNote.Visibility = ViewStates.Gone;
					}
				}
			}
			// The message list is rebuilt off the UI thread on each resume.
			Task.Run(RefreshAsync);
		}

		/// <summary>
		/// Paused state of the activity.
		/// </summary>
		protected override void OnPause()
		{
			UIHelpers.HideKeyboard(this);

			// With no mentions the raw text is saved as a plain draft; with mentions the editor is
			// turned into MessagePlainTextWithAt JSON so RestoreDraft can rebuild the spans.
			if (mentions == 0)
			{
				Main.Client.SaveDraft(sessionId, sessionType, ReplyBar.ReplyEditor.Text);
			}
			else
			{
				Main.Client.SaveDraft(sessionId, sessionType, JsonConvert.SerializeObject(SpanHelpers.GetMessage(ReplyBar.ReplyEditor, sessionId)), CompositedMessageType.MessagePlainTextWithAt);
			}
			base.OnPause();
		}

		/// <summary>
		/// Send the message in the text box to the server.
		/// </summary>
		private void SendTextMessage(object sender, EventArgs e)
		{
			// Empty or whitespace-only text is refused with an error on the editor and nothing is
			// sent.
			if (string.IsNullOrWhiteSpace(ReplyBar.ReplyEditor.Text))
			{
				ReplyBar.ReplyEditor.Error = GetString(Resource.String.lbl_empty_message);
				return;
			}
			Task.Run(() =>
			{
				var messageType = CompositedMessageType.PlainText;
				var editor = ReplyBar.ReplyEditor;
				string message;
				// Mention text is serialized as it stands, while plain text is trimmed, so "  hi "
				// is sent as "hi".
				if (mentions > 0)
				{
					message = JsonConvert.SerializeObject(SpanHelpers.GetMessage(ReplyBar.ReplyEditor, sessionId));
					messageType = CompositedMessageType.MessagePlainTextWithAt;
				}
				else
				{
					message = editor.Text.Trim();
				}
				try
				{
					// The stored draft is cleared before the message is prepared, so an earlier
					// saved draft is not restored after this send.
					Main.Client.SaveDraft(sessionId, sessionType, string.Empty);
					var item = Main.Client.PreparePostMessage(message, sessionId, sessionType, messageType);

					RunOnUiThread(() =>
					{
						// If the list already holds more than one item and item 0 is a message, a
						// timestamp row goes in first when the new message comes 6 minutes or more
						// after it. Example: last shown at 10:00, new at 10:07, a 7-minute gap, so
						// the timestamp is inserted at 0 and the message inserted at 0 after it
						// pushes the timestamp to 1, directly above the message.
						if (adapter.ItemCount > 1 && adapter.CurrentItems[0] is AbstractMessageItem lastItem)
						{
							if (DateTime.FromFileTimeUtc(item.TimeStamp).ToLocalTime() - lastItem.Time >= TimeSpan.FromMinutes(6))
							{
								adapter.AddItem(0, new PlainSystemMessage(ViewModelClient.GenerateTimestampMessage(DateTime.Now.ToFileTimeUtc())));
							}
						}

						if (messageType == CompositedMessageType.PlainText)
						{
							adapter.AddItem(0, new PlainMessageSent(item, richText));
						}
						else if (messageType == CompositedMessageType.MessagePlainTextWithAt)
						{
							// The sent bubble is built while Content holds the editor's readable
							// text, then the JSON payload is put back so PostMessageAsync sends
							// the mention data.
							var payload = item.Content;
							item.Content = ReplyBar.ReplyEditor.Text;
							adapter.AddItem(0, new PlainMessageSent(item, richText));
							item.Content = payload;
						}

						Messages.ReloadableTable.ScrollToPosition(0);
						// Clearing the editor fires the after-change handler, which swaps the send
						// button back to the attachment button.
						ReplyBar.ReplyEditor.Text = string.Empty;
					});

					// A voucher still at -1 is sent as 0.
					Main.Client.PostMessageAsync(item, voucher == -1 ? 0 : voucher);
				}
				catch (ChatClientException exception)
				{
					// Client errors carry a message fit to show; anything else is reported to
					// Sentry and shown as a generic error.
					RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
				}
				catch (Exception ex)
				{
					SentrySdk.CaptureException(ex);
					RunOnUiThread(() => Snackbar.Make(ChatMessages, Resource.String.lbl_unknown_error, Snackbar.LengthLong).Show());
				}
			});
		}

		/// <summary>
		/// Trigger the user list for mention to activate
		/// </summary>
		private void MentionGroupMember()
		{
			var members = Main.Client.GetGroupMembersInfo(sessionId);
			// The picker needs at least two members; it is offered every member except the current
			// user and the reserved uids, and answers through MentionUserCallback.
			if (members.Count > 1)
			{
				var recipients = members.Where(x => x.Uid != Main.Client.Uid && x.Uid > MobileConst.ReservedUidRange).Select(x => new Recipient(x)).ToList();
				StartActivityForResult(new Intent(this, typeof(SelectGroupMember)).PutExtra("Members", JsonConvert.SerializeObject(recipients)), MentionUserCallback);
			}
			else
				Snackbar.Make(ChatMessages, Resource.String.lbl_no_group_members, Snackbar.LengthLong).Show();
		}

		/// <summary>
		/// Displays voice recording interface.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="e">Not used.</param>
		private void ShowRecorder(object sender, EventArgs e)
		{
			// The tag check keeps a second tap from stacking another recorder dialog.
			if (SupportFragmentManager.FindFragmentByTag("Recorder") == null)
				new VoiceRecorder().Show(SupportFragmentManager, "Recorder");
		}

		/// <summary>
		/// Initialization of the menu items in the options menu.
		/// </summary>
		/// <param name="menu">The menu.</param>
		/// <returns>Boolean value indicating whether to continue to show this menu or not.</returns>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.session, menu);

			// Group info is hidden when the group is not cached or its status is not OK.
			if (sessionType == UidType.ChatGroup)
			{
				var chatGroupInfo = Main.Client.GetChatGroupInfoFromLocalCache(sessionId);
				if (chatGroupInfo == null || chatGroupInfo.Status != ChatGroupStatus.OK)
					menu.FindItem(Resource.Id.SessionInfo).SetVisible(false);
			}
			// With an announcement, session info is always hidden and expand is offered only while
			// the board is collapsed (Expand not 1).
			if (Announcement == null)
				menu.FindItem(Resource.Id.SessionExpand).SetVisible(false);
			else
			{
				menu.FindItem(Resource.Id.SessionInfo).SetVisible(false);
				if (Announcement.Expand == 1)
					menu.FindItem(Resource.Id.SessionExpand).SetVisible(false);
			}
			return true;
		}

		/// <summary>
		/// Handle menu item callbacks from the options menu.
		/// </summary>
		/// <param name="item">The item selected.</param>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			var itemId = item.ItemId;
			if (itemId == Resource.Id.SessionExpand)
			{
				// Expand is set locally and saved through the client before the board is redrawn,
				// which then picks the full board.
				Announcement.Expand = 1;
				Main.Client.ToggleAnnouncementVisibility(Announcement.ZhihuiID, true);
				ToggleAnnouncementBoard(this, EventArgs.Empty);
				return true;
			}
			else if (itemId == Resource.Id.SessionInfo)
			{
				switch (sessionType)
				{
					case UidType.User:
						StartActivityForResult(new Intent(this, typeof(UserInfo)).PutExtra(ExtraSessionId, sessionId).PutExtra("CurrentSession", true), ClearHistoryCallback);
						break;
					case UidType.ChatGroup:
						StartActivityForResult(new Intent(this, typeof(GroupInfo)).PutExtra(ExtraSessionId, sessionId), ClearHistoryCallback);
						break;
				}
				return true;
			}
			// Other items, such as the navigation arrow, go to the base handler.
			return base.OnOptionsItemSelected(item);
		}

		private void PrepareSendVideo(string path)
		{
			// H.265 videos get a choice: transcode, which hands the path to a Transcoder dialog,
			// or skip, which sends the original; other videos are sent at once. The dialog is
			// posted to the UI thread because callers may run on worker threads.
			if (MetadataHelpers.HasH265(path))
			{
				RunOnUiThread(() => new AlertDialog.Builder(this).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_transcode_for_compatibility_title).SetMessage(Resource.String.lbl_transcode_for_compatibility).SetPositiveButton(Resource.String.lbl_option_transcode, delegate
				{
					RunOnUiThread(() => new Transcoder { VideoPath = path }.Show(SupportFragmentManager, "Transcoder"));
				}).SetNeutralButton(Resource.String.lbl_option_skip, (o, i) =>
				{
					SendMessageWithVideo(path);
				}).Show());
			}
			else
				SendMessageWithVideo(path);
		}

		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			switch (requestCode)
			{
				case ForwardMessageCallback:
					// Forward results carry recipients as JSON; posting runs on a worker thread
					// while the snackbar reports the recipient count at once.
					if (resultCode == Result.Ok && data?.HasExtra("Recipients") == true)
					{
						var recipients = JsonConvert.DeserializeObject<List<Recipient>>(data.GetStringExtra("Recipients"));
						Task.Run(() => BatchForwardMessages(recipients));
						Snackbar.Make(ChatMessages, GetString(Resource.String.lbl_forward_to_all, recipients.Count.ToString(CultureInfo.InvariantCulture)), Snackbar.LengthShort).Show();
					}
					break;
				case CameraCallback:
					if (resultCode == Result.Ok && data?.HasExtra("Path") == true)
					{
						Task.Run(() =>
						{
							var path = data.GetStringExtra("Path");
							// The extension is upper-cased, so .jpg and .JPG both send a picture
							// and .mp4 a video; any other extension is ignored.
							var extension = Path.GetExtension(path)?.ToUpperInvariant();
							switch (extension)
							{
								case ".JPG":
									SendMessageWithPicture(path);
									break;
								case ".MP4":
									PrepareSendVideo(path);
									break;
							}
						});
					}
					break;
				case PostAnnouncementCallback:
					if (resultCode == Result.Ok)
					{
						// Both title and body must be present; missing ids default to -1.
						var title = data?.GetStringExtra("Title");
						if (title == null) break;
						var body = data.GetStringExtra("Body");
						if (body == null) break;
						var announcementId = data.GetLongExtra(CreateAnnouncement.ResultAnnouncement, -1);
						var announcementChatId = data.GetLongExtra(CreateAnnouncement.ResultGroupChat, -1);
						Task.Run(() =>
						{
							try
							{
								// The announcement is posted into this session as a JSON
								// MessageZhihui carrying the ids returned by the editor.
								var msg = Main.Client.PreparePostMessage(JsonConvert.SerializeObject(new MessageZhihui { Title = title, Content = body, ZhihuiId = announcementId, GroupChatID = announcementChatId }), sessionId, sessionType, CompositedMessageType.Announcement);
								Main.Client.PostMessageAsync(msg, voucher == -1 ? 0 : voucher);
							}
							catch (Exception)
							{
								RunOnUiThread(() => Snackbar.Make(ChatMessages, GetString(Resource.String.lbl_unknown_error_with_text, new Java.Lang.Object[] { "Posting announcement failed." }), Snackbar.LengthShort).Show());
							}
						});
					}
					break;
				case MentionUserCallback:
					if (resultCode == Result.Ok && data?.HasExtra("Users") == true)
					{
						var selectedUsers = JsonConvert.DeserializeObject<List<Recipient>>(data.GetStringExtra("Users"));
						// OnPause saved the editor as a draft when the picker opened, so restoring
						// it here brings back the text and its mention count before the new
						// mentions are appended.
						RestoreDraft();
						IEditable editable = ReplyBar.ReplyEditor.EditableText;
						// The '@' that opened the picker is removed. Example: "hi @" becomes "hi
						// ", then each chosen user is appended as "@name" with a mention span,
						// followed by a space.
						if (editable.Length() != 0 && editable.CharAt(editable.Length() - 1) == '@')
							editable.Delete(editable.Length() - 1, editable.Length());
						SpannableStringBuilder builder = new SpannableStringBuilder(ReplyBar.ReplyEditor.TextFormatted);
						foreach (var user in selectedUsers)
						{
							SpannableStringBuilder builderInner = new SpannableStringBuilder($"@{Main.Client.GetUserDisplayName(user.Id, sessionId, false)}");
							// ExclusiveExclusive keeps text typed at either edge of a mention out
							// of its span.
							builderInner.SetSpan(new ClickableUserSpan(user.Id), 0, builderInner.Length(), SpanTypes.ExclusiveExclusive);
							builder.Append(builderInner);
							builder.Append(' ');
							mentions++;
						}
						ReplyBar.ReplyEditor.TextFormatted = builder;
					}
					break;
				case MediaPickerCallback:
					if (resultCode == Result.Ok)
					{
						// MEDIA_FILES comes back as a parcelable list of the picker's MediaFile
						// objects.
						var files = data?.GetParcelableArrayListExtra("MEDIA_FILES").Cast<JaiselRahman.FilePicker.Model.MediaFile>().ToList();
						if (files != null)
						{
							foreach (var file in files)
							{
								var fileInfo = new FileInfo(file.Path);
								// Files over 100,000,000 bytes (about 95 MiB) show a size dialog
								// and stop the loop; a 120,000,000-byte video, for example, is
								// never previewed.
								if (fileInfo.Length > 100000000)
								{
									new AlertDialog.Builder(this).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_file_too_big_title).SetMessage(Resource.String.lbl_file_too_big).SetPositiveButton(Resource.String.lbl_ok, delegate { }).Show();
									break;
								}
								// PNG and JPG go through the photo preview, MP4 through the video
								// preview, and any other file is sent at once as a file bundle.
								switch (fileInfo.Extension.ToLowerInvariant())
								{
									case ".png":
									case ".jpg":
										StartActivityForResult(new Intent(this, typeof(PreviewPhoto)).PutExtra("FilePath", file.Path), UploadPhotoCallback);
										break;
									case ".mp4":
										StartActivityForResult(new Intent(this, typeof(PreviewVideo)).PutExtra("FilePath", file.Path), UploadVideoCallback);
										break;
									default:
										SendMessageWithFile(file.Path);
										break;
								}
							}
						}
					}
					break;
				case FilePickerCallback:
					if (resultCode == Result.Ok)
					{
						// The path arrives under result_file_path; null or empty ends handling.
						var path = data?.GetStringExtra("result_file_path");
						if (path == null || string.IsNullOrEmpty(path)) break;

						var ext = System.IO.Path.GetExtension(path);
						// Same routing as the media picker, with case-insensitive comparisons and
						// no size check.
						if (string.Compare(ext, ".png", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(ext, ".jpg", StringComparison.OrdinalIgnoreCase) == 0)
						{
							StartActivityForResult(new Intent(this, typeof(PreviewPhoto)).PutExtra("FilePath", path), UploadPhotoCallback);
						}
						else if (string.Compare(ext, ".mp4", StringComparison.OrdinalIgnoreCase) == 0)
						{
							StartActivityForResult(new Intent(this, typeof(PreviewVideo)).PutExtra("FilePath", path), UploadVideoCallback);
						}
						else
							SendMessageWithFile(path);
					}
					break;
				case UploadPhotoCallback:
					if (resultCode == Result.Ok)
					{
						// Preview screens return the path to send under FilePath; the video path
						// still goes through the H.265 check.
						var path = data?.GetStringExtra("FilePath");
						if (path == null) break;
						SendMessageWithPicture(path);
					}
					break;
				case UploadVideoCallback:
					if (resultCode == Result.Ok)
					{
						var path = data?.GetStringExtra("FilePath");
						if (path == null) break;
						PrepareSendVideo(path);
					}
					break;
				case ClearHistoryCallback:
					if (resultCode == Result.Ok) Finish();
					break;
				case RichTextEditorCallback:
					if (resultCode == Result.Ok)
					{
						// Markdown returned by the text editor replaces whatever the editor held.
						var text = data?.GetStringExtra("Markdown");
						if (text == null) break;
						ReplyBar.ReplyEditor.Text = text;
					}
					break;
			}
		}

		private void SendMessageWithFile(params string[] paths)
		{
			// Failures other than client errors are counted and reported once after the loop; a
			// client error shows its own message right away and is not counted.
			var failures = 0;
			foreach (var path in paths)
			{
				try
				{
					// Item1 is used as the file name and Item2 as its extension.
					var extensionTuple = FileHelpers.GetFileNameExtension(path);
					var msgFiles = new MessageFileBundle
					{
						Files = new List<UserFile>
						{
							new UserFile
							{
								// The URL is still the local path when the message is prepared.
								Url = path,
								Name = extensionTuple.Item1,
								Ext = extensionTuple.Item2
							}
						}
					};
					var item = Main.Client.PreparePostMessage(JsonConvert.SerializeObject(msgFiles), sessionId, sessionType, CompositedMessageType.MessageFileBundle);
					RunOnUiThread(() =>
					{
						// Same 6-minute timestamp rule as for text messages.
						if (adapter.ItemCount > 1 && adapter.CurrentItems[0] is AbstractMessageItem lastItem)
						{
							if (DateTime.FromFileTimeUtc(item.TimeStamp).ToLocalTime() - lastItem.Time >= TimeSpan.FromMinutes(6))
							{
								adapter.AddItem(0, new PlainSystemMessage(ViewModelClient.GenerateTimestampMessage(DateTime.Now.ToFileTimeUtc())));
							}
						}

						adapter.AddItem(0, new FileBundleSent(item));
						Messages.ReloadableTable.ScrollToPosition(0);
					});
					Main.Client.PostMessageAsync(item, voucher == -1 ? 0 : voucher);
				}
				catch (ChatClientException exception)
				{
					RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
				}
				catch (Exception ex)
				{
					SentrySdk.CaptureException(ex);
					failures++;
				}
			}
			if (failures > 0) RunOnUiThread(() => Snackbar.Make(ChatMessages, GetString(Resource.String.lbl_unknown_error_with_text, new Java.Lang.Object[] { failures }), Snackbar.LengthLong).Show());
		}

		public void SendMessageWithPicture(params string[] paths)
		{
			var failures = 0;
			foreach (var path in paths)
			{
				try
				{
					// The whole image is decoded, cropped and scaled to a 50 x 50 thumbnail, and
					// RecycleInput frees the full-size bitmap once the thumbnail exists.
					var thumbnail = ThumbnailUtils.ExtractThumbnail(BitmapFactory.DecodeFile(path), 50, 50, ThumnailExtractOptions.RecycleInput);
					var stream = new MemoryStream();
					// The thumbnail is stored as JPEG bytes at quality 92; Width and Height below
					// describe the thumbnail, so both are 50.
					thumbnail.Compress(Bitmap.CompressFormat.Jpeg, 92, stream);
					var msgImg = new MessageImage
					{
						Type = 1,
						Width = thumbnail.Width,
						Height = thumbnail.Height,
						MediaUrl = path,
						Thumbnail = stream.ToArray()
					};
					// Recycled only after Compress has copied its pixels into the stream.
					thumbnail.Recycle();
					var item = Main.Client.PreparePostMessage(JsonConvert.SerializeObject(msgImg), sessionId, sessionType, CompositedMessageType.MessageImage);
					RunOnUiThread(() =>
					{
						if (adapter.ItemCount > 1 && adapter.CurrentItems[0] is AbstractMessageItem lastItem)
						{
							if (DateTime.FromFileTimeUtc(item.TimeStamp).ToLocalTime() - lastItem.Time >= TimeSpan.FromMinutes(6))
							{
								adapter.AddItem(0, new PlainSystemMessage(ViewModelClient.GenerateTimestampMessage(DateTime.Now.ToFileTimeUtc())));
							}
						}

						adapter.AddItem(0, new MediaMessageSent(item));
						Messages.ReloadableTable.ScrollToPosition(0);
					});
					Main.Client.PostMessageAsync(item, voucher == -1 ? 0 : voucher);
				}
				catch (ChatClientException exception)
				{
					RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
				}
				catch (Exception ex)
				{
					SentrySdk.CaptureException(ex);
					failures++;
				}
			}
			if (failures > 0) RunOnUiThread(() => Snackbar.Make(ChatMessages, GetString(Resource.String.lbl_unknown_error_with_text, new Java.Lang.Object[] { failures }), Snackbar.LengthLong).Show());
		}

		public void SendMessageWithVideo(string path)
		{
			// The thumbnail is extracted before the try, with the video's width and height coming
			// back through the out arguments.
			var videoThumbPath = MetadataHelpers.ExtractThumbnail(this, path, out var width, out var height);
			try
			{
				var msgMedia = new Media
				{
					Type = Bellanex.ChatClient.VM.MediaType.Video,
					Width = width,
					Height = height,
					Url = path
				};
				var item = Main.Client.PreparePostMessage(JsonConvert.SerializeObject(new MessageMediaBundle { Media = new List<Media> { msgMedia } }), sessionId, sessionType, CompositedMessageType.MessageMediaBundle);
				RunOnUiThread(() =>
				{
					if (adapter.ItemCount > 1 && adapter.CurrentItems[0] is AbstractMessageItem lastItem)
					{
						if (DateTime.FromFileTimeUtc(item.TimeStamp).ToLocalTime() - lastItem.Time >= TimeSpan.FromMinutes(6))
						{
							adapter.AddItem(0, new PlainSystemMessage(ViewModelClient.GenerateTimestampMessage(DateTime.Now.ToFileTimeUtc())));
						}
					}

					adapter.AddItem(0, new MediaBundleSent(item));
					Messages.ReloadableTable.ScrollToPosition(0);
				});
				// The thumbnail path travels as a JSON list in the last argument, alongside the
				// media message.
				Main.Client.PostMessageAsync(item, voucher == -1 ? 0 : voucher, 0, Newtonsoft.Json.JsonConvert.SerializeObject(new[] { videoThumbPath }.ToList()));
			}
			catch (ChatClientException exception)
			{
				RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
			}
			catch (Exception ex)
			{
				SentrySdk.CaptureException(ex);
				// The error text is given a count of 1, matching the single video.
				RunOnUiThread(() => Snackbar.Make(ChatMessages, GetString(Resource.String.lbl_unknown_error_with_text, new Java.Lang.Object[] { 1 }), Snackbar.LengthLong).Show());
			}
		}

		public void SendMessageWithAudio(string path, double seconds)
		{
			try
			{
				var msgVoice = new MessageVoice
				{
					Url = path,
					Seconds = seconds
				};
				// Voice notes carry the local file path and their length in seconds.
				var item = Main.Client.PreparePostMessage(JsonConvert.SerializeObject(msgVoice), sessionId, sessionType, CompositedMessageType.MessageVoice);
				RunOnUiThread(() =>
				{
					if (adapter.ItemCount > 1 && adapter.CurrentItems[0] is AbstractMessageItem lastItem)
					{
						if (DateTime.FromFileTimeUtc(item.TimeStamp).ToLocalTime() - lastItem.Time >= TimeSpan.FromMinutes(6))
						{
							adapter.AddItem(0, new PlainSystemMessage(ViewModelClient.GenerateTimestampMessage(DateTime.Now.ToFileTimeUtc())));
						}
					}

					// VoicemailSent items later receive upload progress through OnUpdateSession.
					adapter.AddItem(0, new VoicemailSent(item));
					Messages.ReloadableTable.ScrollToPosition(0);
				});
				Main.Client.PostMessageAsync(item, voucher == -1 ? 0 : voucher);
			}
			catch (ChatClientException exception)
			{
				RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
			}
			catch (Exception ex)
			{
				SentrySdk.CaptureException(ex);
				RunOnUiThread(() => Snackbar.Make(ChatMessages, Resource.String.lbl_unknown_error, Snackbar.LengthLong).Show());
			}
		}

		private void BatchForwardMessages(List<Recipient> recipients)
		{
			// Nothing happens unless a Forward action stored a payload first.
			if (pendingMessage != null)
			{
				foreach (var recipient in recipients)
				{
					// User recipients are routed by their cached RouteBy, or 0 when not cached;
					// groups always get 0.
					if (recipient.Type == UidType.User)
					{
						var userInfo = Main.Client.GetUserInfoFromLocalCache(recipient.Id);
						recipient.Voucher = userInfo?.RouteBy ?? 0;
					}
					else
						recipient.Voucher = 0;
					// Each recipient gets its own prepared message of the stored type; forwards
					// pass 1 as the third argument, unlike this chat's own sends.
					Main.Client.PostMessageAsync(Main.Client.PreparePostMessage(pendingMessage, recipient.Id, recipient.Type, pendingMessageType), recipient.Voucher, 1);
				}
				// The payload is cleared only after every recipient has been posted.
				pendingMessageType = CompositedMessageType.PlainText;
				pendingMessage = null;
			}
		}

		private void OnMessageLongClicked(object sender, MessageLongClickEventArgs e)
		{
			var view = sender as View;
			var menu = new PopupMenu(this, view);

			// Each message kind gets its own menu; items still sending or already failed get none,
			// as the method returns before showing.
			switch (e.Message)
			{
				case PlainMessage message:
					if (message.Status == MessageStatus.Failed || message.Status == MessageStatus.Sending) return;
					menu.MenuInflater.Inflate(Resource.Menu.text_actions, menu.Menu);
					// Withdraw is hidden unless the user sent the message or is a group admin, and
					// also once the message is over 3 days old, since && binds tighter than ||.
					// Example: the user's own message from 4 days ago has no withdraw entry.
					if (message.SenderId != Main.Client.Uid && !Main.Client.IsUserAdmin(sessionId, Main.Client.Uid) || DateTime.Now - message.Time > TimeSpan.FromDays(3))
						menu.Menu.FindItem(Resource.Id.ActionUndo).SetVisible(false);
					// Sharing offers the message body as plain text to other apps.
					var shareActionProvider = (ShareActionProvider)MenuItemCompat.GetActionProvider(menu.Menu.FindItem(Resource.Id.ActionShare));
					shareActionProvider.SetShareIntent(ShareCompat.IntentBuilder.From(this).SetType("text/plain").SetText(message.Body).Intent);
					menu.MenuItemClick += (o, args) =>
					{
						var optionId = args.Item.ItemId;
						switch (optionId)
						{
							case Resource.Id.ActionCopy:
								if (GetSystemService(ClipboardService) is ClipboardManager clipboardManager)
									clipboardManager.PrimaryClip = ClipData.NewPlainText(GetString(Resource.String.lbl_message_copy), message.Body);
								break;
							case Resource.Id.ActionForward:
								pendingMessageType = CompositedMessageType.PlainText;
								// The body is kept in pendingMessage until the recipient picker
								// answers through ForwardMessageCallback.
								pendingMessage = message.Body;
								StartActivityForResult(new Intent(this, typeof(SelectRecipients)), ForwardMessageCallback);
								break;
							case Resource.Id.ActionUndo:
								// Withdrawing asks first in a dialog that cannot be cancelled by
								// tapping outside; confirmation runs TakeBackMessage on a worker
								// thread.
								new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_withdraw_message).SetMessage(Resource.String.lbl_confirm_withdraw_message).SetPositiveButton(Resource.String.lbl_confirm, (oo, eventArgs) =>
								{
									Task.Run(() => TakeBackMessage(message));
								}).SetNegativeButton(Resource.String.lbl_cancel, (oo, eventArgs) => { }).Show();
								break;
						}
					};
					break;
				case MediaMessage message:
					if (message.Status == MessageStatus.Failed || message.Status == MessageStatus.Sending) return;
					menu.MenuInflater.Inflate(Resource.Menu.media_actions, menu.Menu);
					if (message.SenderId != Main.Client.Uid && !Main.Client.IsUserAdmin(sessionId, Main.Client.Uid) || DateTime.Now - message.Time > TimeSpan.FromDays(3))
						menu.Menu.FindItem(Resource.Id.ActionUndo).SetVisible(false);
					// Media messages cannot be shared; copy puts the file path, not the image, on
					// the clipboard.
					menu.Menu.FindItem(Resource.Id.ActionShare).SetVisible(false);
					menu.MenuItemClick += (o, args) =>
					{
						var optionId = args.Item.ItemId;
						switch (optionId)
						{
							case Resource.Id.ActionCopy:
								if (GetSystemService(ClipboardService) is ClipboardManager clipboardManager)
									clipboardManager.PrimaryClip = ClipData.NewPlainText(GetString(Resource.String.lbl_message_copy), message.Path);
								break;
							case Resource.Id.ActionForward:
								Task.Run(async () =>
								{
									try
									{
										// The client decides whether the file can be forwarded; if
										// not, a snackbar says so and pendingMessage is left
										// unchanged.
										if (await Main.Client.CanForwardFile(message.Path))
										{
											pendingMessageType = CompositedMessageType.MessageImage;
											var msgImg = new MessageImage
											{
												MediaUrl = message.Path.Replace(Helpers.UserFileStorage, string.Empty),
												Width = (int)(message.Ratio * 100),
												Height = 100,
												Thumbnail = message.Thumbnail,
												Type = 1
											};
											pendingMessage = JsonConvert.SerializeObject(msgImg);

											RunOnUiThread(() =>
											{
												StartActivityForResult(new Intent(this, typeof(SelectRecipients)), ForwardMessageCallback);
											});
										}
										else
											RunOnUiThread(() => Snackbar.Make(ChatMessages, Resource.String.lbl_unsupport_forward_session, Snackbar.LengthLong).Show());
									}
									catch (ChatClientException exception)
									{
										RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
									}
									catch (Exception ex)
									{
										SentrySdk.CaptureException(ex);
										Snackbar.Make(ChatMessages, Resource.String.lbl_unknown_error, Snackbar.LengthLong).Show();
									}
								});
								break;
							case Resource.Id.ActionUndo:
								new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_withdraw_message).SetMessage(Resource.String.lbl_confirm_withdraw_message).SetPositiveButton(Resource.String.lbl_confirm, (oo, eventArgs) =>
								{
									Task.Run(() => TakeBackMessage(message));
								}).SetNegativeButton(Resource.String.lbl_cancel, (oo, eventArgs) => { }).Show();
								break;
						}
					};
					break;
				case MediaBundleMessage message:
					if (message.Status == MessageStatus.Failed || message.Status == MessageStatus.Sending) return;
					menu.MenuInflater.Inflate(Resource.Menu.media_actions, menu.Menu);
					if (message.SenderId != Main.Client.Uid && !Main.Client.IsUserAdmin(sessionId, Main.Client.Uid) || DateTime.Now - message.Time > TimeSpan.FromDays(3))
						menu.Menu.FindItem(Resource.Id.ActionUndo).SetVisible(false);
					menu.Menu.FindItem(Resource.Id.ActionShare).SetVisible(false);
					menu.MenuItemClick += (o, args) =>
					{
						var optionId = args.Item.ItemId;
						switch (optionId)
						{
							case Resource.Id.ActionCopy:
								if (GetSystemService(ClipboardService) is ClipboardManager clipboardManager)
									clipboardManager.PrimaryClip = ClipData.NewPlainText(GetString(Resource.String.lbl_message_copy), message.Path);
								break;
							case Resource.Id.ActionForward:
								Task.Run(async () =>
								{
									try
									{
										if (await Main.Client.CanForwardFile(message.Path))
										{
											pendingMessageType = CompositedMessageType.MessageMediaBundle;
											var msgMediaBundle = new MessageMediaBundle
											{
												Media = new List<Media>
												{
													new Media
													{
														// Same as the image case, but stripping the media
														// storage prefix and keeping the media's own type.
														Url = message.Path.Replace(Helpers.UserMediaFileStorage, string.Empty),
														Width = (int)(message.WHRatio * 100),
														Height = 100,
														Type = message.Type
													}
												}
											};
											pendingMessage = JsonConvert.SerializeObject(msgMediaBundle);

											RunOnUiThread(() =>
											{
												StartActivityForResult(new Intent(this, typeof(SelectRecipients)), ForwardMessageCallback);
											});
										}
										else
											RunOnUiThread(() => Snackbar.Make(ChatMessages, Resource.String.lbl_unsupport_forward_session, Snackbar.LengthLong).Show());
									}
									catch (ChatClientException exception)
									{
										RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
									}
									catch (Exception ex)
									{
										SentrySdk.CaptureException(ex);
										Snackbar.Make(ChatMessages, Resource.String.lbl_unknown_error, Snackbar.LengthLong).Show();
									}
								});
								break;
							case Resource.Id.ActionUndo:
								new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_withdraw_message).SetMessage(Resource.String.lbl_confirm_withdraw_message).SetPositiveButton(Resource.String.lbl_confirm, (oo, eventArgs) =>
								{
									Task.Run(() => TakeBackMessage(message));
								}).SetNegativeButton(Resource.String.lbl_cancel, (oo, eventArgs) => { }).Show();
								break;
						}
					};
					break;
				case FileBundleMessage message:
					if (message.Status == MessageStatus.Failed || message.Status == MessageStatus.Sending) return;
					menu.MenuInflater.Inflate(Resource.Menu.media_actions, menu.Menu);
					if (message.SenderId != Main.Client.Uid && !Main.Client.IsUserAdmin(sessionId, Main.Client.Uid) || DateTime.Now - message.Time > TimeSpan.FromDays(3))
						menu.Menu.FindItem(Resource.Id.ActionUndo).SetVisible(false);
					// File messages offer no copy or share, only forward and withdraw.
					menu.Menu.FindItem(Resource.Id.ActionCopy).SetVisible(false);
					menu.Menu.FindItem(Resource.Id.ActionShare).SetVisible(false);
					menu.MenuItemClick += (o, args) =>
					{
						var optionId = args.Item.ItemId;
						switch (optionId)
						{
							case Resource.Id.ActionForward:
								Task.Run(async () =>
								{
									try
									{
										if (await Main.Client.CanForwardFile(message.Url))
										{
											pendingMessageType = CompositedMessageType.MessageFileBundle;
											var msgFiles = new MessageFileBundle
											{
												Files = new List<UserFile>
												{
													new UserFile
													{
														// Only the name loses the storage prefix; the URL is
														// forwarded unchanged.
														Name = message.Name.Replace(Helpers.UserFileStorage, string.Empty),
														Url = message.Url,
														Ext = message.Extension
													}
												}
											};
											pendingMessage = JsonConvert.SerializeObject(msgFiles);

											RunOnUiThread(() =>
											{
												StartActivityForResult(new Intent(this, typeof(SelectRecipients)), ForwardMessageCallback);
											});
										}
										else
											RunOnUiThread(() => Snackbar.Make(ChatMessages, Resource.String.lbl_unsupport_forward_session, Snackbar.LengthLong).Show());
									}
									catch (ChatClientException exception)
									{
										RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
									}
									catch (Exception ex)
									{
										SentrySdk.CaptureException(ex);
										Snackbar.Make(ChatMessages, Resource.String.lbl_unknown_error, Snackbar.LengthLong).Show();
									}
								});
								break;
							case Resource.Id.ActionUndo:
								new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_withdraw_message).SetMessage(Resource.String.lbl_confirm_withdraw_message).SetPositiveButton(Resource.String.lbl_confirm, (oo, eventArgs) =>
								{
									Task.Run(() => TakeBackMessage(message));
								}).SetNegativeButton(Resource.String.lbl_cancel, (oo, eventArgs) => { }).Show();
								break;
						}
					};
					break;
				case VoicemailMessage message:
					if (message.Status == MessageStatus.Failed || message.Status == MessageStatus.Sending) return;
					menu.MenuInflater.Inflate(Resource.Menu.media_actions, menu.Menu);
					if (message.SenderId != Main.Client.Uid && !Main.Client.IsUserAdmin(sessionId, Main.Client.Uid) || DateTime.Now - message.Time > TimeSpan.FromDays(3))
						menu.Menu.FindItem(Resource.Id.ActionUndo).SetVisible(false);
					menu.Menu.FindItem(Resource.Id.ActionCopy).SetVisible(false);
					menu.Menu.FindItem(Resource.Id.ActionShare).SetVisible(false);
					menu.MenuItemClick += (o, args) =>
					{
						var optionId = args.Item.ItemId;
						switch (optionId)
						{
							case Resource.Id.ActionForward:
								Task.Run(async () =>
								{
									try
									{
										if (await Main.Client.CanForwardFile(message.URL))
										{
											pendingMessageType = CompositedMessageType.MessageVoice;
											var msgVoice = new MessageVoice
											{
												Url = message.URL.Replace(Helpers.UserFileStorage, string.Empty),
												Seconds = message.Length
											};
											pendingMessage = JsonConvert.SerializeObject(msgVoice);

											RunOnUiThread(() =>
											{
												StartActivityForResult(new Intent(this, typeof(SelectRecipients)), ForwardMessageCallback);
											});
										}
										else
											RunOnUiThread(() => Snackbar.Make(ChatMessages, Resource.String.lbl_unsupport_forward_session, Snackbar.LengthLong).Show());
									}
									catch (ChatClientException exception)
									{
										RunOnUiThread(() => Snackbar.Make(ChatMessages, exception.Message, Snackbar.LengthLong).Show());
									}
									catch (Exception ex)
									{
										SentrySdk.CaptureException(ex);
										Snackbar.Make(ChatMessages, Resource.String.lbl_unknown_error, Snackbar.LengthLong).Show();
									}
								});
								break;
							case Resource.Id.ActionUndo:
								new AlertDialog.Builder(this).SetCancelable(false).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_withdraw_message).SetMessage(Resource.String.lbl_confirm_withdraw_message).SetPositiveButton(Resource.String.lbl_confirm, (oo, eventArgs) =>
								{
									Task.Run(() => TakeBackMessage(message));
								}).SetNegativeButton(Resource.String.lbl_cancel, (oo, eventArgs) => { }).Show();
								break;
						}
					};
					break;
			}

			// A message type not matched above leaves the menu empty, so nothing is shown.
			if (menu.Menu.Size() != 0)
			{
				var popupHelper = new MenuPopupHelper(this, (MenuBuilder)menu.Menu, view);
				popupHelper.SetForceShowIcon(true);
				popupHelper.Show();
			}
		}

		private void OnProfileIconLongClicked(object sender, EventArgs e)
		{
			// Works only in group chats and only when the event's sender is a message item.
			if (!(sessionType == UidType.ChatGroup && sender is AbstractMessageItem message)) return;

			// The current user and reserved uids cannot be mentioned. The insertion mirrors
			// MentionUserCallback: a trailing '@' is dropped, "@name " is appended with a mention
			// span, and mentions rises by one.
			if (message.SenderId != Main.Client.Uid && message.SenderId > MobileConst.ReservedUidRange)
			{
				IEditable editable = ReplyBar.ReplyEditor.EditableText;
				if (editable.Length() != 0 && editable.CharAt(editable.Length() - 1) == '@')
					editable.Delete(editable.Length() - 1, editable.Length());
				SpannableStringBuilder builder = new SpannableStringBuilder(ReplyBar.ReplyEditor.TextFormatted);
				SpannableStringBuilder builderInner = new SpannableStringBuilder($"@{Main.Client.GetUserDisplayName(message.SenderId, sessionId, false)}");
				builderInner.SetSpan(new ClickableUserSpan(message.SenderId), 0, builderInner.Length(), SpanTypes.ExclusiveExclusive);
				builder.Append(builderInner);
				builder.Append(' ');
				mentions++;
				ReplyBar.ReplyEditor.TextFormatted = builder;
			}
		}

		/// <summary>
		/// Update the activity to show the newly received message, or to update the status of the existing message.
		/// </summary>
		/// <param name="client">The ViewModel client.</param>
		/// <param name="type">The type of update to carry out.</param>
		/// <param name="arg">The actual content of the update.</param>
		private void OnUpdateSession(ViewModelClient client, ViewModelEventType type, object arg)
		{
			// Events can arrive on any thread; the send-failure case posts its change to the UI
			// thread, and other list changes go through a full refresh.
			switch (type)
			{
				case ViewModelEventType.SendQueueStatusUpdate:
					// The payload is the client tracking id of a queued message; the matching row
					// is marked failed and redrawn.
					if (arg is long timestamp)
					{
						RunOnUiThread(() =>
						{
							var item = adapter.CurrentItems.Cast<IFlexible>().FirstOrDefault(x => x is AbstractMessageItem messageItem && messageItem.ClientId == timestamp) as AbstractMessageItem;
							if (item != null)
							{
								var index = adapter.CurrentItems.IndexOf(item);
								item.Status = MessageStatus.Failed;
								adapter.NotifyItemChanged(index);
							}
						});
					}
					break;
				case ViewModelEventType.MessageDeleted:
					if (!(arg is ObjectID chatEntity)) break;

					// Only deletions in this session trigger a full reload; the type is compared
					// as an int.
					if (chatEntity.Uid == sessionId && chatEntity.UidType == (int)sessionType)
					{
						Task.Run(RefreshAsync);
					}
					break;
				case ViewModelEventType.SessionUpdate:
					if (!(arg is List<SQLiteChatMessage> sqLiteChatMessages)) break;

					// The first message decides whether the batch belongs here; if so, the session
					// is marked read at once and the list reloaded.
					if (sqLiteChatMessages.Count > 0 && sqLiteChatMessages[0].SessionID == sessionId && sqLiteChatMessages[0].SessionType == (int)sessionType)
					{
						Main.Client.SessionBeenRead(sessionId, (HomeItemType)sessionType);
						Task.Run(RefreshAsync);
					}
					break;
				case ViewModelEventType.ImageUpload:
					if (!(arg is ViewModelEventImageUpload path)) break;

					try
					{
						// After an image upload event, the local copy of the image is deleted; a
						// failed delete is ignored.
						System.IO.File.Delete(path.LocalImg);
					}
					catch (Exception) { }
					break;
				case ViewModelEventType.UploadProgress:
					if (!(arg is ProgressUpdatedEventArgs progress)) break;

					// Progress is matched to a sent item by tracking id; only media bundle, file
					// bundle and voice items take it, and they are handed this activity.
					var target = adapter.CurrentItems.OfType<AbstractMessageItem>().FirstOrDefault(x => x.ClientId == progress.MessageTrackingId);
					switch (target)
					{
						case MediaBundleSent targetMediaBundleSent:
							targetMediaBundleSent.UpdateProgress(progress.Percentage, this);
							break;
						case FileBundleSent targetFileBundleSent:
							targetFileBundleSent.UpdateProgress(progress.Percentage, this);
							break;
						case VoicemailSent targetVoicemailSent:
							targetVoicemailSent.UpdateProgress(progress.Percentage, this);
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Detect layout changes in the chat list and do the scrolling.
		/// </summary>
		/// <param name="view">The view on which the layout has changed.</param>
		/// <param name="left">The left coordinate.</param>
		/// <param name="top">The top coordinate.</param>
		/// <param name="right">The right coordinate.</param>
		/// <param name="bottom">The bottom coordinate.</param>
		/// <param name="oldLeft">The previous left coordinate.</param>
		/// <param name="oldTop">The previous top coordinate.</param>
		/// <param name="oldRight">The previous right coordinate.</param>
		/// <param name="oldBottom">The previous bottom coordinate.</param>
		public void OnLayoutChange(View view, int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
		{
			// Fires when the list's bottom edge moves up, as when the soft keyboard opens: a
			// bottom going from 1800 to 1100 scrolls to the newest message after 600 ms, while a
			// growing bottom leaves the position alone.
			if (bottom < oldBottom)
			{
				Messages.ReloadableTable.PostDelayed(() => Messages.ReloadableTable.ScrollToPosition(0), 600);
			}
		}

		/// <summary>
		/// Process UI events triggered by the flexible adapter.
		/// </summary>
		/// <param name="view">The view of the flexible adapter item.</param>
		/// <param name="position">The zero-based position of the item.</param>
		/// <returns>Boolean indicating whether to handle this event or not.</returns>
		public bool OnItemClick(View view, int position)
		{
			// The keyboard is hidden on any tap; the view holder at the position tells which child
			// was tapped, and rows still sending ignore taps.
			UIHelpers.HideKeyboard(this);
			var item = adapter.GetItem(position);
			var vh = Messages.ReloadableTable.FindViewHolderForAdapterPosition(position);

			switch (item)
			{
				case AnnouncementMessage message:
					if (!(vh is AnnouncementMessageHolder announcementVh) || message.Status == MessageStatus.Sending) break;
					if (view == announcementVh.MessageTitle || view == announcementVh.MessageBody)
					{
						//Open a new Chat activity to display the message for the announcement
						var info = Main.Client.GetAnnouncementById(message.Announcement.ZhihuiID);
						if (info == null) break;
						// Opens the announcement's group chat with the announcement as JSON, which
						// RetrieveAnnouncement uses when its client lookups find nothing; a chat
						// that was itself opened with an announcement extra finishes, so these
						// chats replace each other rather than stack.
						RunOnUiThread(() => { StartActivity(new Intent(this, typeof(Chat)).PutExtra(ExtraSessionId, info.ChatId).PutExtra(ExtraSessionType, (int)UidType.ChatGroup).PutExtra(ExtraAnnouncement, JsonConvert.SerializeObject(info))); if (Intent.HasExtra(ExtraAnnouncement)) Finish(); });
					}
					else if (view == announcementVh.ResendButton)
					{
						ResendMessage(message.ClientId);
					}
					else if (view == announcementVh.Icon)
					{
						ShowUserProfile(message.SenderId);
					}
					break;
				case MediaMessage message:
					if (!(vh is MediaMessageHolder mediaVh) || message.Status == MessageStatus.Sending) break;
					if (view == mediaVh.MessageBubble)
					{
						SparseArray sparseArray = new SparseArray();
						sparseArray.Put(0, view);
						// The tapped bubble opens in the image viewer as a one-image gallery; long
						// presses there go to OnPictureLongPress.
						imageWatcher.Show((ImageView)mediaVh.MessageBubble, sparseArray, new List<Uri> { Uri.Parse(message.Path) });
					}
					else if (view == mediaVh.ResendButton)
					{
						ResendMessage(message.ClientId);
					}
					else if (view == mediaVh.Icon)
					{
						ShowUserProfile(message.SenderId);
					}
					break;
				case PlainMessage message:
					if (!(vh is PlainMessageHolder plainVh) || message.Status == MessageStatus.Sending) break;
					if (view == plainVh.ResendButton)
					{
						ResendMessage(message.ClientId);
					}
					else if (view == plainVh.Icon)
					{
						ShowUserProfile(message.SenderId);
					}
					break;
				case MediaBundleMessage message:
					// Media bundles reuse the media holder; images open in the viewer and videos
					// in the player activity in playback-only mode.
					if (!(vh is MediaMessageHolder mediaBundleVh) || message.Status == MessageStatus.Sending) break;
					if (view == mediaBundleVh.MessageBubble)
					{
						if (message.Type == Bellanex.ChatClient.VM.MediaType.Image)
						{
							SparseArray sparseArray = new SparseArray();
							sparseArray.Put(0, view);
							imageWatcher.Show((ImageView)mediaBundleVh.MessageBubble, sparseArray, new List<Uri> { Uri.Parse(message.Path) });
						}
						else if (message.Type == Bellanex.ChatClient.VM.MediaType.Video)
						{
							StartActivity(new Intent(this, typeof(MediaPlayer)).PutExtra("MediaUri", message.Path).PutExtra("PlaybackOnly", true));
						}
					}
					else if (view == mediaBundleVh.ResendButton)
					{
						ResendMessage(message.ClientId);
					}
					else if (view == mediaBundleVh.Icon)
					{
						ShowUserProfile(message.SenderId);
					}
					break;
				case FileBundleMessage message:
					if (!(vh is FileBundleHolder fileVh) || message.Status == MessageStatus.Sending) break;
					if (view == fileVh.ResendButton)
					{
						ResendMessage(message.ClientId);
					}
					else if (view == fileVh.Icon)
					{
						ShowUserProfile(message.SenderId);
					}
					else
						StartActivity(new Intent(this, typeof(FileExplorer)).PutExtra("Message", message.ServerId));
					break;
				case VoicemailMessage message:
					if (!(vh is VoicemailHolder voiceVh) || message.Status == MessageStatus.Sending) break;
					if (view == voiceVh.ResendButton)
					{
						ResendMessage(message.ClientId);
					}
					else if (view == voiceVh.Icon)
					{
						ShowUserProfile(message.SenderId);
					}
					else if (SupportFragmentManager.FindFragmentByTag("Player") == null)
					{
						new AudioPlayer { AudioPath = message.URL, MessageID = message.ServerId }.Show(SupportFragmentManager, "Player");
					}
					break;
			}

			// Returns false for every tap, handled or not.
			return false;
		}

		/// <summary>
		/// Resend a message which has failed in transmission.
		/// </summary>
		/// <param name="id">The client message tracking id.</param>
		private void ResendMessage(long id) => new AlertDialog.Builder(this).SetCancelable(true).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_resend_message).SetMessage(Resource.String.lbl_confirm_resend_message).SetPositiveButton(Resource.String.lbl_ok, delegate { Task.Run(() => Main.Client.RePostMessage(id, voucher == -1 ? 0 : voucher)); }).SetNegativeButton(Resource.String.lbl_cancel, delegate { }).Show();

		/// <summary>
		/// Withdraw message from the specific session
		/// </summary>
		/// <param name="message">The message</param>
		private void TakeBackMessage(AbstractMessageItem message)
		{
			try
			{
				// A result of 0 from the web API counts as success; any other value shows the
				// failure snackbar and leaves the list as it is.
				if (WebApis.DeleteMessage(message.ServerId, Main.Client.Uid, Main.Client.SessionKey) == 0)
				{
					RunOnUiThread(() =>
					{
						Snackbar.Make(ChatMessages, Resource.String.lbl_withdrawn_message, Snackbar.LengthShort).Show();
						// The row is removed at once on the UI thread, and RefreshAsync then
						// rebuilds the list from the client's stored messages on this worker
						// thread.
						var i = adapter.CurrentItems.IndexOf(message);
						adapter.RemoveItem(i);
						adapter.NotifyItemRemoved(i);
					});
					RefreshAsync();
				}
				else
				{
					RunOnUiThread(() =>
					{
						Snackbar.Make(ChatMessages, Resource.String.lbl_message_withdraw_failed, Snackbar.LengthShort).Show();
					});
				}
			}
			catch (ChatClientException ex)
			{
				RunOnUiThread(() => Snackbar.Make(ChatMessages, ex.Message, Snackbar.LengthLong).Show());
			}
		}

		public override void OnBackPressed()
		{
			// An open image viewer takes the back press to close itself before the activity
			// handles it.
			if (!imageWatcher.HandleBackPressed())
				base.OnBackPressed();
		}

		public void OnPictureLongPress(ImageView view, Uri uri, int index)
		{
			// From Android 6, saving needs write-storage permission, and on every version storage
			// must be mounted; otherwise a dialog explains and nothing is saved.
			if ((OSHelpers.IsSystemVersionAtLeast(23) && ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted) || Android.OS.Environment.ExternalStorageState != Android.OS.Environment.MediaMounted)
			{
				RunOnUiThread(() => new AlertDialog.Builder(view.Context).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_cannot_save_picture).SetMessage(Resource.String.lbl_missing_storage_permissions).SetPositiveButton(Resource.String.lbl_ok, (sender, e) => { }).Show());
				return;
			}
			RunOnUiThread(() => new AlertDialog.Builder(view.Context).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_confirm_save_loaction_prompt).SetMessage(Resource.String.lbl_confirm_save_loaction).SetPositiveButton(Resource.String.lbl_apply, async (sender, e) =>
			{
				try
				{
					// Pictures go into an app folder under the public Pictures directory, created
					// if missing.
					var folder = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath, "ExampleChat");
					Directory.CreateDirectory(folder);

					var str = uri.ToString();
					// The file is named from the current local time to the second plus the
					// source's extension, so two saves in the same second share a name; a local
					// copy then fails under CreateNew and shows the error dialog.
					var dest = Path.Combine(folder, $"{DateTime.Now:yyyyMMdd-HHmmss}{Path.GetExtension(str)}");
					// http and https sources are downloaded; anything else, such as a content or
					// file URI, is copied through the content resolver.
					if (str.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || str.StartsWith("https", StringComparison.OrdinalIgnoreCase))
					{
						using (var client = new System.Net.WebClient())
							await client.DownloadFileTaskAsync(new System.Uri(str), dest);
					}
					else
					{
						using (var inputStream = ContentResolver.OpenInputStream(uri))
						using (FileStream fileStream = new FileStream(dest, FileMode.CreateNew, FileAccess.Write, FileShare.Read))
							await inputStream.CopyToAsync(fileStream);
					}
				}
				catch (Exception)
				{
					RunOnUiThread(() => new AlertDialog.Builder(view.Context).SetIcon(Resource.Mipmap.icon_launcher_round).SetTitle(Resource.String.lbl_cannot_save_picture).SetMessage(Resource.String.lbl_missing_storage_permissions).SetPositiveButton(Resource.String.lbl_ok, (o, args) => { }).Show());
				}
			}).SetNegativeButton(Resource.String.lbl_cancel, delegate { }).Show());
		}

		/// <summary>
		/// While the emoji popup is up, its button shows a keyboard icon to switch back; dismissing
		/// the popup restores the emoji icon.
		/// </summary>
		public void OnEmojiPopupShown()
		{
			ReplyBar.ReplyEmoji.SetImageResource(Resource.Drawable.keypad_emoji_512px);
		}

		public void OnEmojiPopupDismiss()
		{
			ReplyBar.ReplyEmoji.SetImageResource(Resource.Drawable.emoji_512px);
		}

		public void OnKeyboardOpen(int keyBoardHeight)
		{
			// The voice and emoji buttons share a spot: the emoji button shows only while the soft
			// keyboard is open, and voice only while it is closed.
			ReplyBar.ReplyVoice.Visibility = ViewStates.Invisible;
			ReplyBar.ReplyEmoji.Visibility = ViewStates.Visible;
		}

		public void OnKeyboardClose()
		{
			ReplyBar.ReplyVoice.Visibility = ViewStates.Visible;
			ReplyBar.ReplyEmoji.Visibility = ViewStates.Invisible;
		}

		private void RefreshAsync()
		{
			// Runs synchronously on the calling thread, so callers use Task.Run or an existing
			// worker thread; only the spinner and adapter changes go to the UI thread.
			RunOnUiThread(() =>
			{
				Messages.ReloadableRefresher.Refreshing = true;
			});
			var history = Main.Client.GetSessionMessages(sessionId, sessionType);
			// The full reload resets the paging offset to the number of rows now shown.
			currentItems = history.Count;
			// AddTimestamps adds timestamp rows to the history before each row is mapped to an
			// adapter item.
			var items = history.AddTimestamps().Select(MessageProjector).ToList();
			RunOnUiThread(() =>
			{
				adapter.UpdateDataSet(items, true);
				Messages.ReloadableRefresher.Refreshing = false;
			});
			Messages.ReloadableTable.PostDelayed(() => Messages.ReloadableTable.ScrollToPosition(0), 600);
			Main.Client.SessionBeenRead(sessionId, (HomeItemType)sessionType);
		}

		private IFlexible MessageProjector(SQLiteChatMessage message)
		{
			// Type 2 is the system-notification value of SQLiteChatMessage.DavyType, which
			// withdrawn messages also use, so both render as system rows.
			if (message.Type == (byte)0x02)
			{
				return new PlainSystemMessage(message);
			}
			else
			{
				// Any sender other than the current user makes a received item, which may show the
				// sender's name.
				var isReceived = message.SenderID != Main.Client.Uid;
				AbstractMessageItem item;
				switch ((CompositedMessageType)message.CompositedContent)
				{
					case CompositedMessageType.PlainText:
						item = isReceived ? new PlainMessageReceived(message, showSender, richText) as AbstractMessageItem : new PlainMessageSent(message, richText);
						break;
					case CompositedMessageType.Announcement:
						item = isReceived ? new AnnouncementReceived(message, showSender) as AbstractMessageItem : new AnnouncementSent(message);
						break;
					case CompositedMessageType.MessageImage:
						item = isReceived ? new MediaMessageReceived(message, showSender) as AbstractMessageItem : new MediaMessageSent(message);
						break;
					case CompositedMessageType.MessagePlainTextWithAt:
						// Mention JSON is expanded to readable text in place of Content and shown
						// without rich text; JSON that deserializes to null falls to the
						// unsupported case.
						var deserializedText = JsonConvert.DeserializeObject<MessagePlainTextWithAt>(message.Content);
						if (deserializedText != null)
						{
							message.Content = Main.Client.MyHomePage.ExpandAtMessage(deserializedText);
							item = isReceived ? new PlainMessageReceived(message, showSender, false) as AbstractMessageItem : new PlainMessageSent(message, false);
							break;
						}
						else
							goto default;
					case CompositedMessageType.MessageMediaBundle:
						item = isReceived ? new MediaBundleReceived(message, showSender) as AbstractMessageItem : new MediaBundleSent(message);
						break;
					case CompositedMessageType.MessageFileBundle:
						item = isReceived ? new FileBundleReceived(message, showSender) as AbstractMessageItem : new FileBundleSent(message);
						break;
					case CompositedMessageType.MessageVoice:
						item = isReceived ? new VoicemailReceived(message, showSender) as AbstractMessageItem : new VoicemailSent(message);
						break;
					default:
						// Unknown composite types are rewritten as plain text holding a
						// placeholder string.
						message.CompositedContent = (byte)CompositedMessageType.PlainText;
						message.Content = GetString(Resource.String.lbl_unsupported_message_with_placeholder);
						item = isReceived ? new PlainMessageReceived(message, showSender, false) as AbstractMessageItem : new PlainMessageSent(message, false);
						break;
				}
				// Handlers are attached to each new item; every refresh builds fresh items, so
				// they are attached again each time.
				item.AvatarLongClick += OnProfileIconLongClicked;
				item.MessageLongClick += OnMessageLongClicked;
				return item;
			}
		}

		private void OnLoadRemoteMessages(object sender, EventArgs e)
		{
			Task.Run(() =>
			{
				// Loads up to 100 older stored messages, starting after those already shown.
				// Example: with 250 loaded, a pull asks for rows from 250 on; 100 returned makes
				// currentItems 350, and an empty result just stops the spinner.
				var history = Main.Client.GetSessionMessages(sessionId, sessionType, currentItems, 100);

				if (history.Count == 0)
				{
					//All loaded
					RunOnUiThread(() =>
					{
						Messages.ReloadableRefresher.Refreshing = false;
					});
				}
				else
				{
					currentItems += history.Count;
					var items = history.AddTimestamps().Select(MessageProjector).ToList();
					RunOnUiThread(() =>
					{
						// OnLoadMoreComplete appends the older items at the end of the list, which
						// the reversed layout shows at the top.
						adapter.OnLoadMoreComplete(items);
					});
					Messages.ReloadableTable.PostDelayed(() =>
					{
						Messages.ReloadableRefresher.Refreshing = false;
					}, 600);
				}
			});
		}
	}
}
