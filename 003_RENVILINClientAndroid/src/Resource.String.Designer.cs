#pragma warning disable 1591

namespace Bellanex.Client.AndroidClient {
	
	
	public partial class Resource {
		
		public class String {
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
			
			// aapt resource value: 0x7f0b02a2
			public const int Anonymous = 2131428002;
			
			// aapt resource value: 0x7f0b02a3
			public const int AtLeastOneGroupMembers = 2131428003;
			
			// aapt resource value: 0x7f0b02a4
			public const int Cancel = 2131428004;
			
			// aapt resource value: 0x7f0b02a5
			public const int ContactFromPhone = 2131428005;
			
			// aapt resource value: 0x7f0b02a6
			public const int ContactOnAccount = 2131428006;
			
			// aapt resource value: 0x7f0b02a7
			public const int CreateGroupNameIllegal = 2131428007;
			
			// aapt resource value: 0x7f0b02a8
			public const int CreateGroupNoMembers = 2131428008;
			
			// aapt resource value: 0x7f0b02a9
			public const int CreateGroupTitle = 2131428009;
			
			// aapt resource value: 0x7f0b02aa
			public const int Default_Http_Error = 2131428010;
			
			// aapt resource value: 0x7f0b02ab
			public const int Default_Phone_Not_Supported = 2131428011;
			
			// aapt resource value: 0x7f0b02ac
			public const int DialerCallback_EntriesAdded = 2131428012;
			
			// aapt resource value: 0x7f0b02ad
			public const int DialerCallback_EntriesInstruction = 2131428013;
			
			// aapt resource value: 0x7f0b02ae
			public const int EnterMobileNumber = 2131428014;
			
			// aapt resource value: 0x7f0b02af
			public const int FailToAddMemberDetailsFormat = 2131428015;
			
			// aapt resource value: 0x7f0b02b0
			public const int FailToAddMemberTitle = 2131428016;
			
			// aapt resource value: 0x7f0b02b1
			public const int FailedToLoadContracts = 2131428017;
			
			// aapt resource value: 0x7f0b02b2
			public const int FailedToParseResult = 2131428018;
			
			// aapt resource value: 0x7f0b02b3
			public const int Fragment_School_Class_Ask_Enroll_Message = 2131428019;
			
			// aapt resource value: 0x7f0b02b4
			public const int Fragment_School_Class_Ask_Enroll_Title = 2131428020;
			
			// aapt resource value: 0x7f0b02b5
			public const int Fragment_School_Class_Asking_Enroll = 2131428021;
			
			// aapt resource value: 0x7f0b02b6
			public const int Fragment_School_Class_Enroll = 2131428022;
			
			// aapt resource value: 0x7f0b02b7
			public const int Fragment_School_Teacher_Action_Not_Supported = 2131428023;
			
			// aapt resource value: 0x7f0b02b8
			public const int Here = 2131428024;
			
			// aapt resource value: 0x7f0b02b9
			public const int IncorrectMobileNumber = 2131428025;
			
			// aapt resource value: 0x7f0b02ba
			public const int OK = 2131428026;
			
			// aapt resource value: 0x7f0b02bb
			public const int Permission_Grant_To = 2131428027;
			
			// aapt resource value: 0x7f0b02bc
			public const int Permission_Revoke_From = 2131428028;
			
			// aapt resource value: 0x7f0b02bd
			public const int Permission_Teacher = 2131428029;
			
			// aapt resource value: 0x7f0b02be
			public const int PleaseFillInThisRequiredField = 2131428030;
			
			// aapt resource value: 0x7f0b02bf
			public const int Processing = 2131428031;
			
			// aapt resource value: 0x7f0b02c0
			public const int QuickRegistration_OpenMessages = 2131428032;
			
			// aapt resource value: 0x7f0b02c1
			public const int QuickRegistration_PassTooLong = 2131428033;
			
			// aapt resource value: 0x7f0b02c2
			public const int QuickRegistration_PassTooShort = 2131428034;
			
			// aapt resource value: 0x7f0b02c3
			public const int QuickRegistration_RequiredField = 2131428035;
			
			// aapt resource value: 0x7f0b02c4
			public const int QuickRegistration_Retry = 2131428036;
			
			// aapt resource value: 0x7f0b02c5
			public const int QuickRegistration_SMSSent = 2131428037;
			
			// aapt resource value: 0x7f0b02c6
			public const int QuickRegistration_Success = 2131428038;
			
			// aapt resource value: 0x7f0b02c7
			public const int QuickRegistration_UnknownError = 2131428039;
			
			// aapt resource value: 0x7f0b02c8
			public const int RemoveImportedItemText = 2131428040;
			
			// aapt resource value: 0x7f0b02c9
			public const int RemoveItemText = 2131428041;
			
			// aapt resource value: 0x7f0b02ca
			public const int RemoveItemTitle = 2131428042;
			
			// aapt resource value: 0x7f0b02cb
			public const int TeachersOnAccount = 2131428043;
			
			// aapt resource value: 0x7f0b02cc
			public const int UnknownError = 2131428044;
			
			// aapt resource value: 0x7f0b02cd
			public const int UnknownErrorPleaseTryAgainLater = 2131428045;
			
			// aapt resource value: 0x7f0b02ce
			public const int UsernameMustNotExceed64Characters = 2131428046;
			
			// aapt resource value: 0x7f0b0004
			public const int abc_action_bar_home_description = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int abc_action_bar_up_description = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int abc_action_menu_overflow_description = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int abc_action_mode_done = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int abc_activity_chooser_view_see_all = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int abc_activitychooserview_choose_application = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int abc_capital_off = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int abc_capital_on = 2131427339;
			
			// aapt resource value: 0x7f0b0020
			public const int abc_font_family_body_1_material = 2131427360;
			
			// aapt resource value: 0x7f0b0021
			public const int abc_font_family_body_2_material = 2131427361;
			
			// aapt resource value: 0x7f0b0022
			public const int abc_font_family_button_material = 2131427362;
			
			// aapt resource value: 0x7f0b0023
			public const int abc_font_family_caption_material = 2131427363;
			
			// aapt resource value: 0x7f0b0024
			public const int abc_font_family_display_1_material = 2131427364;
			
			// aapt resource value: 0x7f0b0025
			public const int abc_font_family_display_2_material = 2131427365;
			
			// aapt resource value: 0x7f0b0026
			public const int abc_font_family_display_3_material = 2131427366;
			
			// aapt resource value: 0x7f0b0027
			public const int abc_font_family_display_4_material = 2131427367;
			
			// aapt resource value: 0x7f0b0028
			public const int abc_font_family_headline_material = 2131427368;
			
			// aapt resource value: 0x7f0b0029
			public const int abc_font_family_menu_material = 2131427369;
			
			// aapt resource value: 0x7f0b002a
			public const int abc_font_family_subhead_material = 2131427370;
			
			// aapt resource value: 0x7f0b002b
			public const int abc_font_family_title_material = 2131427371;
			
			// aapt resource value: 0x7f0b000c
			public const int abc_menu_alt_shortcut_label = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int abc_menu_ctrl_shortcut_label = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int abc_menu_delete_shortcut_label = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int abc_menu_enter_shortcut_label = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int abc_menu_function_shortcut_label = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int abc_menu_meta_shortcut_label = 2131427345;
			
			// aapt resource value: 0x7f0b0012
			public const int abc_menu_shift_shortcut_label = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int abc_menu_space_shortcut_label = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int abc_menu_sym_shortcut_label = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int abc_prepend_shortcut_label = 2131427349;
			
			// aapt resource value: 0x7f0b0016
			public const int abc_search_hint = 2131427350;
			
			// aapt resource value: 0x7f0b0017
			public const int abc_searchview_description_clear = 2131427351;
			
			// aapt resource value: 0x7f0b0018
			public const int abc_searchview_description_query = 2131427352;
			
			// aapt resource value: 0x7f0b0019
			public const int abc_searchview_description_search = 2131427353;
			
			// aapt resource value: 0x7f0b001a
			public const int abc_searchview_description_submit = 2131427354;
			
			// aapt resource value: 0x7f0b001b
			public const int abc_searchview_description_voice = 2131427355;
			
			// aapt resource value: 0x7f0b001c
			public const int abc_shareactionprovider_share_with = 2131427356;
			
			// aapt resource value: 0x7f0b001d
			public const int abc_shareactionprovider_share_with_application = 2131427357;
			
			// aapt resource value: 0x7f0b001e
			public const int abc_toolbar_collapse_description = 2131427358;
			
			// aapt resource value: 0x7f0b00dc
			public const int about_app = 2131427548;
			
			// aapt resource value: 0x7f0b02cf
			public const int accept = 2131428047;
			
			// aapt resource value: 0x7f0b01b6
			public const int accept_request = 2131427766;
			
			// aapt resource value: 0x7f0b01b7
			public const int accepted = 2131427767;
			
			// aapt resource value: 0x7f0b013a
			public const int account_recovered = 2131427642;
			
			// aapt resource value: 0x7f0b0138
			public const int account_registered = 2131427640;
			
			// aapt resource value: 0x7f0b02d0
			public const int action_accepted = 2131428048;
			
			// aapt resource value: 0x7f0b004b
			public const int action_close = 2131427403;
			
			// aapt resource value: 0x7f0b0262
			public const int action_copy_link = 2131427938;
			
			// aapt resource value: 0x7f0b0261
			public const int action_copy_text = 2131427937;
			
			// aapt resource value: 0x7f0b0265
			public const int action_forward_message = 2131427941;
			
			// aapt resource value: 0x7f0b02d1
			public const int action_ok = 2131428049;
			
			// aapt resource value: 0x7f0b02d2
			public const int action_return_to_previous_activity = 2131428050;
			
			// aapt resource value: 0x7f0b0264
			public const int action_share_attachment = 2131427940;
			
			// aapt resource value: 0x7f0b0263
			public const int action_share_text = 2131427939;
			
			// aapt resource value: 0x7f0b0266
			public const int action_take_back = 2131427942;
			
			// aapt resource value: 0x7f0b02d3
			public const int actionbar_organizations = 2131428051;
			
			// aapt resource value: 0x7f0b02d4
			public const int activity_group_info_leaveconfirmation_message = 2131428052;
			
			// aapt resource value: 0x7f0b02d5
			public const int activity_group_info_leaveconfirmation_title = 2131428053;
			
			// aapt resource value: 0x7f0b02d6
			public const int activity_group_info_quit = 2131428054;
			
			// aapt resource value: 0x7f0b02d7
			public const int activity_group_info_transponderlink_generating = 2131428055;
			
			// aapt resource value: 0x7f0b0116
			public const int add = 2131427606;
			
			// aapt resource value: 0x7f0b014f
			public const int add_announcement = 2131427663;
			
			// aapt resource value: 0x7f0b02d8
			public const int add_friend = 2131428056;
			
			// aapt resource value: 0x7f0b02d9
			public const int add_friend_note = 2131428057;
			
			// aapt resource value: 0x7f0b0186
			public const int add_group_members = 2131427718;
			
			// aapt resource value: 0x7f0b027b
			public const int add_instructors = 2131427963;
			
			// aapt resource value: 0x7f0b02da
			public const int add_instructors_subtitle = 2131428058;
			
			// aapt resource value: 0x7f0b02db
			public const int add_instructors_title = 2131428059;
			
			// aapt resource value: 0x7f0b014d
			public const int add_pictures = 2131427661;
			
			// aapt resource value: 0x7f0b02dc
			public const int add_teacher = 2131428060;
			
			// aapt resource value: 0x7f0b0217
			public const int add_teachers = 2131427863;
			
			// aapt resource value: 0x7f0b01ab
			public const int add_to_contacts = 2131427755;
			
			// aapt resource value: 0x7f0b02dd
			public const int add_to_my_contacts = 2131428061;
			
			// aapt resource value: 0x7f0b013f
			public const int add_user_menu = 2131427647;
			
			// aapt resource value: 0x7f0b019f
			public const int add_user_policy = 2131427743;
			
			// aapt resource value: 0x7f0b01a0
			public const int add_user_policy_message = 2131427744;
			
			// aapt resource value: 0x7f0b01a5
			public const int add_users = 2131427749;
			
			// aapt resource value: 0x7f0b014e
			public const int add_videos = 2131427662;
			
