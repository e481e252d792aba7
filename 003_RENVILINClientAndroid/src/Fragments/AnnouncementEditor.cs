/*
 * Form fragment for composing an announcement that exposes the title, body, receipt flag and three
 * send times as UTC file times, with -1 meaning SMS or voice delivery is off. Push is always on
 * and defaults to three minutes ahead. SMS and voice each have a delay mode and a date mode. Their
 * settings buttons open a shared number-pad delay picker, or a shared date picker followed by a
 * grid time picker. Because the same dialog instances serve both channels, pendingOp records which
 * channel and mode the next OnDateSet or OnTimeSet result belongs to.
 */
using System;
using System.Globalization;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Bellanex.ChatClient;
using Bellanex.ChatClient.VM;
using FendaVik.FlexibleAdapter.Items;
using Debug = System.Diagnostics.Debug;
using DialogFragment = Android.Support.V4.App.DialogFragment;
using BottomSheetPickers.Xamarin.Date;
using BottomSheetPickers.Xamarin.Time;
using BottomSheetPickers.Xamarin.Time.Grids;
using BottomSheetPickers.Xamarin.Time.NumberPads;
using Color = Android.Graphics.Color;
using Uri = Android.Net.Uri;

namespace Bellanex.Client.AndroidClient.Fragments
{
	public class AnnouncementEditor : Android.Support.V4.App.Fragment,
		DatePickerDialog.IOnDateSetListener,
		BottomSheetTimePickerDialog.IOnTimeSetListener
	{
		/// <summary>
		/// Codes stored in pendingOp to route the shared dialogs' callbacks; -1 means no pick is in
		/// progress.
		/// </summary>
		private const int PushDelayCallback = 0;
		private const int PushDateCallback = 1;
		private const int SmsDelayCallback = 2;
		private const int SmsDateCallback = 3;
		private const int VoiceDelayCallback = 4;
		private const int VoiceDateCallback = 5;

		private int pendingOp = -1;

		/// <summary>
		/// Single instances reused for SMS and voice, so pendingOp must be set before each Show.
		/// </summary>
		private NumberPadTimePickerDialog delayPicker;
		private DatePickerDialog datePicker;
		private GridTimePickerDialog timePicker;

		public string Title => R.AnnouncementTitle.EditText.Text.Trim();
		public string Body => R.AnnouncementBody.EditText.Text;
		public bool RequiresReceipt => R.ConfirmationCheckbox.Checked;

		private DateTime pushTime;
		/// <summary>
		/// Times are built as local times and converted to UTC file time, the same encoding the
		/// board reads back.
		/// </summary>
		public long PushDateTime => pushTime.ToFileTimeUtc();
		private DateTime smsTime;

		public long SMSDateTime
		{
			// -1 signals that SMS delivery is unchecked, whatever time was picked.
			get { return R.SMSCheckbox.Checked ? smsTime.ToFileTimeUtc() : -1; }
		}

		private DateTime voiceTime;

		public long VoiceDateTime
		{
			get { return R.VoiceCheckbox.Checked ? voiceTime.ToFileTimeUtc() : -1; }
		}

		private Binding.announcement_editor R;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var v = inflater.Inflate(Resource.Layout.announcement_editor, container, false);

			R = new Binding.announcement_editor(v);

			delayPicker = NumberPadTimePickerDialog.NewInstance(this, true);
			delayPicker.SetHint(Resource.String.announcement_dialog_push_time);
			// The date picker takes zero-based months, so March is passed as 2; OnDateSet adds the
			// 1 back.
			datePicker = DatePickerDialog.NewInstance(this, DateTime.Now.Year, DateTime.Now.Month - 1, DateTime.Now.Day);
			// Preset one hour twenty minutes ahead, matching the default SMS delay.
			var initialTime = DateTime.Now.AddHours(1).AddMinutes(20);
			timePicker = GridTimePickerDialog.NewInstance(this, initialTime.Hour, initialTime.Minute, true);
			// Not cancelable, so a chosen date is always followed by a time before the pending op
			// is cleared.
			timePicker.Cancelable = false;

			pushTime = DateTime.Now.AddMinutes(3);
			ResetDefaultSmsDelay();
			ResetDefaultVoiceDelay();

			R.PushCheckbox.Click += (e, i) =>
			{
				// Push cannot be switched off: any tap leaves it checked.
				R.PushCheckbox.Checked = true;
			};
			R.SMSCheckbox.Click += ToggleSMSNotification;
			R.VoiceCheckbox.Click += ToggleVoiceNotification;
			R.SMSSettingsButton.Click += SetSMSNotificationTime;
			R.VoiceSettingsButton.Click += SetVoiceNotificationTime;
			// Delay and date buttons act as a pair where choosing one unchecks the other.
			R.SMSDelayButton.Click += (e, i) => R.SMSDateButton.Checked = false;
			R.SMSDateButton.Click += (e, i) => R.SMSDelayButton.Checked = false;
			R.VoiceDelayButton.Click += (e, i) => R.VoiceDateButton.Checked = false;
			R.VoiceDateButton.Click += (e, i) => R.VoiceDelayButton.Checked = false;

			return v;
		}