			// aapt resource value: 0x7f0b027e
			public const int added_instructors = 2131427966;
			
			// aapt resource value: 0x7f0b027d
			public const int adding_instructors = 2131427965;
			
			// aapt resource value: 0x7f0b02de
			public const int admin = 2131428062;
			
			// aapt resource value: 0x7f0b019d
			public const int admin_added = 2131427741;
			
			// aapt resource value: 0x7f0b019e
			public const int admin_removed = 2131427742;
			
			// aapt resource value: 0x7f0b02df
			public const int agree_friend_request_confirmation_message = 2131428063;
			
			// aapt resource value: 0x7f0b02e0
			public const int agree_to_attend = 2131428064;
			
			// aapt resource value: 0x7f0b01ce
			public const int alert_alt_name_error = 2131427790;
			
			// aapt resource value: 0x7f0b01cf
			public const int alert_alt_name_success = 2131427791;
			
			// aapt resource value: 0x7f0b01eb
			public const int alert_at = 2131427819;
			
			// aapt resource value: 0x7f0b01e6
			public const int alert_by = 2131427814;
			
			// aapt resource value: 0x7f0b01ea
			public const int alert_delay = 2131427818;
			
			// aapt resource value: 0x7f0b01ee
			public const int alert_delay_hint = 2131427822;
			
			// aapt resource value: 0x7f0b01d3
			public const int alert_delete_success = 2131427795;
			
			// aapt resource value: 0x7f0b015b
			public const int alert_resend_message = 2131427675;
			
			// aapt resource value: 0x7f0b015a
			public const int alert_resend_title = 2131427674;
			
			// aapt resource value: 0x7f0b01ec
			public const int alert_select_time = 2131427820;
			
			// aapt resource value: 0x7f0b01ef
			public const int alert_time_confirmation = 2131427823;
			
			// aapt resource value: 0x7f0b02e1
			public const int all_communication_records_will_be_permanently_deleted = 2131428065;
			
			// aapt resource value: 0x7f0b02e2
			public const int allow_notifications = 2131428066;
			
			// aapt resource value: 0x7f0b01cd
			public const int alt_name_opt = 2131427789;
			
			// aapt resource value: 0x7f0b01c7
			public const int alternative_name = 2131427783;
			
			// aapt resource value: 0x7f0b01e0
			public const int annc = 2131427808;
			
			// aapt resource value: 0x7f0b01e4
			public const int annc_contents = 2131427812;
			
			// aapt resource value: 0x7f0b01f1
			public const int annc_post_error = 2131427825;
			
			// aapt resource value: 0x7f0b01f0
			public const int annc_posted = 2131427824;
			
			// aapt resource value: 0x7f0b01e3
			public const int annc_title = 2131427811;
			
			// aapt resource value: 0x7f0b02e3
			public const int announcement = 2131428067;
			
			// aapt resource value: 0x7f0b02e4
			public const int announcement_dialog_push_time = 2131428068;
			
			// aapt resource value: 0x7f0b02e5
			public const int announcement_editor_title = 2131428069;
			
			// aapt resource value: 0x7f0b01ff
			public const int announcement_empty_body = 2131427839;
			
			// aapt resource value: 0x7f0b01fe
			public const int announcement_empty_title = 2131427838;
			
			// aapt resource value: 0x7f0b01f6
			public const int announcement_footer = 2131427830;
			
			// aapt resource value: 0x7f0b01fc
			public const int announcement_no_preview = 2131427836;
			
			// aapt resource value: 0x7f0b02e6
			public const int announcement_note_notification_delay_overview = 2131428070;
			
			// aapt resource value: 0x7f0b02e7
			public const int announcement_note_sms_delay_review = 2131428071;
			
			// aapt resource value: 0x7f0b01fd
			public const int announcement_pending_action = 2131427837;
			
			// aapt resource value: 0x7f0b0151
			public const int announcement_preview = 2131427665;
			
			// aapt resource value: 0x7f0b01e5
			public const int announcement_requires_confirmation = 2131427813;
			
			// aapt resource value: 0x7f0b0152
			public const int announcement_responses = 2131427666;
			
			// aapt resource value: 0x7f0b02e8
			public const int announcement_sender_info = 2131428072;
			
			// aapt resource value: 0x7f0b01f7
			public const int announcement_status = 2131427831;
			
			// aapt resource value: 0x7f0b02e9
			public const int announcement_warning_unconfirmed = 2131428073;
			
			// aapt resource value: 0x7f0b02ea
			public const int announcements = 2131428074;
			
			// aapt resource value: 0x7f0b02eb
			public const int api_error_bad_response = 2131428075;
			
			// aapt resource value: 0x7f0b00db
			public const int app_alpha = 2131427547;
			
			// aapt resource value: 0x7f0b00d9
			public const int app_desc = 2131427545;
			
			// aapt resource value: 0x7f0b02ec
			public const int app_group_members = 2131428076;
			
			// aapt resource value: 0x7f0b0045
			public const int app_name = 2131427397;
			
			// aapt resource value: 0x7f0b011d
			public const int app_status = 2131427613;
			
			// aapt resource value: 0x7f0b002c
			public const int appbar_scrolling_view_behavior = 2131427372;
			
			// aapt resource value: 0x7f0b00c4
			public const int appupdater_btn_disable = 2131427524;
			
			// aapt resource value: 0x7f0b00c5
			public const int appupdater_btn_dismiss = 2131427525;
			
			// aapt resource value: 0x7f0b00c6
			public const int appupdater_btn_update = 2131427526;
			
			// aapt resource value: 0x7f0b00c7
			public const int appupdater_channel = 2131427527;
			
			// aapt resource value: 0x7f0b00c8
			public const int appupdater_channel_name = 2131427528;
			
			// aapt resource value: 0x7f0b00c9
			public const int appupdater_update_available = 2131427529;
			
			// aapt resource value: 0x7f0b00ca
			public const int appupdater_update_available_description_dialog = 2131427530;
			
			// aapt resource value: 0x7f0b00cb
			public const int appupdater_update_available_description_dialog_before_release_notes = 2131427531;
			
			// aapt resource value: 0x7f0b00cc
			public const int appupdater_update_available_description_notification = 2131427532;
			
			// aapt resource value: 0x7f0b00cd
			public const int appupdater_update_available_description_snackbar = 2131427533;
			
			// aapt resource value: 0x7f0b00ce
			public const int appupdater_update_not_available = 2131427534;
			
			// aapt resource value: 0x7f0b00cf
			public const int appupdater_update_not_available_description = 2131427535;
			
			// aapt resource value: 0x7f0b0103
			public const int archive = 2131427587;
			
			// aapt resource value: 0x7f0b0238
			public const int auto_download = 2131427896;
			
			// aapt resource value: 0x7f0b0239
			public const int auto_download_desc = 2131427897;
			
			// aapt resource value: 0x7f0b028b
			public const int auto_record = 2131427979;
			
			// aapt resource value: 0x7f0b00fa
			public const int back = 2131427578;
			
			// aapt resource value: 0x7f0b0299
			public const int back_blocked = 2131427993;
			
			// aapt resource value: 0x7f0b029a
			public const int back_blocked_rationale = 2131427994;
			
			// aapt resource value: 0x7f0b01dc
			public const int barcode_scan_cancelled = 2131427804;
			
			// aapt resource value: 0x7f0b01d6
			public const int barcode_scanner = 2131427798;
			
			// aapt resource value: 0x7f0b002d
			public const int bottom_sheet_behavior = 2131427373;
			
			// aapt resource value: 0x7f0b00b5
			public const int bsp_ampm_circle_radius_multiplier = 2131427509;
			
			// aapt resource value: 0x7f0b00b6
			public const int bsp_circle_radius_multiplier = 2131427510;
			
			// aapt resource value: 0x7f0b00b7
			public const int bsp_circle_radius_multiplier_24HourMode = 2131427511;
			
			// aapt resource value: 0x7f0b00b8
			public const int bsp_day_of_week_label_typeface = 2131427512;
			
			// aapt resource value: 0x7f0b00aa
			public const int bsp_day_picker_description = 2131427498;
			
			// aapt resource value: 0x7f0b00ab
			public const int bsp_deleted_key = 2131427499;
			
			// aapt resource value: 0x7f0b00ac
			public const int bsp_done_label = 2131427500;
			
			// aapt resource value: 0x7f0b00ad
			public const int bsp_hour_picker_description = 2131427501;
			
			// aapt resource value: 0x7f0b00ae
			public const int bsp_item_is_selected = 2131427502;
			
			// aapt resource value: 0x7f0b00af
			public const int bsp_minute_picker_description = 2131427503;
			
			// aapt resource value: 0x7f0b00b9
			public const int bsp_numbers_radius_multiplier_inner = 2131427513;
			
			// aapt resource value: 0x7f0b00ba
			public const int bsp_numbers_radius_multiplier_normal = 2131427514;
			
			// aapt resource value: 0x7f0b00bb
			public const int bsp_numbers_radius_multiplier_outer = 2131427515;
			
			// aapt resource value: 0x7f0b00bc
			public const int bsp_radial_numbers_typeface = 2131427516;
			
			// aapt resource value: 0x7f0b00bd
			public const int bsp_sans_serif = 2131427517;
			
			// aapt resource value: 0x7f0b00b0
			public const int bsp_select_day = 2131427504;
			
			// aapt resource value: 0x7f0b00b1
			public const int bsp_select_hours = 2131427505;
			
			// aapt resource value: 0x7f0b00b2
			public const int bsp_select_minutes = 2131427506;
			
			// aapt resource value: 0x7f0b00b3
			public const int bsp_select_year = 2131427507;
			
			// aapt resource value: 0x7f0b00be
			public const int bsp_selection_radius_multiplier = 2131427518;
			
			// aapt resource value: 0x7f0b00bf
			public const int bsp_text_size_multiplier_inner = 2131427519;
			
			// aapt resource value: 0x7f0b00c0
			public const int bsp_text_size_multiplier_normal = 2131427520;
			
			// aapt resource value: 0x7f0b00c1
			public const int bsp_text_size_multiplier_outer = 2131427521;
			
			// aapt resource value: 0x7f0b00c2
			public const int bsp_time_placeholder = 2131427522;
			
			// aapt resource value: 0x7f0b00c3
			public const int bsp_time_separator = 2131427523;
			
			// aapt resource value: 0x7f0b00b4
			public const int bsp_year_picker_description = 2131427508;
			
			// aapt resource value: 0x7f0b02ed
			public const int build_info = 2131428077;
			
			// aapt resource value: 0x7f0b026f
			public const int bundle_browser = 2131427951;
			
			// aapt resource value: 0x7f0b0270
			public const int bundled_files_count = 2131427952;
			
			// aapt resource value: 0x7f0b02ee
			public const int button_quit = 2131428078;
			
			// aapt resource value: 0x7f0b02ef
			public const int button_verify = 2131428079;
			
			// aapt resource value: 0x7f0b0115
			public const int call = 2131427605;
			
			// aapt resource value: 0x7f0b02f0
			public const int camera_failed = 2131428080;
			
			// aapt resource value: 0x7f0b02f1
			public const int camera_failedTips = 2131428081;
			
			// aapt resource value: 0x7f0b02f2
			public const int camera_lowStorage = 2131428082;
			
			// aapt resource value: 0x7f0b02f3
			public const int camera_lowStorageTips = 2131428083;
			
			// aapt resource value: 0x7f0b02f4
			public const int camera_missingPermissions = 2131428084;
			
			// aapt resource value: 0x7f0b02f5
			public const int camera_recordFailed = 2131428085;
			
			// aapt resource value: 0x7f0b02f6
			public const int camera_recordFailedTips = 2131428086;
			
			// aapt resource value: 0x7f0b02f7
			public const int camera_saveFailed = 2131428087;
			
			// aapt resource value: 0x7f0b02f8
			public const int camera_saveFailedTips = 2131428088;
			
			// aapt resource value: 0x7f0b02f9
			public const int camera_scanCanceled = 2131428089;
			
			// aapt resource value: 0x7f0b02fa
			public const int camera_scanTitle = 2131428090;
			
			// aapt resource value: 0x7f0b02fb
			public const int camera_scratchPadContinueSilent = 2131428091;
			
			// aapt resource value: 0x7f0b02fc
			public const int camera_shootTooltip = 2131428092;
			
			// aapt resource value: 0x7f0b02fd
			public const int camera_shootingText = 2131428093;
			
			// aapt resource value: 0x7f0b02fe
			public const int camera_silentRecord = 2131428094;
			
			// aapt resource value: 0x7f0b02ff
			public const int camera_videoStartedTooltip = 2131428095;
			
			// aapt resource value: 0x7f0b0300
			public const int camera_videoTooltip = 2131428096;
			
			// aapt resource value: 0x7f0b00f8
			public const int cancel = 2131427576;
			
			// aapt resource value: 0x7f0b0301
			public const int cannot_invite_non_chinese_user = 2131428097;
			
			// aapt resource value: 0x7f0b018b
			public const int cannot_remove_self = 2131427723;
			
			// aapt resource value: 0x7f0b0132
			public const int captcha = 2131427634;
			
			// aapt resource value: 0x7f0b018d
			public const int change_group_name = 2131427725;
			
			// aapt resource value: 0x7f0b018e
			public const int change_group_picture = 2131427726;
			
			// aapt resource value: 0x7f0b020f
			public const int change_profile_nickname = 2131427855;
			
			// aapt resource value: 0x7f0b020b
			public const int change_profile_pic = 2131427851;
			
			// aapt resource value: 0x7f0b0210
			public const int change_profile_username = 2131427856;
			
			// aapt resource value: 0x7f0b00ee
			public const int channel_annc = 2131427566;
			
			// aapt resource value: 0x7f0b00ef
			public const int channel_annc_desc = 2131427567;
			
			// aapt resource value: 0x7f0b00ec
			public const int channel_group = 2131427564;
			
			// aapt resource value: 0x7f0b00ed
			public const int channel_group_desc = 2131427565;
			
			// aapt resource value: 0x7f0b00ea
			public const int channel_peer = 2131427562;
			
			// aapt resource value: 0x7f0b00eb
			public const int channel_peer_desc = 2131427563;
			
			// aapt resource value: 0x7f0b00f0
			public const int channel_system = 2131427568;
			
			// aapt resource value: 0x7f0b00f1
			public const int channel_system_desc = 2131427569;
			
			// aapt resource value: 0x7f0b002e
			public const int character_counter_content_description = 2131427374;
			
			// aapt resource value: 0x7f0b002f
			public const int character_counter_pattern = 2131427375;
			
			// aapt resource value: 0x7f0b0108
			public const int chat = 2131427592;
			
			// aapt resource value: 0x7f0b0302
			public const int chat_group_invite_only_setting_description = 2131428098;
			
			// aapt resource value: 0x7f0b0303
			public const int chat_group_invite_only_setting_title = 2131428099;
			
			// aapt resource value: 0x7f0b0304
			public const int chat_group_mute_setting_description = 2131428100;
			
			// aapt resource value: 0x7f0b0305
			public const int chat_group_mute_setting_title = 2131428101;
			
			// aapt resource value: 0x7f0b0306
			public const int chat_group_push_disabled_forever_setting_subtitle = 2131428102;
			
			// aapt resource value: 0x7f0b0307
			public const int chat_group_push_disabled_time_setting_subtitle = 2131428103;
			
			// aapt resource value: 0x7f0b0308
			public const int chat_group_push_setting_description = 2131428104;
			
			// aapt resource value: 0x7f0b0309
			public const int chat_group_push_setting_title = 2131428105;
			
			// aapt resource value: 0x7f0b030a
			public const int chatlist_unknown_announce = 2131428106;
			
			// aapt resource value: 0x7f0b030b
			public const int chatlist_unknown_group = 2131428107;
			
			// aapt resource value: 0x7f0b030c
			public const int chatlist_unknown_person = 2131428108;
			
			// aapt resource value: 0x7f0b00f5
			public const int check_for_updates = 2131427573;
			
			// aapt resource value: 0x7f0b017f
			public const int class_info = 2131427711;
			
			// aapt resource value: 0x7f0b0215
			public const int classes = 2131427861;
			
			// aapt resource value: 0x7f0b013c
			public const int clear_badge = 2131427644;
			
			// aapt resource value: 0x7f0b030d
			public const int clear_conversation_history = 2131428109;
			
			// aapt resource value: 0x7f0b00f9
			public const int close = 2131427577;
			
			// aapt resource value: 0x7f0b030e
			public const int cm_addf_accept = 2131428110;
			
			// aapt resource value: 0x7f0b030f
			public const int cm_addf_rejected = 2131428111;
			
			// aapt resource value: 0x7f0b0310
			public const int cm_addf_replied = 2131428112;
			
			// aapt resource value: 0x7f0b0136
			public const int code_sent = 2131427638;
			
			// aapt resource value: 0x7f0b0311
			public const int communication_error = 2131428113;
			
			// aapt resource value: 0x7f0b00f7
			public const int confirm = 2131427575;
			
			// aapt resource value: 0x7f0b0128
			public const int connect_error = 2131427624;
			
			// aapt resource value: 0x7f0b0129
			public const int connect_error_desc = 2131427625;
			
			// aapt resource value: 0x7f0b01c6
			public const int contact = 2131427782;
			
			// aapt resource value: 0x7f0b01be
			public const int contact_add_phonebook = 2131427774;
			
			// aapt resource value: 0x7f0b01aa
			public const int contact_details = 2131427754;
			
			// aapt resource value: 0x7f0b01bb
			public const int contact_from_card = 2131427771;
			
			// aapt resource value: 0x7f0b01ba
			public const int contact_from_class = 2131427770;
			
			// aapt resource value: 0x7f0b01b9
			public const int contact_from_group = 2131427769;
			
			// aapt resource value: 0x7f0b01bd
			public const int contact_from_nowhere = 2131427773;
			
			// aapt resource value: 0x7f0b01bc
			public const int contact_from_phonebook = 2131427772;
			
			// aapt resource value: 0x7f0b01bf
			public const int contact_self_unavailable = 2131427775;
			
			// aapt resource value: 0x7f0b01a3
			public const int contacts = 2131427747;
			
			// aapt resource value: 0x7f0b01c5
			public const int contacts_selected = 2131427781;
			
			// aapt resource value: 0x7f0b01c4
			public const int contacts_selector = 2131427780;
			
			// aapt resource value: 0x7f0b0312
			public const int continue_ = 2131428114;
			
			// aapt resource value: 0x7f0b029b
			public const int continue_recording = 2131427995;
			
			// aapt resource value: 0x7f0b0100
			public const int copy = 2131427584;
			
			// aapt resource value: 0x7f0b00da
			public const int copyright = 2131427546;
			
			// aapt resource value: 0x7f0b013e
			public const int create_chat_menu = 2131427646;
			
			// aapt resource value: 0x7f0b0202
			public const int create_class = 2131427842;
			
			// aapt resource value: 0x7f0b0204
			public const int create_class_name = 2131427844;
			
			// aapt resource value: 0x7f0b0207
			public const int create_failed = 2131427847;
			
			// aapt resource value: 0x7f0b0313
			public const int create_group_add_from_contacts_list = 2131428115;
			
			// aapt resource value: 0x7f0b0314
			public const int create_group_add_from_keypad = 2131428116;
			
			// aapt resource value: 0x7f0b0315
			public const int create_group_add_from_phone_list = 2131428117;
			
			// aapt resource value: 0x7f0b0162
			public const int create_group_chat = 2131427682;
			
			// aapt resource value: 0x7f0b0316
			public const int create_group_inviting = 2131428118;
			
			// aapt resource value: 0x7f0b0317
			public const int create_group_note1 = 2131428119;
			
			// aapt resource value: 0x7f0b0318
			public const int create_group_note2 = 2131428120;
			
			// aapt resource value: 0x7f0b0319
			public const int create_group_remove_invite_content = 2131428121;
			
			// aapt resource value: 0x7f0b031a
			public const int create_group_remove_invite_title = 2131428122;
			
			// aapt resource value: 0x7f0b031b
			public const int create_group_remove_member_content = 2131428123;
			
			// aapt resource value: 0x7f0b031c
			public const int create_group_successfully = 2131428124;
			
			// aapt resource value: 0x7f0b0200
			public const int create_institution = 2131427840;
			
			// aapt resource value: 0x7f0b0201
			public const int create_school = 2131427841;
			
			// aapt resource value: 0x7f0b0203
			public const int create_school_name = 2131427843;
			
			// aapt resource value: 0x7f0b0206
			public const int create_success = 2131427846;
			
			// aapt resource value: 0x7f0b01f5
			public const int creating_announcement = 2131427829;
			
			// aapt resource value: 0x7f0b0175
			public const int creating_group = 2131427701;
			
			// aapt resource value: 0x7f0b031d
			public const int ctx_search = 2131428125;
			
			// aapt resource value: 0x7f0b031e
			public const int ctx_search_result = 2131428126;
			
			// aapt resource value: 0x7f0b00df
			public const int current_release_notes = 2131427551;
			
			// aapt resource value: 0x7f0b00de
			public const int current_version = 2131427550;
			
			// aapt resource value: 0x7f0b00e4
			public const int default_group_name = 2131427556;
			
			// aapt resource value: 0x7f0b00e1
			public const int default_school_name = 2131427553;
			
			// aapt resource value: 0x7f0b00e2
			public const int default_user_nickname = 2131427554;
			
			// aapt resource value: 0x7f0b00e3
			public const int default_user_username = 2131427555;
			
			// aapt resource value: 0x7f0b00d0
			public const int define_appupdater = 2131427536;
			
			// aapt resource value: 0x7f0b003a
			public const int define_emoji = 2131427386;
			
			// aapt resource value: 0x7f0b00fc
			public const int delete = 2131427580;
			
			// aapt resource value: 0x7f0b0158
			public const int delete_message_failed = 2131427672;
			
			// aapt resource value: 0x7f0b0159
			public const int delete_message_success = 2131427673;
			
			// aapt resource value: 0x7f0b01d0
			public const int delete_session = 2131427792;
			
			// aapt resource value: 0x7f0b018a
			public const int demote_member = 2131427722;
			
			// aapt resource value: 0x7f0b0173
			public const int details_contacts = 2131427699;
			
			// aapt resource value: 0x7f0b0174
			public const int details_mobile = 2131427700;
			
			// aapt resource value: 0x7f0b017a
			public const int dialer = 2131427706;
			
			// aapt resource value: 0x7f0b017d
			public const int dialer_delete = 2131427709;
			
			// aapt resource value: 0x7f0b017c
			public const int dialer_next = 2131427708;
			
			// aapt resource value: 0x7f0b017b
			public const int dialer_prompt = 2131427707;
			
			// aapt resource value: 0x7f0b031f
			public const int dialog_button_cancel = 2131428127;
			
			// aapt resource value: 0x7f0b0320
			public const int dialog_button_confirm = 2131428128;
			
			// aapt resource value: 0x7f0b0321
			public const int dialog_continue = 2131428129;
			
			// aapt resource value: 0x7f0b0322
			public const int dialog_i_understand = 2131428130;
			
			// aapt resource value: 0x7f0b0323
			public const int dialog_known = 2131428131;
			
			// aapt resource value: 0x7f0b0324
			public const int dialog_ok = 2131428132;
			
			// aapt resource value: 0x7f0b0325
			public const int dialog_other_storage_access = 2131428133;
			
			// aapt resource value: 0x7f0b0326
			public const int dialog_sure = 2131428134;
			
			// aapt resource value: 0x7f0b0110
			public const int disabled = 2131427600;
			
			// aapt resource value: 0x7f0b021f
			public const int discovery = 2131427871;
			
			// aapt resource value: 0x7f0b0114
			public const int dismiss = 2131427604;
			
			// aapt resource value: 0x7f0b01cc
			public const int dnd_opt = 2131427788;
			
			// aapt resource value: 0x7f0b0046
			public const int done = 2131427398;
			
			// aapt resource value: 0x7f0b0272
			public const int downloading = 2131427954;
			
			// aapt resource value: 0x7f0b0105
			public const int edit = 2131427589;
			
			// aapt resource value: 0x7f0b020a
			public const int edit_profile = 2131427850;
			