		private void SetVoiceNotificationTime(object sender, EventArgs e)
		{
			// If neither mode is checked, no dialog opens and pendingOp is left unchanged.
			if (R.VoiceDelayButton.Checked)
			{
				pendingOp = VoiceDelayCallback;
				delayPicker.Show(Activity.SupportFragmentManager, "Voice.Delay.Time");
			}
			else if (R.VoiceDateButton.Checked)
			{
				pendingOp = VoiceDateCallback;
				datePicker.Show(Activity.SupportFragmentManager, "Voice.Date.Date");
			}
		}

		private void SetSMSNotificationTime(object sender, EventArgs e)
		{
			if (R.SMSDelayButton.Checked)
			{
				pendingOp = SmsDelayCallback;
				delayPicker.Show(Activity.SupportFragmentManager, "SMS.Delay.Time");
			}
			else if (R.SMSDateButton.Checked)
			{
				pendingOp = SmsDateCallback;
				datePicker.Show(Activity.SupportFragmentManager, "SMS.Date.Date");
			}
		}

		private void ToggleVoiceNotification(object sender, EventArgs e)
		{
			if (R.VoiceCheckbox.Checked)
			{
				R.VoiceDelayButton.Enabled = R.VoiceDateButton.Enabled =
					R.VoiceSettingsButton.Enabled = true;
				R.VoiceReviewNote.Visibility = ViewStates.Visible;
			}
			else
			{
				R.VoiceDelayButton.Enabled = R.VoiceDateButton.Enabled =
					R.VoiceSettingsButton.Enabled = false;
				// Disabling voice returns it to delay mode with the default time and a hidden
				// note.
				R.VoiceDelayButton.Checked = true;
				R.VoiceDateButton.Checked = false;
				ResetDefaultVoiceDelay();
			}
		}

		private void ToggleSMSNotification(object sender, EventArgs e)
		{
			if (R.SMSCheckbox.Checked)
			{
				R.SMSDelayButton.Enabled = R.SMSDateButton.Enabled =
					R.SMSSettingsButton.Enabled = true;
				R.SMSReviewNote.Visibility = ViewStates.Visible;
			}
			else
			{
				R.SMSDelayButton.Enabled = R.SMSDateButton.Enabled =
					R.SMSSettingsButton.Enabled = false;
				// Disabling SMS returns it to delay mode with the default time and a hidden note.
				R.SMSDelayButton.Checked = true;
				R.SMSDateButton.Checked = false;
				ResetDefaultSmsDelay();
			}
		}