			// aapt resource value: 0x7f0b0327
			public const int editor_creatingAnnouncement = 2131428135;
			
			// aapt resource value: 0x7f0b0328
			public const int editor_noTitleWarning = 2131428136;
			
			// aapt resource value: 0x7f0b012a
			public const int emoji_placeholder = 2131427626;
			
			// aapt resource value: 0x7f0b004c
			public const int empty_directory_hint = 2131427404;
			
			// aapt resource value: 0x7f0b00e5
			public const int empty_list = 2131427557;
			
			// aapt resource value: 0x7f0b0329
			public const int emulator_model = 2131428137;
			
			// aapt resource value: 0x7f0b0111
			public const int enter = 2131427601;
			
			// aapt resource value: 0x7f0b0146
			public const int enter_message = 2131427654;
			
			// aapt resource value: 0x7f0b0168
			public const int enter_phone_number = 2131427688;
			
			// aapt resource value: 0x7f0b032a
			public const int err_general_error = 2131428138;
			
			// aapt resource value: 0x7f0b032b
			public const int errorException = 2131428139;
			
			// aapt resource value: 0x7f0b032c
			public const int errorGeneral = 2131428140;
			
			// aapt resource value: 0x7f0b032d
			public const int errorPlayAudio = 2131428141;
			
			// aapt resource value: 0x7f0b032e
			public const int errorTranscode = 2131428142;
			
			// aapt resource value: 0x7f0b032f
			public const int error_act_confirm_announcement_failed = 2131428143;
			
			// aapt resource value: 0x7f0b0330
			public const int error_affect_startup = 2131428144;
			
			// aapt resource value: 0x7f0b022e
			public const int error_android_version_title = 2131427886;
			
			// aapt resource value: 0x7f0b022f
			public const int error_android_version_video = 2131427887;
			
			// aapt resource value: 0x7f0b01f4
			public const int error_annc_content = 2131427828;
			
			// aapt resource value: 0x7f0b01f3
			public const int error_annc_recipient = 2131427827;
			
			// aapt resource value: 0x7f0b024e
			public const int error_camera_disconnected_message = 2131427918;
			
			// aapt resource value: 0x7f0b024d
			public const int error_camera_disconnected_title = 2131427917;
			
			// aapt resource value: 0x7f0b0254
			public const int error_camera_general_message = 2131427924;
			
			// aapt resource value: 0x7f0b0253
			public const int error_camera_general_title = 2131427923;
			
			// aapt resource value: 0x7f0b0252
			public const int error_camera_preview_message = 2131427922;
			
			// aapt resource value: 0x7f0b0251
			public const int error_camera_preview_title = 2131427921;
			
			// aapt resource value: 0x7f0b0257
			public const int error_cannot_record_video = 2131427927;
			
			// aapt resource value: 0x7f0b022b
			public const int error_chat_route = 2131427883;
			
			// aapt resource value: 0x7f0b0331
			public const int error_communicate_with_server = 2131428145;
			
			// aapt resource value: 0x7f0b0332
			public const int error_date_past = 2131428146;
			
			// aapt resource value: 0x7f0b022a
			public const int error_disconnected = 2131427882;
			
			// aapt resource value: 0x7f0b0221
			public const int error_empty = 2131427873;
			
			// aapt resource value: 0x7f0b0155
			public const int error_file_inaccessible = 2131427669;
			
			// aapt resource value: 0x7f0b0333
			public const int error_has_occured = 2131428147;
			
			// aapt resource value: 0x7f0b0222
			public const int error_illegal = 2131427874;
			
			// aapt resource value: 0x7f0b022c
			public const int error_init_emoji = 2131427884;
			
			// aapt resource value: 0x7f0b01a1
			public const int error_invalid_mobile = 2131427745;
			
			// aapt resource value: 0x7f0b0176
			public const int error_invite_members = 2131427702;
			
			// aapt resource value: 0x7f0b0177
			public const int error_invite_members_message = 2131427703;
			
			// aapt resource value: 0x7f0b0135
			public const int error_load_captcha = 2131427637;
			
			// aapt resource value: 0x7f0b0224
			public const int error_long = 2131427876;
			
			// aapt resource value: 0x7f0b0250
			public const int error_no_camera_message = 2131427920;
			
			// aapt resource value: 0x7f0b024f
			public const int error_no_camera_title = 2131427919;
			
			// aapt resource value: 0x7f0b025b
			public const int error_no_storage_framework_message = 2131427931;
			
			// aapt resource value: 0x7f0b025a
			public const int error_no_storage_framework_title = 2131427930;
			
			// aapt resource value: 0x7f0b0225
			public const int error_none_selected = 2131427877;
			
			// aapt resource value: 0x7f0b0255
			public const int error_permission_camera_message = 2131427925;
			
			// aapt resource value: 0x7f0b0256
			public const int error_permission_mic_message = 2131427926;
			
			// aapt resource value: 0x7f0b016c
			public const int error_phone_number = 2131427692;
			
			// aapt resource value: 0x7f0b022d
			public const int error_refreshing = 2131427885;
			
			// aapt resource value: 0x7f0b016d
			public const int error_retrieve_contacts = 2131427693;
			
			// aapt resource value: 0x7f0b0275
			public const int error_retrieving_file = 2131427957;
			
			// aapt resource value: 0x7f0b0274
			public const int error_retrieving_file_title = 2131427956;
			
			// aapt resource value: 0x7f0b0277
			public const int error_retrieving_info = 2131427959;
			
			// aapt resource value: 0x7f0b0276
			public const int error_retrieving_info_title = 2131427958;
			
			// aapt resource value: 0x7f0b0230
			public const int error_send_files = 2131427888;
			
			// aapt resource value: 0x7f0b0228
			public const int error_send_message = 2131427880;
			
			// aapt resource value: 0x7f0b0223
			public const int error_short = 2131427875;
			
			// aapt resource value: 0x7f0b0334
			public const int error_storage_access = 2131428148;
			
			// aapt resource value: 0x7f0b01f2
			public const int error_time_machine = 2131427826;
			
			// aapt resource value: 0x7f0b016e
			public const int error_too_few_members = 2131427694;
			
			// aapt resource value: 0x7f0b0220
			public const int error_unknown = 2131427872;
			
			// aapt resource value: 0x7f0b0226
			public const int error_user_detail = 2131427878;
			
			// aapt resource value: 0x7f0b0227
			public const int error_user_ghost = 2131427879;
			
			// aapt resource value: 0x7f0b0212
			public const int error_video_message = 2131427858;
			
			// aapt resource value: 0x7f0b0211
			public const int error_video_player = 2131427857;
			
			// aapt resource value: 0x7f0b0335
			public const int exception_unreachable = 2131428149;
			
			// aapt resource value: 0x7f0b010c
			public const int exit = 2131427596;
			
			// aapt resource value: 0x7f0b008a
			public const int exo_controls_fastforward_description = 2131427466;
			
			// aapt resource value: 0x7f0b008b
			public const int exo_controls_fullscreen_description = 2131427467;
			
			// aapt resource value: 0x7f0b008c
			public const int exo_controls_next_description = 2131427468;
			
			// aapt resource value: 0x7f0b008d
			public const int exo_controls_pause_description = 2131427469;
			
			// aapt resource value: 0x7f0b008e
			public const int exo_controls_play_description = 2131427470;
			
			// aapt resource value: 0x7f0b008f
			public const int exo_controls_previous_description = 2131427471;
			
			// aapt resource value: 0x7f0b0090
			public const int exo_controls_repeat_all_description = 2131427472;
			
			// aapt resource value: 0x7f0b0091
			public const int exo_controls_repeat_off_description = 2131427473;
			
			// aapt resource value: 0x7f0b0092
			public const int exo_controls_repeat_one_description = 2131427474;
			
			// aapt resource value: 0x7f0b0093
			public const int exo_controls_rewind_description = 2131427475;
			
			// aapt resource value: 0x7f0b0094
			public const int exo_controls_shuffle_description = 2131427476;
			
			// aapt resource value: 0x7f0b0095
			public const int exo_controls_stop_description = 2131427477;
			
			// aapt resource value: 0x7f0b0096
			public const int exo_download_completed = 2131427478;
			
			// aapt resource value: 0x7f0b0097
			public const int exo_download_description = 2131427479;
			
			// aapt resource value: 0x7f0b0098
			public const int exo_download_downloading = 2131427480;
			
			// aapt resource value: 0x7f0b0099
			public const int exo_download_failed = 2131427481;
			
			// aapt resource value: 0x7f0b009a
			public const int exo_download_notification_channel_name = 2131427482;
			
			// aapt resource value: 0x7f0b009b
			public const int exo_download_removing = 2131427483;
			
			// aapt resource value: 0x7f0b009c
			public const int exo_item_list = 2131427484;
			
			// aapt resource value: 0x7f0b009d
			public const int exo_track_bitrate = 2131427485;
			
			// aapt resource value: 0x7f0b009e
			public const int exo_track_mono = 2131427486;
			
			// aapt resource value: 0x7f0b009f
			public const int exo_track_resolution = 2131427487;
			
			// aapt resource value: 0x7f0b00a0
			public const int exo_track_selection_auto = 2131427488;
			
			// aapt resource value: 0x7f0b00a1
			public const int exo_track_selection_none = 2131427489;
			
			// aapt resource value: 0x7f0b00a2
			public const int exo_track_selection_title_audio = 2131427490;
			
			// aapt resource value: 0x7f0b00a3
			public const int exo_track_selection_title_text = 2131427491;
			
			// aapt resource value: 0x7f0b00a4
			public const int exo_track_selection_title_video = 2131427492;
			
			// aapt resource value: 0x7f0b00a5
			public const int exo_track_stereo = 2131427493;
			
			// aapt resource value: 0x7f0b00a6
			public const int exo_track_surround = 2131427494;
			
			// aapt resource value: 0x7f0b00a7
			public const int exo_track_surround_5_point_1 = 2131427495;
			
			// aapt resource value: 0x7f0b00a8
			public const int exo_track_surround_7_point_1 = 2131427496;
			
			// aapt resource value: 0x7f0b00a9
			public const int exo_track_unknown = 2131427497;
			
			// aapt resource value: 0x7f0b0000
			public const int expand_button_title = 2131427328;
			
			// aapt resource value: 0x7f0b01b8
			public const int expired = 2131427768;
			
			// aapt resource value: 0x7f0b0030
			public const int fab_transformation_scrim_behavior = 2131427376;
			
			// aapt resource value: 0x7f0b0031
			public const int fab_transformation_sheet_behavior = 2131427377;
			
			// aapt resource value: 0x7f0b0336
			public const int fail_to_verify_member = 2131428150;
			
			// aapt resource value: 0x7f0b026d
			public const int file = 2131427949;
			
			// aapt resource value: 0x7f0b005a
			public const int file_picker_app_name = 2131427418;
			
			// aapt resource value: 0x7f0b0047
			public const int file_thumbnail = 2131427399;
			
			// aapt resource value: 0x7f0b027a
			public const int file_too_large = 2131427962;
			
			// aapt resource value: 0x7f0b0279
			public const int file_too_large_title = 2131427961;
			
			// aapt resource value: 0x7f0b026e
			public const int file_type = 2131427950;
			
			// aapt resource value: 0x7f0b0337
			public const int finish = 2131428151;
			
			// aapt resource value: 0x7f0b01c3
			public const int foreign_teachers = 2131427779;
			
			// aapt resource value: 0x7f0b0101
			public const int forward = 2131427585;
			
			// aapt resource value: 0x7f0b0149
			public const int forwarded = 2131427657;
			
			// aapt resource value: 0x7f0b01a7
			public const int friend_request = 2131427751;
			
			// aapt resource value: 0x7f0b01b5
			public const int friend_request_accepted = 2131427765;
			
			// aapt resource value: 0x7f0b01a8
			public const int friend_requests = 2131427752;
			
			// aapt resource value: 0x7f0b0338
			public const int general_cancel = 2131428152;
			
			// aapt resource value: 0x7f0b0339
			public const int general_confirm = 2131428153;
			
			// aapt resource value: 0x7f0b033a
			public const int general_ok = 2131428154;
			
			// aapt resource value: 0x7f0b033b
			public const int general_separator = 2131428155;
			
			// aapt resource value: 0x7f0b033c
			public const int general_unknown = 2131428156;
			
			// aapt resource value: 0x7f0b033d
			public const int general_unknown_exception = 2131428157;
			
			// aapt resource value: 0x7f0b01d8
			public const int generating_barcode = 2131427800;
			
			// aapt resource value: 0x7f0b033e
			public const int generic_donotdisturb = 2131428158;
			
			// aapt resource value: 0x7f0b033f
			public const int generic_no = 2131428159;
			
			// aapt resource value: 0x7f0b0340
			public const int generic_yes = 2131428160;
			
			// aapt resource value: 0x7f0b010f
			public const int go = 2131427599;
			
			// aapt resource value: 0x7f0b0341
			public const int got_it = 2131428161;
			
			// aapt resource value: 0x7f0b0182
			public const int group_admin = 2131427714;
			
			// aapt resource value: 0x7f0b01db
			public const int group_barcode_desc = 2131427803;
			
			// aapt resource value: 0x7f0b01da
			public const int group_barcode_title = 2131427802;
			
			// aapt resource value: 0x7f0b0160
			public const int group_chat = 2131427680;
			
			// aapt resource value: 0x7f0b0161
			public const int group_chat_menu = 2131427681;
			
			// aapt resource value: 0x7f0b016f
			public const int group_create_failed = 2131427695;
			
			// aapt resource value: 0x7f0b018f
			public const int group_dnd = 2131427727;
			
			// aapt resource value: 0x7f0b0190
			public const int group_dnd_desc = 2131427728;
			
			// aapt resource value: 0x7f0b0191
			public const int group_dnd_time = 2131427729;
			
			// aapt resource value: 0x7f0b0193
			public const int group_dnd_time_default = 2131427731;
			
			// aapt resource value: 0x7f0b0192
			public const int group_dnd_time_desc = 2131427730;
			
			// aapt resource value: 0x7f0b019a
			public const int group_identity = 2131427738;
			
			// aapt resource value: 0x7f0b017e
			public const int group_info = 2131427710;
			
			// aapt resource value: 0x7f0b0197
			public const int group_leave = 2131427735;
			
			// aapt resource value: 0x7f0b0281
			public const int group_link = 2131427969;
			
			// aapt resource value: 0x7f0b0184
			public const int group_management = 2131427716;
			
			// aapt resource value: 0x7f0b0183
			public const int group_member = 2131427715;
			
			// aapt resource value: 0x7f0b0194
			public const int group_mute = 2131427732;
			
			// aapt resource value: 0x7f0b0195
			public const int group_mute_desc = 2131427733;
			
			// aapt resource value: 0x7f0b0163
			public const int group_name = 2131427683;
			
			// aapt resource value: 0x7f0b0181
			public const int group_owner = 2131427713;
			
			// aapt resource value: 0x7f0b0196
			public const int group_settings_disabled = 2131427734;
			
			// aapt resource value: 0x7f0b0342
			public const int here_semantic_male = 2131428162;
			
			// aapt resource value: 0x7f0b01ed
			public const int hh_mm = 2131427821;
			
			// aapt resource value: 0x7f0b014a
			public const int hide_annc = 2131427658;
			
			// aapt resource value: 0x7f0b0032
			public const int hide_bottom_view_on_scroll_behavior = 2131427378;
			
			// aapt resource value: 0x7f0b0343
			public const int hint_search = 2131428163;
			
			// aapt resource value: 0x7f0b0344
			public const int history_of_having_been_deleted = 2131428164;
			
			// aapt resource value: 0x7f0b005c
			public const int hms_abort = 2131427420;
			
			// aapt resource value: 0x7f0b005d
			public const int hms_abort_message = 2131427421;
			
			// aapt resource value: 0x7f0b005e
			public const int hms_bindfaildlg_message = 2131427422;
			
			// aapt resource value: 0x7f0b0089
			public const int hms_bindfaildlg_title = 2131427465;
			
			// aapt resource value: 0x7f0b005f
			public const int hms_cancel = 2131427423;
			
			// aapt resource value: 0x7f0b0060
			public const int hms_check_failure = 2131427424;
			
			// aapt resource value: 0x7f0b0061
			public const int hms_check_no_update = 2131427425;
			
			// aapt resource value: 0x7f0b0062
			public const int hms_checking = 2131427426;
			
			// aapt resource value: 0x7f0b0063
			public const int hms_confirm = 2131427427;
			
			// aapt resource value: 0x7f0b0064
			public const int hms_download_failure = 2131427428;
			
			// aapt resource value: 0x7f0b0065
			public const int hms_download_no_space = 2131427429;
			
			// aapt resource value: 0x7f0b0066
			public const int hms_download_retry = 2131427430;
			
			// aapt resource value: 0x7f0b0067
			public const int hms_downloading = 2131427431;
			
			// aapt resource value: 0x7f0b0068
			public const int hms_downloading_loading = 2131427432;
			
			// aapt resource value: 0x7f0b0069
			public const int hms_downloading_new = 2131427433;
			
			// aapt resource value: 0x7f0b006a
			public const int hms_gamebox_name = 2131427434;
			
			// aapt resource value: 0x7f0b006b
			public const int hms_install = 2131427435;
			
			// aapt resource value: 0x7f0b006c
			public const int hms_install_message = 2131427436;
			
			// aapt resource value: 0x7f0b005b
			public const int hms_push_channel = 2131427419;
			
			// aapt resource value: 0x7f0b006d
			public const int hms_retry = 2131427437;
			
			// aapt resource value: 0x7f0b006e
			public const int hms_update = 2131427438;
			
			// aapt resource value: 0x7f0b006f
			public const int hms_update_message = 2131427439;
			
			// aapt resource value: 0x7f0b0070
			public const int hms_update_message_new = 2131427440;
			
			// aapt resource value: 0x7f0b0071
			public const int hms_update_title = 2131427441;
			
			// aapt resource value: 0x7f0b013b
			public const int home = 2131427643;
			
			// aapt resource value: 0x7f0b0288
			public const int importing_file = 2131427976;
			
			// aapt resource value: 0x7f0b0293
			public const int init_error = 2131427987;
			
			// aapt resource value: 0x7f0b0345
			public const int input_error_empty = 2131428165;
			
			// aapt resource value: 0x7f0b0164
			public const int invite_contacts = 2131427684;
			
			// aapt resource value: 0x7f0b0167
			public const int invite_manual = 2131427687;
			
			// aapt resource value: 0x7f0b0166
			public const int invite_phonebook = 2131427686;
			
			// aapt resource value: 0x7f0b0165
			public const int invite_school = 2131427685;
			
			// aapt resource value: 0x7f0b0295
			public const int io_error = 2131427989;
			
			// aapt resource value: 0x7f0b0346
			public const int item_change_mygroupnickname = 2131428166;
			
			// aapt resource value: 0x7f0b0347
			public const int item_clearhistory = 2131428167;
			
			// aapt resource value: 0x7f0b0348
			public const int item_clearhistory_confirmation = 2131428168;
			
			// aapt resource value: 0x7f0b0349
			public const int item_clearhistory_done = 2131428169;
			
			// aapt resource value: 0x7f0b034a
			public const int item_showsendername = 2131428170;
			
			// aapt resource value: 0x7f0b034b
			public const int item_view_groupmembers = 2131428171;
			
			// aapt resource value: 0x7f0b034c
			public const int item_view_grouppreferences = 2131428172;
			
			// aapt resource value: 0x7f0b034d
			public const int join_group_note = 2131428173;
			
			// aapt resource value: 0x7f0b021c
			public const int join_now = 2131427868;
			
			// aapt resource value: 0x7f0b0188
			public const int kick_member = 2131427720;
			
			// aapt resource value: 0x7f0b034e
			public const int lbl_announcement_preview = 2131428174;
			
			// aapt resource value: 0x7f0b034f
			public const int lbl_apply = 2131428175;
			
			// aapt resource value: 0x7f0b0350
			public const int lbl_cancel = 2131428176;
			
			// aapt resource value: 0x7f0b0351
			public const int lbl_cannot_save_picture = 2131428177;
			
			// aapt resource value: 0x7f0b0352
			public const int lbl_confirm = 2131428178;
			
			// aapt resource value: 0x7f0b0353
			public const int lbl_confirm_resend_message = 2131428179;
			
			// aapt resource value: 0x7f0b0354
			public const int lbl_confirm_save_loaction = 2131428180;
			
			// aapt resource value: 0x7f0b0355
			public const int lbl_confirm_save_loaction_prompt = 2131428181;
			
			// aapt resource value: 0x7f0b0356
			public const int lbl_confirm_withdraw_message = 2131428182;
			
			// aapt resource value: 0x7f0b0357
			public const int lbl_empty_message = 2131428183;
			
			// aapt resource value: 0x7f0b0358
			public const int lbl_file_too_big = 2131428184;
			
			// aapt resource value: 0x7f0b0359
			public const int lbl_file_too_big_title = 2131428185;
			
			// aapt resource value: 0x7f0b035a
			public const int lbl_forward_to_all = 2131428186;
			
			// aapt resource value: 0x7f0b035b
			public const int lbl_message_copy = 2131428187;
			
			// aapt resource value: 0x7f0b035c
			public const int lbl_message_withdraw_failed = 2131428188;
			
			// aapt resource value: 0x7f0b035d
			public const int lbl_missing_storage_permissions = 2131428189;
			
			// aapt resource value: 0x7f0b035e
			public const int lbl_no_group_members = 2131428190;
			
			// aapt resource value: 0x7f0b035f
			public const int lbl_ok = 2131428191;
			
			// aapt resource value: 0x7f0b0360
			public const int lbl_option_skip = 2131428192;
			
			// aapt resource value: 0x7f0b0361
			public const int lbl_option_transcode = 2131428193;
			
			// aapt resource value: 0x7f0b0362
			public const int lbl_resend_message = 2131428194;
			
			// aapt resource value: 0x7f0b0363
			public const int lbl_transcode_for_compatibility = 2131428195;
			
			// aapt resource value: 0x7f0b0364
			public const int lbl_transcode_for_compatibility_title = 2131428196;
			
			// aapt resource value: 0x7f0b0365
			public const int lbl_unknown_error = 2131428197;
			
			// aapt resource value: 0x7f0b0366
			public const int lbl_unknown_error_with_text = 2131428198;
			
			// aapt resource value: 0x7f0b0367
			public const int lbl_unknown_group = 2131428199;
			
			// aapt resource value: 0x7f0b0368
			public const int lbl_unknown_user = 2131428200;
			
			// aapt resource value: 0x7f0b0369
			public const int lbl_unsupport_forward_session = 2131428201;
			
			// aapt resource value: 0x7f0b036a
			public const int lbl_unsupported_message_with_placeholder = 2131428202;
			
			// aapt resource value: 0x7f0b036b
			public const int lbl_withdraw_message = 2131428203;
			
			// aapt resource value: 0x7f0b036c
			public const int lbl_withdrawn_message = 2131428204;
			
			// aapt resource value: 0x7f0b00d1
			public const int library_appupdater_author = 2131427537;
			
			// aapt resource value: 0x7f0b00d2
			public const int library_appupdater_authorWebsite = 2131427538;
			
			// aapt resource value: 0x7f0b00d3
			public const int library_appupdater_isOpenSource = 2131427539;
			
			// aapt resource value: 0x7f0b00d4
			public const int library_appupdater_libraryDescription = 2131427540;
			
			// aapt resource value: 0x7f0b00d5
			public const int library_appupdater_libraryName = 2131427541;
			
			// aapt resource value: 0x7f0b00d6
			public const int library_appupdater_libraryWebsite = 2131427542;
			
			// aapt resource value: 0x7f0b00d7
			public const int library_appupdater_licenseId = 2131427543;
			
			// aapt resource value: 0x7f0b00d8
			public const int library_appupdater_repositoryLink = 2131427544;
			
			// aapt resource value: 0x7f0b003b
			public const int library_emoji_author = 2131427387;
			
			// aapt resource value: 0x7f0b003c
			public const int library_emoji_isOpenSource = 2131427388;
			
			// aapt resource value: 0x7f0b003d
			public const int library_emoji_libraryDescription = 2131427389;
			