		private void ResetDefaultSmsDelay()
		{
			// At 09:00 this gives 10:20; the note text is prepared but stays invisible until SMS
			// is enabled.
			smsTime = DateTime.Now.AddHours(1).AddMinutes(20);
			R.SMSReviewNote.Text =
				GetString(Resource.String.announcement_note_sms_delay_review,
					smsTime.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture), GetString(Resource.String.Here));
			R.SMSReviewNote.Visibility = ViewStates.Invisible;
		}

		private void ResetDefaultVoiceDelay()
		{
			// At 09:00 this gives 11:40.
			voiceTime = DateTime.Now.AddHours(2).AddMinutes(40);
			R.VoiceReviewNote.Text =
				GetString(Resource.String.announcement_note_sms_delay_review,
					voiceTime.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture), GetString(Resource.String.Here));
			R.VoiceReviewNote.Visibility = ViewStates.Invisible;
		}

		private void ShowDateError()
		{
			Snackbar.Make(R.ConfirmationCheckbox, Resource.String.error_date_past, Snackbar.LengthLong).Show();
		}

		public void OnDateSet(DatePickerDialog dialog, int year, int month, int day)
		{
			switch (pendingOp)
			{
				case PushDateCallback:
					// Only the day is stored here; OnTimeSet adds the chosen hour and minute onto
					// midnight.
					pushTime = new DateTime(year, month + 1, day);
					timePicker.Show(Activity.SupportFragmentManager, "Push.Date.Time");
					return;
				case SmsDateCallback:
					// Midnight local time of the picked day, so the time added later is a time of
					// day.
					smsTime = new DateTime(year, month + 1, day, 0, 0, 0, DateTimeKind.Local);
					timePicker.Show(Activity.SupportFragmentManager, "SMS.Date.Time");
					return;
				case VoiceDateCallback:
					voiceTime = new DateTime(year, month + 1, day, 0, 0, 0, DateTimeKind.Local);
					timePicker.Show(Activity.SupportFragmentManager, "Voice.Date.Time");
					return;
			}
		}

		/// <summary>
		/// Receives results from both the delay pad and the grid time picker. In delay modes, hour
		/// and minute are an offset from now; in date modes, they are a time of day added to the
		/// stored midnight.
		/// </summary>
		public void OnTimeSet(ViewGroup dialog, int hour, int minute)
		{
			switch (pendingOp)
			{
				case SmsDelayCallback:
					// Delay is measured from the moment of picking; 2 h 15 min chosen at 09:00
					// gives 11:15.
					smsTime = DateTime.Now.AddHours(hour).AddMinutes(minute);
					Snackbar.Make(R.SMSDelayButton,
						GetString(Resource.String.announcement_note_notification_delay_overview,
							hour, minute,
							smsTime.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture)), Snackbar.LengthShort).Show();
					R.SMSReviewNote.Text =
						GetString(Resource.String.announcement_note_sms_delay_review,
							smsTime.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture),
							GetString(Resource.String.Here));
					R.SMSReviewNote.Visibility = ViewStates.Visible;
					// Clear so a later stray callback cannot overwrite this time.
					pendingOp = -1;
					break;
				case SmsDateCallback:
					smsTime = smsTime.AddHours(hour).AddMinutes(minute);
					// A date and time already past is replaced with thirty minutes from now after
					// the error is shown.
					if (smsTime < DateTime.Now)
					{
						ShowDateError();
						smsTime = DateTime.Now.AddMinutes(30);
					}
					R.SMSReviewNote.Text =
						GetString(Resource.String.announcement_note_sms_delay_review, 
						smsTime.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture),
						GetString(Resource.String.Here));
					R.SMSReviewNote.Visibility = ViewStates.Visible;
					pendingOp = -1;
					break;
				case VoiceDelayCallback:
					voiceTime = DateTime.Now.AddHours(hour).AddMinutes(minute);
					Snackbar.Make(R.VoiceDelayButton,
						GetString(Resource.String.announcement_note_notification_delay_overview,
							hour, minute,
							voiceTime.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture)), Snackbar.LengthShort).Show();
					R.VoiceReviewNote.Text =
						GetString(Resource.String.announcement_note_sms_delay_review,
							voiceTime.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture), 
							GetString(Resource.String.here_semantic_male));
					R.VoiceReviewNote.Visibility = ViewStates.Visible;
					pendingOp = -1;
					break;
				case VoiceDateCallback:
					voiceTime = voiceTime.AddHours(hour).AddMinutes(minute);
					if (voiceTime < DateTime.Now)
					{
						ShowDateError();
						// The voice fallback is one hour ahead, unlike the thirty minutes used for
						// SMS.
						voiceTime = DateTime.Now.AddHours(1);
					}
					R.VoiceReviewNote.Text =
						GetString(Resource.String.announcement_note_sms_delay_review,
							voiceTime.ToString("yyyy/M/d HH:mm", CultureInfo.InvariantCulture),
							GetString(Resource.String.here_semantic_male));
					R.VoiceReviewNote.Visibility = ViewStates.Visible;
					pendingOp = -1;
					break;
			}
		}
	}
}