			// aapt resource value: 0x7f0b003e
			public const int library_emoji_libraryName = 2131427390;
			
			// aapt resource value: 0x7f0b003f
			public const int library_emoji_libraryVersion = 2131427391;
			
			// aapt resource value: 0x7f0b0040
			public const int library_emoji_libraryWebsite = 2131427392;
			
			// aapt resource value: 0x7f0b0041
			public const int library_emoji_licenseId = 2131427393;
			
			// aapt resource value: 0x7f0b0042
			public const int library_emoji_owner = 2131427394;
			
			// aapt resource value: 0x7f0b0043
			public const int library_emoji_repositoryLink = 2131427395;
			
			// aapt resource value: 0x7f0b0044
			public const int library_emoji_year = 2131427396;
			
			// aapt resource value: 0x7f0b0296
			public const int limit_reached = 2131427990;
			
			// aapt resource value: 0x7f0b036d
			public const int link_handler_require_login = 2131428205;
			
			// aapt resource value: 0x7f0b036e
			public const int listitem_member_admin = 2131428206;
			
			// aapt resource value: 0x7f0b0219
			public const int loading_class_info = 2131427865;
			
			// aapt resource value: 0x7f0b01c2
			public const int local_teachers = 2131427778;
			
			// aapt resource value: 0x7f0b012c
			public const int login = 2131427628;
			
			// aapt resource value: 0x7f0b0126
			public const int login_required = 2131427622;
			
			// aapt resource value: 0x7f0b0127
			public const int login_required_message = 2131427623;
			
			// aapt resource value: 0x7f0b023c
			public const int logout = 2131427900;
			
			// aapt resource value: 0x7f0b023f
			public const int logout_last_step = 2131427903;
			
			// aapt resource value: 0x7f0b023e
			public const int logout_message = 2131427902;
			
			// aapt resource value: 0x7f0b023d
			public const int logout_title = 2131427901;
			
			// aapt resource value: 0x7f0b00fe
			public const int mark = 2131427582;
			
			// aapt resource value: 0x7f0b0208
			public const int me = 2131427848;
			
			// aapt resource value: 0x7f0b036f
			public const int me_options_change_nickname = 2131428207;
			
			// aapt resource value: 0x7f0b0370
			public const int me_options_connect_pc = 2131428208;
			
			// aapt resource value: 0x7f0b0371
			public const int me_options_logout = 2131428209;
			
			// aapt resource value: 0x7f0b0372
			public const int me_options_profile_picture = 2131428210;
			
			// aapt resource value: 0x7f0b015e
			public const int media = 2131427678;
			
			// aapt resource value: 0x7f0b015f
			public const int media_expired = 2131427679;
			
			// aapt resource value: 0x7f0b0150
			public const int mention_user = 2131427664;
			
			// aapt resource value: 0x7f0b0244
			public const int menu_barcode_scanner = 2131427908;
			
			// aapt resource value: 0x7f0b0242
			public const int menu_create_group = 2131427906;
			
			// aapt resource value: 0x7f0b0243
			public const int menu_create_institution = 2131427907;
			
			// aapt resource value: 0x7f0b0240
			public const int menu_more_actions = 2131427904;
			
			// aapt resource value: 0x7f0b0241
			public const int menu_search_directory = 2131427905;
			
			// aapt resource value: 0x7f0b0373
			public const int message_info_zhihui_no_body = 2131428211;
			
			// aapt resource value: 0x7f0b0374
			public const int message_info_zhihui_no_title = 2131428212;
			
			// aapt resource value: 0x7f0b0375
			public const int message_info_zhihui_response_required = 2131428213;
			
			// aapt resource value: 0x7f0b0376
			public const int message_logged_out = 2131428214;
			
			// aapt resource value: 0x7f0b0377
			public const int message_mustAuthorize = 2131428215;
			
			// aapt resource value: 0x7f0b0378
			public const int message_noPermission = 2131428216;
			
			// aapt resource value: 0x7f0b0154
			public const int message_options_error = 2131427668;
			
			// aapt resource value: 0x7f0b0379
			public const int message_unidentified_barcode = 2131428217;
			
			// aapt resource value: 0x7f0b037a
			public const int message_uploading = 2131428218;
			
			// aapt resource value: 0x7f0b037b
			public const int message_user_deleted = 2131428219;
			
			// aapt resource value: 0x7f0b013d
			public const int messages = 2131427645;
			
			// aapt resource value: 0x7f0b037c
			public const int messages_imported_invites_title = 2131428220;
			
			// aapt resource value: 0x7f0b037d
			public const int messages_will_be_sent = 2131428221;
			
			// aapt resource value: 0x7f0b015c
			public const int messaging_restricted = 2131427676;
			
			// aapt resource value: 0x7f0b037e
			public const int micIsOff = 2131428222;
			
			// aapt resource value: 0x7f0b0171
			public const int mobile_invite_message = 2131427697;
			
			// aapt resource value: 0x7f0b0170
			public const int mobile_invite_title = 2131427696;
			
			// aapt resource value: 0x7f0b012d
			public const int mobile_number = 2131427629;
			
			// aapt resource value: 0x7f0b0106
			public const int modify = 2131427590;
			
			// aapt resource value: 0x7f0b018c
			public const int modify_group_settings = 2131427724;
			
			// aapt resource value: 0x7f0b0033
			public const int mtrl_chip_close_icon_content_description = 2131427379;
			
			// aapt resource value: 0x7f0b01d5
			public const int my_barcode = 2131427797;
			
			// aapt resource value: 0x7f0b01c1
			public const int my_contacts = 2131427777;
			
			// aapt resource value: 0x7f0b0297
			public const int network_error = 2131427991;
			
			// aapt resource value: 0x7f0b0298
			public const int network_error_message = 2131427992;
			
			// aapt resource value: 0x7f0b01e2
			public const int new_annc = 2131427810;
			
			// aapt resource value: 0x7f0b037f
			public const int new_connection = 2131428223;
			
			// aapt resource value: 0x7f0b0380
			public const int new_message = 2131428224;
			
			// aapt resource value: 0x7f0b00fb
			public const int next = 2131427579;
			
			// aapt resource value: 0x7f0b0131
			public const int nickname = 2131427633;
			
			// aapt resource value: 0x7f0b0381
			public const int nickname_fallback = 2131428225;
			
			// aapt resource value: 0x7f0b0382
			public const int no = 2131428226;
			
			// aapt resource value: 0x7f0b0231
			public const int no_activity_resolved = 2131427889;
			
			// aapt resource value: 0x7f0b0278
			public const int no_app_to_handle_this_file = 2131427960;
			
			// aapt resource value: 0x7f0b0383
			public const int no_contacts_app = 2131428227;
			
			// aapt resource value: 0x7f0b021e
			public const int no_mobile = 2131427870;
			
			// aapt resource value: 0x7f0b0179
			public const int no_one_else_in_group = 2131427705;
			
			// aapt resource value: 0x7f0b0384
			public const int no_response = 2131428228;
			
			// aapt resource value: 0x7f0b0286
			public const int no_storage_message = 2131427974;
			
			// aapt resource value: 0x7f0b0285
			public const int no_storage_title = 2131427973;
			
			// aapt resource value: 0x7f0b0283
			public const int not_logged_in = 2131427971;
			
			// aapt resource value: 0x7f0b0233
			public const int notification = 2131427891;
			
			// aapt resource value: 0x7f0b0385
			public const int notification_channel_group = 2131428229;
			
			// aapt resource value: 0x7f0b0386
			public const int notification_channel_group_details = 2131428230;
			
			// aapt resource value: 0x7f0b0387
			public const int notification_channel_p2p = 2131428231;
			
			// aapt resource value: 0x7f0b0388
			public const int notification_channel_p2p_details = 2131428232;
			
			// aapt resource value: 0x7f0b0389
			public const int notification_channel_system = 2131428233;
			
			// aapt resource value: 0x7f0b038a
			public const int notification_channel_system_details = 2131428234;
			
			// aapt resource value: 0x7f0b038b
			public const int notification_general_ongoing = 2131428235;
			
			// aapt resource value: 0x7f0b0236
			public const int notification_icon = 2131427894;
			
			// aapt resource value: 0x7f0b0237
			public const int notification_icon_desc = 2131427895;
			
			// aapt resource value: 0x7f0b012b
			public const int notification_mask = 2131427627;
			
			// aapt resource value: 0x7f0b038c
			public const int notification_ticker = 2131428236;
			
			// aapt resource value: 0x7f0b00f6
			public const int ok = 2131427574;
			
			// aapt resource value: 0x7f0b038d
			public const int ok_response = 2131428237;
			
			// aapt resource value: 0x7f0b0048
			public const int open_camera = 2131427400;
			
			// aapt resource value: 0x7f0b0284
			public const int open_in_app = 2131427972;
			
			// aapt resource value: 0x7f0b0137
			public const int open_sms_app = 2131427639;
			
			// aapt resource value: 0x7f0b0273
			public const int open_with = 2131427955;
			
			// aapt resource value: 0x7f0b012f
			public const int password = 2131427631;
			
			// aapt resource value: 0x7f0b0034
			public const int password_toggle_content_description = 2131427380;
			
			// aapt resource value: 0x7f0b0035
			public const int path_password_eye = 2131427381;
			
			// aapt resource value: 0x7f0b0036
			public const int path_password_eye_mask_strike_through = 2131427382;
			
			// aapt resource value: 0x7f0b0037
			public const int path_password_eye_mask_visible = 2131427383;
			
			// aapt resource value: 0x7f0b0038
			public const int path_password_strike_through = 2131427384;
			
			// aapt resource value: 0x7f0b011a
			public const int permission_camera = 2131427610;
			
			// aapt resource value: 0x7f0b011b
			public const int permission_contacts = 2131427611;
			
			// aapt resource value: 0x7f0b0119
			public const int permission_denied = 2131427609;
			
			// aapt resource value: 0x7f0b0294
			public const int permission_error = 2131427988;
			
			// aapt resource value: 0x7f0b0118
			public const int permission_init = 2131427608;
			
			// aapt resource value: 0x7f0b0049
			public const int permission_not_given = 2131427401;
			
			// aapt resource value: 0x7f0b011c
			public const int permission_photos = 2131427612;
			
			// aapt resource value: 0x7f0b0117
			public const int permission_required = 2131427607;
			
			// aapt resource value: 0x7f0b038e
			public const int permissions_title = 2131428238;
			
			// aapt resource value: 0x7f0b038f
			public const int phone_number_fallback = 2131428239;
			
			// aapt resource value: 0x7f0b0247
			public const int photo_mode = 2131427911;
			
			// aapt resource value: 0x7f0b0291
			public const int play_now = 2131427985;
			
			// aapt resource value: 0x7f0b0292
			public const int playback = 2131427986;
			
			// aapt resource value: 0x7f0b028e
			public const int playback_progress = 2131427982;
			
			// aapt resource value: 0x7f0b0232
			public const int preferences = 2131427890;
			
			// aapt resource value: 0x7f0b025d
			public const int preparing_message = 2131427933;
			
			// aapt resource value: 0x7f0b0246
			public const int preview = 2131427910;
			
			// aapt resource value: 0x7f0b0390
			public const int preview_image_title = 2131428240;
			
			// aapt resource value: 0x7f0b024b
			public const int preview_mode = 2131427915;
			
			// aapt resource value: 0x7f0b0209
			public const int profile = 2131427849;
			
			// aapt resource value: 0x7f0b01a2
			public const int profile_barcode_default = 2131427746;
			
			// aapt resource value: 0x7f0b020e
			public const int profile_pic_canceled = 2131427854;
			
			// aapt resource value: 0x7f0b020d
			public const int profile_pic_error = 2131427853;
			
			// aapt resource value: 0x7f0b020c
			public const int profile_pic_uploaded = 2131427852;
			
			// aapt resource value: 0x7f0b0189
			public const int promote_member = 2131427721;
			
			// aapt resource value: 0x7f0b0391
			public const int prompt_alert_title = 2131428241;
			
			// aapt resource value: 0x7f0b0392
			public const int prompt_authentication_failed = 2131428242;
			
			// aapt resource value: 0x7f0b0393
			public const int prompt_delete_contact_confirm = 2131428243;
			
			// aapt resource value: 0x7f0b0394
			public const int prompt_demote_group_admin = 2131428244;
			
			// aapt resource value: 0x7f0b0395
			public const int prompt_group_admin_demoted = 2131428245;
			
			// aapt resource value: 0x7f0b0396
			public const int prompt_group_admin_promoted = 2131428246;
			
			// aapt resource value: 0x7f0b0397
			public const int prompt_logout = 2131428247;
			
			// aapt resource value: 0x7f0b0398
			public const int prompt_logout_complete = 2131428248;
			
			// aapt resource value: 0x7f0b0399
			public const int prompt_logout_title = 2131428249;
			
			// aapt resource value: 0x7f0b039a
			public const int prompt_promote_group_admin = 2131428250;
			
			// aapt resource value: 0x7f0b039b
			public const int prompt_remove_group_member_message = 2131428251;
			
			// aapt resource value: 0x7f0b039c
			public const int prompt_remove_group_member_title = 2131428252;
			
			// aapt resource value: 0x7f0b039d
			public const int prompt_teacher_addition_success = 2131428253;
			
			// aapt resource value: 0x7f0b01e7
			public const int push = 2131427815;
			
			// aapt resource value: 0x7f0b00e7
			public const int push_disabled_toast = 2131427559;
			
			// aapt resource value: 0x7f0b00e6
			public const int push_enabled_toast = 2131427558;
			
			// aapt resource value: 0x7f0b00e8
			public const int push_error_toast = 2131427560;
			
			// aapt resource value: 0x7f0b0234
			public const int push_notification = 2131427892;
			
			// aapt resource value: 0x7f0b0235
			public const int push_notification_desc = 2131427893;
			
			// aapt resource value: 0x7f0b00e9
			public const int push_registered = 2131427561;
			
			// aapt resource value: 0x7f0b0140
			public const int query_global = 2131427648;
			
			// aapt resource value: 0x7f0b00fd
			public const int read = 2131427581;
			
			// aapt resource value: 0x7f0b0287
			public const int read_uploading_file = 2131427975;
			
			// aapt resource value: 0x7f0b01e1
			public const int recipients = 2131427809;
			
			// aapt resource value: 0x7f0b0290
			public const int record_again = 2131427984;
			
			// aapt resource value: 0x7f0b028f
			public const int record_now = 2131427983;
			
			// aapt resource value: 0x7f0b0249
			public const int recording = 2131427913;
			
			// aapt resource value: 0x7f0b0139
			public const int recovery = 2131427641;
			
			// aapt resource value: 0x7f0b0271
			public const int redownload = 2131427953;
			
			// aapt resource value: 0x7f0b039e
			public const int refuse_to_attend = 2131428254;
			
			// aapt resource value: 0x7f0b0130
			public const int register = 2131427632;
			
			// aapt resource value: 0x7f0b039f
			public const int release_edition = 2131428255;
			
			// aapt resource value: 0x7f0b010e
			public const int remove = 2131427598;
			
			// aapt resource value: 0x7f0b021d
			public const int remove_from_school = 2131427869;
			
			// aapt resource value: 0x7f0b0172
			public const int remove_invitation = 2131427698;
			
			// aapt resource value: 0x7f0b01ad
			public const int request_intro = 2131427757;
			
			// aapt resource value: 0x7f0b01b1
			public const int request_intro_card = 2131427761;
			
			// aapt resource value: 0x7f0b01b0
			public const int request_intro_class = 2131427760;
			
			// aapt resource value: 0x7f0b01ae
			public const int request_intro_default = 2131427758;
			
			// aapt resource value: 0x7f0b01af
			public const int request_intro_group = 2131427759;
			
			// aapt resource value: 0x7f0b01b3
			public const int request_sent_success = 2131427763;
			
			// aapt resource value: 0x7f0b03a0
			public const int requesterror_general = 2131428256;
			
			// aapt resource value: 0x7f0b0245
			public const int retake = 2131427909;
			
			// aapt resource value: 0x7f0b010b
			public const int retry = 2131427595;
			
			// aapt resource value: 0x7f0b026c
			public const int rich_texts = 2131427948;
			
			// aapt resource value: 0x7f0b026b
			public const int save = 2131427947;
			
			// aapt resource value: 0x7f0b0268
			public const int save_failed_description = 2131427944;
			
			// aapt resource value: 0x7f0b0267
			public const int save_failed_title = 2131427943;
			
			// aapt resource value: 0x7f0b026a
			public const int save_file_description = 2131427946;
			
			// aapt resource value: 0x7f0b0269
			public const int save_file_title = 2131427945;
			
			// aapt resource value: 0x7f0b01d7
			public const int scan_before = 2131427799;
			
			// aapt resource value: 0x7f0b01df
			public const int scan_failed = 2131427807;
			
			// aapt resource value: 0x7f0b01dd
			public const int scanner_camera = 2131427805;
			
			// aapt resource value: 0x7f0b01de
			public const int scanner_library = 2131427806;
			
			// aapt resource value: 0x7f0b024c
			public const int scanning = 2131427916;
			
			// aapt resource value: 0x7f0b03a1
			public const int school_create_failed = 2131428257;
			
			// aapt resource value: 0x7f0b0180
			public const int school_info = 2131427712;
			
			// aapt resource value: 0x7f0b027c
			public const int school_name = 2131427964;
			
			// aapt resource value: 0x7f0b0213
			public const int schools = 2131427859;
			
			// aapt resource value: 0x7f0b0214
			public const int schools_menu = 2131427860;
			
			// aapt resource value: 0x7f0b03a2
			public const int scratchPad_failed = 2131428258;
			
			// aapt resource value: 0x7f0b03d7
			public const int scratchPad_emptyLog = 2131428311;
			
			// aapt resource value: 0x7f0b0113
			public const int search = 2131427603;
			
			// aapt resource value: 0x7f0b0144
			public const int search_classes = 2131427652;
			
			// aapt resource value: 0x7f0b01a4
			public const int search_contacts = 2131427748;
			
			// aapt resource value: 0x7f0b0142
			public const int search_friends = 2131427650;
			
			// aapt resource value: 0x7f0b001f
			public const int search_menu_title = 2131427359;
			
			// aapt resource value: 0x7f0b03a3
			public const int search_people = 2131428259;
			
			// aapt resource value: 0x7f0b0141
			public const int search_result = 2131427649;
			
			// aapt resource value: 0x7f0b0143
			public const int search_schools = 2131427651;
			
			// aapt resource value: 0x7f0b0145
			public const int search_teachers = 2131427653;
			
			// aapt resource value: 0x7f0b01a6
			public const int search_users = 2131427750;
			
			// aapt resource value: 0x7f0b01c0
			public const int select_contacts = 2131427776;
			
			// aapt resource value: 0x7f0b0169
			public const int select_from_phonebook = 2131427689;
			
			// aapt resource value: 0x7f0b0178
			public const int select_member_to_mention = 2131427704;
			
			// aapt resource value: 0x7f0b0205
			public const int select_school = 2131427845;
			
			// aapt resource value: 0x7f0b016a
			public const int selected_contacts = 2131427690;
			
			// aapt resource value: 0x7f0b016b
			public const int selected_contacts_none = 2131427691;
			
			// aapt resource value: 0x7f0b027f
			public const int selected_instructors = 2131427967;
			
			// aapt resource value: 0x7f0b004a
			public const int selection_count = 2131427402;
			
			// aapt resource value: 0x7f0b010a
			public const int send = 2131427594;
			
			// aapt resource value: 0x7f0b0134
			public const int send_code = 2131427636;
			
			// aapt resource value: 0x7f0b0107
			public const int send_message = 2131427591;
			
			// aapt resource value: 0x7f0b02a0
			public const int send_original = 2131428000;
			
			// aapt resource value: 0x7f0b01ac
			public const int send_request = 2131427756;
			
			// aapt resource value: 0x7f0b0147
			public const int session = 2131427655;
			
			// aapt resource value: 0x7f0b0148
			public const int session_info = 2131427656;
			
			// aapt resource value: 0x7f0b01cb
			public const int session_prefs = 2131427787;
			
			// aapt resource value: 0x7f0b014b
			public const int show_annc = 2131427659;
			
			// aapt resource value: 0x7f0b01d9
			public const int show_barcode = 2131427801;
			
			// aapt resource value: 0x7f0b03a4
			public const int show_draft_discard = 2131428260;
			
			// aapt resource value: 0x7f0b028c
			public const int show_help = 2131427980;
			
			// aapt resource value: 0x7f0b01d4
			public const int show_sender_opt = 2131427796;
			
			// aapt resource value: 0x7f0b01e8
			public const int sms = 2131427816;
			
			// aapt resource value: 0x7f0b0133
			public const int sms_code = 2131427635;
			
			// aapt resource value: 0x7f0b01b2
			public const int start_chat = 2131427762;
			
			// aapt resource value: 0x7f0b00dd
			public const int startup = 2131427549;
			
			// aapt resource value: 0x7f0b0122
			public const int stat_auth = 2131427618;
			
			// aapt resource value: 0x7f0b011f
			public const int stat_fail = 2131427615;
			
			// aapt resource value: 0x7f0b0125
			public const int stat_good = 2131427621;
			
			// aapt resource value: 0x7f0b0123
			public const int stat_init = 2131427619;
			
			// aapt resource value: 0x7f0b011e
			public const int stat_load = 2131427614;
			
			// aapt resource value: 0x7f0b0124
			public const int stat_null = 2131427620;
			
			// aapt resource value: 0x7f0b0120
			public const int stat_recv = 2131427616;
			
			// aapt resource value: 0x7f0b0121
			public const int stat_send = 2131427617;
			
			// aapt resource value: 0x7f0b0039
			public const int status_bar_notification_info_overflow = 2131427385;
			
			// aapt resource value: 0x7f0b03a5
			public const int status_connected = 2131428261;
			
			// aapt resource value: 0x7f0b03a6
			public const int status_connecting = 2131428262;
			
			// aapt resource value: 0x7f0b03a7
			public const int status_connecting_to_chat_server = 2131428263;
			
			// aapt resource value: 0x7f0b03a8
			public const int status_connection_exception = 2131428264;
			
			// aapt resource value: 0x7f0b01fb
			public const int status_none = 2131427835;
			
			// aapt resource value: 0x7f0b03a9
			public const int status_offline = 2131428265;
			
			// aapt resource value: 0x7f0b01f9
			public const int status_read = 2131427833;
			
			// aapt resource value: 0x7f0b01fa
			public const int status_unknown = 2131427834;
			
			// aapt resource value: 0x7f0b01f8
			public const int status_viewed = 2131427832;
			
			// aapt resource value: 0x7f0b029c
			public const int stickers = 2131427996;
			
			// aapt resource value: 0x7f0b0112
			public const int stop = 2131427602;
			
			// aapt resource value: 0x7f0b03aa
			public const int stream_scratchPad = 2131428266;
			
			// aapt resource value: 0x7f0b03ab
			public const int string_cancel = 2131428267;
			
			// aapt resource value: 0x7f0b03ac
			public const int string_confirm = 2131428268;
			
			// aapt resource value: 0x7f0b03ad
			public const int string_has_new_friend_requests = 2131428269;
			
			// aapt resource value: 0x7f0b03ae
			public const int string_my_schools = 2131428270;
			
			// aapt resource value: 0x7f0b03af
			public const int string_no_new_friend_requests = 2131428271;
			
			// aapt resource value: 0x7f0b03b0
			public const int string_ok = 2131428272;
			
			// aapt resource value: 0x7f0b0001
			public const int summary_collapsed_preference_list = 2131427329;
			
			// aapt resource value: 0x7f0b0102
			public const int take_back = 2131427586;
			
			// aapt resource value: 0x7f0b014c
			public const int take_picture = 2131427660;
			
			// aapt resource value: 0x7f0b024a
			public const int taking_photo = 2131427914;
			
			// aapt resource value: 0x7f0b0216
			public const int teachers = 2131427862;
			
			// aapt resource value: 0x7f0b0218
			public const int teachers_added = 2131427864;
			
			// aapt resource value: 0x7f0b00f3
			public const int test_notification_content = 2131427571;
			
			// aapt resource value: 0x7f0b00f4
			public const int test_notification_prompt = 2131427572;
			
			// aapt resource value: 0x7f0b00f2
			public const int test_notification_title = 2131427570;
			
			// aapt resource value: 0x7f0b03b1
			public const int text_barcodeExpiration = 2131428273;
			
			// aapt resource value: 0x7f0b03b2
			public const int text_editor = 2131428274;
			
			// aapt resource value: 0x7f0b01b4
			public const int timestamped_request_message = 2131427764;
			
			// aapt resource value: 0x7f0b03b3
			public const int title_class_search = 2131428275;
			
			// aapt resource value: 0x7f0b03b4
			public const int title_class_teacher = 2131428276;
			
			// aapt resource value: 0x7f0b03b5
			public const int title_connection_exception = 2131428277;
			
			// aapt resource value: 0x7f0b03b6
			public const int title_dashboard_home = 2131428278;
			
			// aapt resource value: 0x7f0b03b7
			public const int title_friend_requests = 2131428279;
			
			// aapt resource value: 0x7f0b03b8
			public const int title_group_members = 2131428280;
			
			// aapt resource value: 0x7f0b03b9
			public const int title_invalid_link = 2131428281;
			
			// aapt resource value: 0x7f0b03ba
			public const int title_school_overview = 2131428282;
			
			// aapt resource value: 0x7f0b03bb
			public const int title_settings = 2131428283;
			
			// aapt resource value: 0x7f0b03bc
			public const int title_warning = 2131428284;
			
			// aapt resource value: 0x7f0b03bd
			public const int toast_push_token_error = 2131428285;
			
			// aapt resource value: 0x7f0b029f
			public const int transcode = 2131427999;
			
			// aapt resource value: 0x7f0b029d
			public const int transcode_hevc = 2131427997;
			
			// aapt resource value: 0x7f0b029e
			public const int transcode_rationale = 2131427998;
			
			// aapt resource value: 0x7f0b02a1
			public const int transcoding = 2131428001;
			
			// aapt resource value: 0x7f0b004d
			public const int type_apk = 2131427405;
			
			// aapt resource value: 0x7f0b004e
			public const int type_archive = 2131427406;
			
			// aapt resource value: 0x7f0b004f
			public const int type_certificate = 2131427407;
			
			// aapt resource value: 0x7f0b0050
			public const int type_directory = 2131427408;
			
			// aapt resource value: 0x7f0b0051
			public const int type_document = 2131427409;
			
			// aapt resource value: 0x7f0b0052
			public const int type_drawing = 2131427410;
			
			// aapt resource value: 0x7f0b0053
			public const int type_excel = 2131427411;
			
			// aapt resource value: 0x7f0b0054
			public const int type_image = 2131427412;
			
			// aapt resource value: 0x7f0b0055
			public const int type_music = 2131427413;
			
			// aapt resource value: 0x7f0b0056
			public const int type_pdf = 2131427414;
			
			// aapt resource value: 0x7f0b0057
			public const int type_power_point = 2131427415;
			
			// aapt resource value: 0x7f0b0058
			public const int type_video = 2131427416;
			
			// aapt resource value: 0x7f0b0059
			public const int type_word = 2131427417;
			
			// aapt resource value: 0x7f0b0229
			public const int under_construction = 2131427881;
			
			// aapt resource value: 0x7f0b010d
			public const int undo = 2131427597;
			
			// aapt resource value: 0x7f0b01c8
			public const int unfriend = 2131427784;
			
			// aapt resource value: 0x7f0b01c9
			public const int unfriended_contact = 2131427785;
			
			// aapt resource value: 0x7f0b0282
			public const int unknown_link = 2131427970;
			
			// aapt resource value: 0x7f0b0153
			public const int unknown_message_type = 2131427667;
			
			// aapt resource value: 0x7f0b00e0
			public const int unknown_model = 2131427552;
			
			// aapt resource value: 0x7f0b03be
			public const int unknown_school_name = 2131428286;
			
			// aapt resource value: 0x7f0b00ff
			public const int unread = 2131427583;
			
			// aapt resource value: 0x7f0b0109
			public const int upload = 2131427593;
			
			// aapt resource value: 0x7f0b0260
			public const int upload_failed_message = 2131427936;
			
			// aapt resource value: 0x7f0b025f
			public const int upload_failed_title = 2131427935;
			
			// aapt resource value: 0x7f0b03bf
			public const int upload_file_completed = 2131428287;
			
			// aapt resource value: 0x7f0b0258
			public const int upload_files = 2131427928;
			
			// aapt resource value: 0x7f0b0259
			public const int upload_media = 2131427929;
			
			// aapt resource value: 0x7f0b025e
			public const int uploading_message = 2131427934;
			
			// aapt resource value: 0x7f0b025c
			public const int uploading_title = 2131427932;
			
			// aapt resource value: 0x7f0b0072
			public const int upsdk_app_dl_installing = 2131427442;
			
			// aapt resource value: 0x7f0b0073
			public const int upsdk_app_download_info_new = 2131427443;
			
			// aapt resource value: 0x7f0b0074
			public const int upsdk_app_size = 2131427444;
			
			// aapt resource value: 0x7f0b0075
			public const int upsdk_app_version = 2131427445;
			
			// aapt resource value: 0x7f0b0076
			public const int upsdk_cancel = 2131427446;
			
			// aapt resource value: 0x7f0b0077
			public const int upsdk_checking_update_prompt = 2131427447;
			
			// aapt resource value: 0x7f0b0078
			public const int upsdk_choice_update = 2131427448;
			
			// aapt resource value: 0x7f0b0079
			public const int upsdk_connect_server_fail_prompt_toast = 2131427449;
			
			// aapt resource value: 0x7f0b007a
			public const int upsdk_detail = 2131427450;
			
			// aapt resource value: 0x7f0b007b
			public const int upsdk_getting_message_fail_prompt_toast = 2131427451;
			
			// aapt resource value: 0x7f0b007c
			public const int upsdk_install = 2131427452;
			
			// aapt resource value: 0x7f0b007d
			public const int upsdk_no_available_network_prompt_toast = 2131427453;
			
			// aapt resource value: 0x7f0b007e
			public const int upsdk_ota_app_name = 2131427454;
			
			// aapt resource value: 0x7f0b007f
			public const int upsdk_ota_cancel = 2131427455;
			
			// aapt resource value: 0x7f0b0080
			public const int upsdk_ota_force_cancel_new = 2131427456;
			
			// aapt resource value: 0x7f0b0081
			public const int upsdk_ota_notify_updatebtn = 2131427457;
			
			// aapt resource value: 0x7f0b0082
			public const int upsdk_ota_title = 2131427458;
			
			// aapt resource value: 0x7f0b0083
			public const int upsdk_storage_utils = 2131427459;
			
			// aapt resource value: 0x7f0b0084
			public const int upsdk_third_app_dl_cancel_download_prompt_ex = 2131427460;
			
			// aapt resource value: 0x7f0b0085
			public const int upsdk_third_app_dl_install_failed = 2131427461;
			
			// aapt resource value: 0x7f0b0086
			public const int upsdk_third_app_dl_sure_cancel_download = 2131427462;
			
			// aapt resource value: 0x7f0b0087
			public const int upsdk_update_check_no_new_version = 2131427463;
			
			// aapt resource value: 0x7f0b0088
			public const int upsdk_updating = 2131427464;
			
			// aapt resource value: 0x7f0b023a
			public const int use_markdown = 2131427898;
			
			// aapt resource value: 0x7f0b023b
			public const int use_markdown_desc = 2131427899;
			
			// aapt resource value: 0x7f0b03c0
			public const int user = 2131428288;
			
			// aapt resource value: 0x7f0b0280
			public const int user_link = 2131427968;
			
			// aapt resource value: 0x7f0b03c1
			public const int user_profile_username = 2131428289;
			
			// aapt resource value: 0x7f0b03c2
			public const int user_request_message = 2131428290;
			
			// aapt resource value: 0x7f0b012e
			public const int username = 2131427630;
			
			// aapt resource value: 0x7f0b01a9
			public const int users_found = 2131427753;
			
			// aapt resource value: 0x7f0b0002
			public const int v7_preference_off = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int v7_preference_on = 2131427331;
			
			// aapt resource value: 0x7f0b03c3
			public const int verification_from_group_chat = 2131428291;
			
			// aapt resource value: 0x7f0b03c4
			public const int verification_from_market = 2131428292;
			
			// aapt resource value: 0x7f0b03c5
			public const int verification_from_user = 2131428293;
			
			// aapt resource value: 0x7f0b03c6
			public const int verification_from_worksite = 2131428294;
			
			// aapt resource value: 0x7f0b03c7
			public const int verification_information_has_been_sent = 2131428295;
			
			// aapt resource value: 0x7f0b0248
			public const int video_mode = 2131427912;
			
			// aapt resource value: 0x7f0b0104
			public const int view = 2131427588;
			
			// aapt resource value: 0x7f0b0187
			public const int view_account_details = 2131427719;
			
			// aapt resource value: 0x7f0b0185
			public const int view_group_members = 2131427717;
			
			// aapt resource value: 0x7f0b01e9
			public const int voice = 2131427817;
			
			// aapt resource value: 0x7f0b03c8
			public const int voice_recorder_exit = 2131428296;
			
			// aapt resource value: 0x7f0b03c9
			public const int voice_recorder_exit_context = 2131428297;
			
			// aapt resource value: 0x7f0b03ca
			public const int voice_recorder_exit_keep = 2131428298;
			
			// aapt resource value: 0x7f0b03cb
			public const int voice_recorder_no_work_today = 2131428299;
			
			// aapt resource value: 0x7f0b03cc
			public const int voice_recorder_no_work_today_context = 2131428300;
			
			// aapt resource value: 0x7f0b03cd
			public const int voice_recorder_play_help = 2131428301;
			
			// aapt resource value: 0x7f0b03ce
			public const int voice_recorder_record_help = 2131428302;
			
			// aapt resource value: 0x7f0b03cf
			public const int voice_recorder_recording_help = 2131428303;
			
			// aapt resource value: 0x7f0b03d0
			public const int voice_recorder_recording_volume_help = 2131428304;
			
			// aapt resource value: 0x7f0b03d1
			public const int voice_recorder_save_not_auto = 2131428305;
			
			// aapt resource value: 0x7f0b03d2
			public const int voice_recorder_start_failed = 2131428306;
			
			// aapt resource value: 0x7f0b03d3
			public const int voice_recorder_volume_help = 2131428307;
			
			// aapt resource value: 0x7f0b0289
			public const int voicemail = 2131427977;
			
			// aapt resource value: 0x7f0b028a
			public const int voicemail_seconds = 2131427978;
			
			// aapt resource value: 0x7f0b028d
			public const int volume = 2131427981;
			
			// aapt resource value: 0x7f0b0157
			public const int warning_delete_message = 2131427671;
			
			// aapt resource value: 0x7f0b01d2
			public const int warning_delete_session_message = 2131427794;
			
			// aapt resource value: 0x7f0b01d1
			public const int warning_delete_session_title = 2131427793;
			
			// aapt resource value: 0x7f0b0156
			public const int warning_delete_title = 2131427670;
			
			// aapt resource value: 0x7f0b021b
			public const int warning_join_group_message = 2131427867;
			
			// aapt resource value: 0x7f0b021a
			public const int warning_join_group_title = 2131427866;
			
			// aapt resource value: 0x7f0b0199
			public const int warning_leave_message = 2131427737;
			
			// aapt resource value: 0x7f0b0198
			public const int warning_leave_title = 2131427736;
			
			// aapt resource value: 0x7f0b019c
			public const int warning_remove_member_message = 2131427740;
			
			// aapt resource value: 0x7f0b019b
			public const int warning_remove_member_title = 2131427739;
			
			// aapt resource value: 0x7f0b01ca
			public const int warning_unfriend = 2131427786;
			
			// aapt resource value: 0x7f0b03d4
			public const int x_has_been_deleted = 2131428308;
			
			// aapt resource value: 0x7f0b03d5
			public const int yes = 2131428309;
			
			// aapt resource value: 0x7f0b03d6
			public const int you_are_about_to_delete_contact = 2131428310;
			
			// aapt resource value: 0x7f0b015d
			public const int you_have_been_kicked = 2131427677;
		}
	}
}
#pragma warning restore 1591
