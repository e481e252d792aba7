#pragma warning disable 1591

namespace Bellanex.Client.AndroidClient {
	
	
	public partial class Resource {
		
		public class Id {

			public const int ALT = 2131361897;

			public const int AboutApp = 2131362043;

			public const int AcceptButton = 2131362325;

			public const int ActionCopy = 2131362470;

			public const int ActionForward = 2131362472;

			public const int ActionShare = 2131362471;

			public const int ActionUndo = 2131362473;

			public const int AlertsHeader = 2131362075;

			public const int AnnouncementBody = 2131362074;

			public const int AnnouncementCard = 2131362071;

			public const int AnnouncementGuideline = 2131362213;

			public const int AnnouncementTitle = 2131362073;

			public const int AppIcon = 2131362042;

			public const int AppLinkNotes = 2131362343;

			public const int AttachmentAnnounce = 2131362455;

			public const int AttachmentCamera = 2131362452;

			public const int AttachmentFiles = 2131362454;

			public const int AttachmentGallery = 2131362453;

			public const int AttachmentRichText = 2131362456;

			public const int AudioIcon = 2131362447;

			public const int AudioPlay = 2131362436;

			public const int AudioProgress = 2131362434;

			public const int AudioSize = 2131362448;

			public const int AutoRecord = 2131362437;

			public const int Banner = 2131362044;

			public const int Barcode = 2131362100;

			public const int BarcodeScannerCamera = 2131362467;

			public const int BarcodeScannerLibrary = 2131362468;

			public const int BarcodeScannerMenu = 2131362466;

			public const int BundledFileName = 2131362405;

			public const int BundledFileSize = 2131362406;

			public const int BundledFilesIcon = 2131362404;

			public const int CTRL = 2131361898;

			public const int CameraIndicator = 2131362204;

			public const int CameraPreview = 2131362202;

			public const int CancelButton = 2131362373;

			public const int ChangeGroupIconButton = 2131362297;

			public const int ChangeGroupNameButton = 2131362295;

			public const int ChatAnnouncement = 2131362214;

			public const int ChatBlockedNote = 2131362216;

			public const int ChatDivider = 2131362212;

			public const int ChatLayout = 2131362210;

			public const int ChatMessages = 2131362211;

			public const int ChatReplyBar = 2131362215;

			public const int ClassAdd = 2131362488;

			public const int ClassSearch = 2131362487;

			public const int ClearHistoryButton = 2131362292;

			public const int CloseButton = 2131362102;

			public const int ConfirmButton = 2131362375;

			public const int ConfirmationCheckbox = 2131362072;

			public const int ContactActionChat = 2131362457;

			public const int ContactActionDelete = 2131362458;

			public const int ContactCard = 2131362345;

			public const int ConvoClearBadge = 2131362459;

			public const int ConvoClearHistory = 2131362460;

			public const int Copyright = 2131362051;

			public const int CreateGroupInvitationsList = 2131362220;

			public const int CreateGroupMenu = 2131362464;

			public const int CreateGroupNameEditor = 2131362217;

			public const int CreateGroupNote = 2131362219;

			public const int CreateGroupOptionsList = 2131362218;

			public const int CreateGroup_AddMember = 2131362502;
			
			public const int CreateGroup_Done = 2131362503;
			
			public const int CreateInstitutionClassName = 2131362225;

			public const int CreateInstitutionMenu = 2131362465;

			public const int CreateInstitutionMySchoolChoice = 2131362222;

			public const int CreateInstitutionNewClassChoice = 2131362224;

			public const int CreateInstitutionNewSchoolChoice = 2131362221;

			public const int CreateInstitutionProgress = 2131362226;

			public const int CreateInstitutionSchoolName = 2131362223;

			public const int CreateToolbar = 2131362504;
			
			public const int DashboardNavContacts = 2131362481;

			public const int DashboardNavHome = 2131362480;

			public const int DashboardNavMe = 2131362482;

			public const int DashboardNavigation = 2131362228;

			public const int DashboardOverflow = 2131362462;

			public const int DashboardPager = 2131362227;

			public const int Delete = 2131362255;

			public const int DeleteContactButton = 2131362431;

			public const int DisplayName = 2131362337;

			public const int Done = 2131362254;

			public const int Duration = 2131362435;

			public const int EditBlock = 2131362384;

			public const int Editor = 2131362070;

			public const int EditorHeader = 2131362381;

			public const int Eight = 2131362249;

			public const int EmptyText = 2131362279;

			public const int Empty_View = 2131362505;
			
			public const int ExtraItemIcon = 2131362314;

			public const int ExtraItemTitle = 2131362315;

			public const int FUNCTION = 2131361899;

			public const int FileIcon = 2131362272;

			public const int FileName = 2131362273;

			public const int Five = 2131362246;

			public const int Flashlight = 2131362098;

			public const int Four = 2131362248;

			public const int FriendRequestMessage = 2131362432;

			public const int GroupAdminNote = 2131362298;

			public const int GroupDNDOption = 2131362299;

			public const int GroupDNDSetTime = 2131362300;

			public const int GroupExtrasList = 2131362291;

			public const int GroupIcon = 2131362284;

			public const int GroupIconCard = 2131362294;

			public const int GroupIconImage = 2131362296;

			public const int GroupMembersList = 2131362290;

			public const int GroupMuteOption = 2131362301;

			public const int GroupName = 2131362285;

			public const int GroupPolicyOption = 2131362302;

			public const int GroupSectionHeader = 2131362283;

			public const int HideButton = 2131362087;

			public const int Icon = 2131362410;

			public const int IconContainer = 2131362409;

			public const int ImagePreview = 2131362371;

			public const int ImageView = 2131362388;

			public const int JoinGroup = 2131362289;

			public const int LeaveGroupButton = 2131362293;

			public const int LoadingProgress = 2131362344;

			public const int LoginButton = 2131362047;

			public const int LoginPassword = 2131362046;

			public const int LoginProgress = 2131362048;

			public const int LoginUsername = 2131362045;

			public const int LogsText = 2131362521;

			public const int META = 2131361900;

			public const int MI_Confirm = 2131362506;
			
			public const int MI_Send = 2131362507;
			
			public const int MemberRemove = 2131362476;

			public const int MemberToggleAdmin = 2131362475;

			public const int MemberViewInfo = 2131362474;

			public const int MembersAdd = 2131362478;

			public const int MembersSearch = 2131362477;

			public const int MessageButton = 2131362372;

			public const int MicIndicator = 2131362205;

			public const int Nine = 2131362253;

			public const int Numbers = 2131362244;

			public const int One = 2131362245;

			public const int OpenWith = 2131362408;

			public const int OptionsList = 2131362350;

			public const int Play = 2131362441;

			public const int PlayHelp = 2131362444;

			public const int PlayerView = 2131362389;

			public const int PreviewBlock = 2131362386;

			public const int PreviewHeader = 2131362383;

			public const int PreviewRoot = 2131362387;

			public const int ProfileBarcode = 2131362349;

			public const int ProfileCard = 2131362429;

			public const int ProfileIcon = 2131362324;

			public const int ProfileMobile = 2131362348;

			public const int ProfileName = 2131362332;

			public const int ProfileNickname = 2131362347;

			public const int ProfilePicture = 2131362346;

			public const int ProfileUsername = 2131362433;

			public const int ProgressBar = 2131362101;

			public const int ProgressText = 2131362411;

			public const int Prompt = 2131362241;

			public const int PushCheckbox = 2131362076;

			public const int ReadStatus = 2131362338;

			public const int RecipientsNavContacts = 2131362484;

			public const int RecipientsNavConversations = 2131362483;

			public const int RecipientsNavigation = 2131362391;

			public const int RecipientsPager = 2131362390;

			public const int Record = 2131362442;

			public const int RecordHelp = 2131362443;

			public const int RecoveryCaptcha = 2131362053;

			public const int RecoveryCaptchaImage = 2131362055;

			public const int RecoveryPassword = 2131362056;

			public const int RecoveryProgress = 2131362058;

			public const int RecoverySMSButton = 2131362057;

			public const int RecoveryTFA = 2131362054;

			public const int RecoveryUsername = 2131362052;

			public const int RegisterButton = 2131362049;

			public const int RegisterCaptcha = 2131362060;

			public const int RegisterCaptchaImage = 2131362062;

			public const int RegisterNickname = 2131362065;

			public const int RegisterPassword = 2131362063;

			public const int RegisterProgress = 2131362066;

			public const int RegisterSMSButton = 2131362064;

			public const int RegisterTFA = 2131362061;

			public const int RegisterUsername = 2131362059;

			public const int ReloadableRefresher = 2131362276;

			public const int ReloadableTable = 2131362277;

			public const int ReplyAttachment = 2131362395;

			public const int ReplyButton = 2131362089;

			public const int ReplyEditor = 2131362398;

			public const int ReplyEmoji = 2131362396;

			public const int ReplyPostAnnouncement = 2131362392;

			public const int ReplyScroller = 2131362393;

			public const int ReplySend = 2131362397;

			public const int ReplyVoice = 2131362394;

			public const int RequestMessage = 2131362327;

			public const int RequestTitle = 2131362326;

			public const int ResetButton = 2131362050;

			public const int RetakeButton = 2131362374;

			public const int RetryDownload = 2131362407;

			public const int RichTextEditor = 2131362382;

			public const int RichTextPreview = 2131362385;

			public const int SHIFT = 2131361901;

			public const int SMSCheckbox = 2131362077;

			public const int SMSDateButton = 2131362080;

			public const int SMSDelayButton = 2131362079;

			public const int SMSReviewNote = 2131362081;

			public const int SMSSettingsButton = 2131362078;

			public const int SYM = 2131361902;

			public const int ScannerHelp = 2131362097;

			public const int SchoolAdd = 2131362490;

			public const int SchoolIcon = 2131362287;

			public const int SchoolName = 2131362288;

			public const int SchoolNavClasses = 2131362485;

			public const int SchoolNavTeachers = 2131362486;

			public const int SchoolOverviewNavigation = 2131362400;

			public const int SchoolOverviewPager = 2131362399;

			public const int SchoolSearch = 2131362489;

			public const int SchoolSectionHeader = 2131362286;

			public const int Scroller = 2131362242;

			public const int SearchDirectoryMenu = 2131362463;

			public const int SearchGlobal = 2131362491;

			public const int SearchKeyword = 2131362401;

			public const int SearchMenu = 2131362461;

			public const int SearchResultHeader = 2131362402;

			public const int SearchResults = 2131362403;

			public const int SelectionConfirm = 2131362493;

			public const int SelectionSearch = 2131362492;

			public const int Send = 2131362445;

			public const int SendHelp = 2131362446;

			public const int SessionExpand = 2131362494;

			public const int SessionInfo = 2131362495;

			public const int SessionOptionsList = 2131362430;

			public const int Seven = 2131362251;

			public const int Shoot = 2131362206;

			public const int ShowGroupBarcode = 2131362496;

			public const int ShowHelp = 2131362438;

			public const int Six = 2131362250;

			public const int SwitchDescription = 2131362335;

			public const int SwitchIcon = 2131362333;

			public const int SwitchMode = 2131362207;

			public const int SwitchTitle = 2131362334;

			public const int SwitchWidget = 2131362336;

			public const int TeacherCall = 2131362499;

			public const int TeacherMessage = 2131362498;

			public const int TeacherRemove = 2131362501;

			public const int TeacherToggleAdmin = 2131362500;

			public const int TeacherViewDetails = 2131362497;

			public const int Three = 2131362247;

			public const int Timestamp = 2131362339;

			public const int Tip = 2131362099;

			public const int ToolbarCancel = 2131362508;
			
			public const int Tooltip = 2131362203;

			public const int Two = 2131362243;

			public const int ViewResponses = 2131362088;

			public const int VoiceCheckbox = 2131362082;

			public const int VoiceDateButton = 2131362085;

			public const int VoiceDelayButton = 2131362084;

			public const int VoiceReviewNote = 2131362086;

			public const int VoiceSettingsButton = 2131362083;

			public const int VolumeBar = 2131362440;

			public const int VolumeBarHelp = 2131362439;

			public const int Zero = 2131362252;

			public const int action = 2131362412;

			public const int action0 = 2131362354;

			public const int action_bar = 2131362026;

			public const int action_bar_activity_content = 2131361793;

			public const int action_bar_container = 2131362025;

			public const int action_bar_root = 2131362021;

			public const int action_bar_spinner = 2131361794;

			public const int action_bar_subtitle = 2131361991;

			public const int action_bar_title = 2131361990;

			public const int action_close = 2131362479;

			public const int action_container = 2131362351;

			public const int action_context_bar = 2131362027;

			public const int action_divider = 2131362357;

			public const int action_done = 2131362509;
			
			public const int action_file_report = 2131362510;
			
			public const int action_image = 2131362352;

			public const int action_menu_divider = 2131361795;

			public const int action_menu_presenter = 2131361796;

			public const int action_mode_bar = 2131362023;

			public const int action_mode_bar_stub = 2131362022;

			public const int action_mode_close_button = 2131361992;

			public const int action_preview = 2131362511;
			
			public const int action_send = 2131362512;
			
			public const int action_text = 2131362353;

			public const int actions = 2131362366;

			public const int activity_chooser_view_content = 2131361993;

			public const int add = 2131361887;

			public const int adjacent = 2131361984;

			public const int alert = 2131361985;

			public const int alertTitle = 2131362012;

			public const int alignBounds = 2131361861;

			public const int alignMargins = 2131361862;

			public const int all = 2131361927;

			public const int allsize_textview = 2131362426;

			public const int always = 2131361903;

			public const int app_bar = 2131362269;

			public const int appsize_textview = 2131362425;

			public const int async = 2131361941;

			public const int auto = 2131361914;

			public const int back = 2131361950;

			public const int barrier = 2131361936;

			public const int beginning = 2131361895;

			public const int big_pic = 2131362313;

			public const int blocking = 2131361942;

			public const int bottom = 2131361863;

			public const int bottomSheet = 2131361986;

			public const int bsp_am_label = 2131362193;

			public const int bsp_ampm_hitspace = 2131362191;

			public const int bsp_ampm_toggles = 2131362192;

			public const int bsp_animator = 2131362120;

			public const int bsp_backspace = 2131362143;

			public const int bsp_cancel = 2131362109;

			public const int bsp_center_view = 2131362185;

			public const int bsp_date_picker_first_textview = 2131362118;

			public const int bsp_date_picker_header = 2131362111;

			public const int bsp_date_picker_month_day_year = 2131362117;

			public const int bsp_date_picker_second_textview = 2131362119;

			public const int bsp_day_picker_selected_date_layout = 2131362108;

			public const int bsp_dec_min = 2131362182;

			public const int bsp_divider = 2131362144;

			public const int bsp_done = 2131362110;

			public const int bsp_done_button = 2131362200;

			public const int bsp_fab = 2131362126;

			public const int bsp_half_day_toggle_1 = 2131362197;

			public const int bsp_half_day_toggle_2 = 2131362198;

			public const int bsp_half_day_toggles = 2131362196;

			public const int bsp_half_days_hitspace = 2131362195;

			public const int bsp_header = 2131362139;

			public const int bsp_hour_0_12 = 2131362158;

			public const int bsp_hour_1 = 2131362146;

			public const int bsp_hour_10 = 2131362155;

			public const int bsp_hour_10_22 = 2131362168;

			public const int bsp_hour_11 = 2131362156;

			public const int bsp_hour_11_23 = 2131362169;

			public const int bsp_hour_12 = 2131362157;

			public const int bsp_hour_1_13 = 2131362159;

			public const int bsp_hour_2 = 2131362147;

			public const int bsp_hour_2_14 = 2131362161;

			public const int bsp_hour_3 = 2131362149;

			public const int bsp_hour_3_15 = 2131362160;

			public const int bsp_hour_4 = 2131362148;

			public const int bsp_hour_4_16 = 2131362162;

			public const int bsp_hour_5 = 2131362150;

			public const int bsp_hour_5_17 = 2131362163;

			public const int bsp_hour_6 = 2131362151;

			public const int bsp_hour_6_18 = 2131362164;

			public const int bsp_hour_7 = 2131362152;

			public const int bsp_hour_7_19 = 2131362165;

			public const int bsp_hour_8 = 2131362153;

			public const int bsp_hour_8_20 = 2131362166;

			public const int bsp_hour_9 = 2131362154;

			public const int bsp_hour_9_21 = 2131362167;

			public const int bsp_hour_space = 2131362186;

			public const int bsp_hours = 2131362188;

			public const int bsp_inc_min = 2131362183;

			public const int bsp_input_ampm = 2131362142;

			public const int bsp_input_time = 2131362141;

			public const int bsp_input_time_container = 2131362140;

			public const int bsp_line = 2131362199;

			public const int bsp_minute_0 = 2131362170;

			public const int bsp_minute_10 = 2131362173;

			public const int bsp_minute_15 = 2131362172;

			public const int bsp_minute_20 = 2131362174;

			public const int bsp_minute_25 = 2131362175;

			public const int bsp_minute_30 = 2131362176;

			public const int bsp_minute_35 = 2131362177;

			public const int bsp_minute_40 = 2131362178;

			public const int bsp_minute_45 = 2131362179;

			public const int bsp_minute_5 = 2131362171;

			public const int bsp_minute_50 = 2131362180;

			public const int bsp_minute_55 = 2131362181;

			public const int bsp_minutes = 2131362190;

			public const int bsp_minutes_space = 2131362189;

			public const int bsp_month_animator = 2131362121;

			public const int bsp_month_picker = 2131362123;

			public const int bsp_month_text_view = 2131362201;

			public const int bsp_month_view = 2131362114;

			public const int bsp_month_year_title = 2131362113;

			public const int bsp_month_year_title_container = 2131362115;

			public const int bsp_next = 2131362116;

			public const int bsp_numberpad_time_picker_view = 2131362103;

			public const int bsp_ok_button = 2131362104;

			public const int bsp_pad_numeric = 2131362145;

			public const int bsp_pm_label = 2131362194;

			public const int bsp_prev = 2131362112;

			public const int bsp_primary = 2131362106;

			public const int bsp_secondary = 2131362107;

			public const int bsp_separator = 2131362187;

			public const int bsp_text0 = 2131362127;

			public const int bsp_text1 = 2131362128;

			public const int bsp_text10 = 2131362137;

			public const int bsp_text11 = 2131362138;

			public const int bsp_text2 = 2131362129;

			public const int bsp_text3 = 2131362130;

			public const int bsp_text4 = 2131362131;

			public const int bsp_text5 = 2131362132;

			public const int bsp_text6 = 2131362133;

			public const int bsp_text7 = 2131362134;

			public const int bsp_text8 = 2131362135;

			public const int bsp_text9 = 2131362136;

			public const int bsp_time_display = 2131362184;

			public const int bsp_time_display_background = 2131362125;

			public const int bsp_time_picker = 2131362105;

			public const int bsp_time_picker_dialog = 2131362124;

			public const int bsp_viewpager = 2131362122;

			public const int buttonPanel = 2131361999;

			public const int cancel_action = 2131362355;

			public const int cancel_bg = 2131362415;

			public const int cancel_imageview = 2131362416;

			public const int capture = 2131361945;

			public const int center = 2131361864;

			public const int center_horizontal = 2131361865;

			public const int center_vertical = 2131361866;

			public const int chains = 2131361937;

			public const int checkbox = 2131362019;

			public const int chronometer = 2131362362;

			public const int circular = 2131361974;

			public const int clip_horizontal = 2131361867;

			public const int clip_vertical = 2131361868;

			public const int cloudy = 2131361955;

			public const int collapseActionView = 2131361904;

			public const int container = 2131362069;

			public const int content = 2131362015;

			public const int contentFrame = 2131362449;

			public const int contentPanel = 2131362002;

			public const int content_layout = 2131362427;

			public const int content_textview = 2131362428;

			public const int coordinator = 2131362231;

			public const int custom = 2131362009;

			public const int customPanel = 2131362008;

			public const int daylight = 2131361956;

			public const int decor_content_parent = 2131362024;

			public const int default_activity_button = 2131361996;

			public const int design_bottom_sheet = 2131362233;

			public const int design_menu_item_action_area = 2131362238;

			public const int design_menu_item_action_area_stub = 2131362237;

			public const int design_menu_item_text = 2131362236;

			public const int design_navigation_view = 2131362235;

			public const int deviceDefault = 2131361971;

			public const int dialer = 2131362240;

			public const int dimensions = 2131361938;

			public const int direct = 2131361939;

			public const int directory_empty_view = 2131362275;

			public const int directory_recycler_view = 2131362274;

			public const int disableHome = 2131361880;

			public const int divider = 2131362419;

			public const int done = 2131362469;

			public const int download_info_progress = 2131362306;

			public const int draw3x3 = 2131361959;

			public const int draw4x4 = 2131361960;

			public const int drawPhi = 2131361961;

			public const int dynamic = 2131361975;

			public const int edit_query = 2131362028;

			public const int emojiPopupWindowSkinPopupContainer = 2131362256;

			public const int emojiViewDivider = 2131362258;

			public const int emojiViewPager = 2131362259;

			public const int emojiViewTab = 2131362257;

			public const int empty = 2131362260;

			public const int empty_list = 2131362278;

			public const int empty_view = 2131362513;
			
			public const int end = 2131361869;

			public const int end_padder = 2131362368;

			public const int enterAlways = 2131361908;

			public const int enterAlwaysCollapsed = 2131361909;

			public const int exitUntilCollapsed = 2131361910;

			public const int exo_artwork = 2131361839;

			public const int exo_buffering = 2131361840;

			public const int exo_content_frame = 2131361841;

			public const int exo_controller = 2131361842;

			public const int exo_controller_placeholder = 2131361843;

			public const int exo_duration = 2131361844;

			public const int exo_error_message = 2131361845;

			public const int exo_ffwd = 2131361846;

			public const int exo_next = 2131361847;

			public const int exo_overlay = 2131361848;

			public const int exo_pause = 2131361849;

			public const int exo_play = 2131361850;

			public const int exo_position = 2131361851;

			public const int exo_prev = 2131361852;

			public const int exo_progress = 2131361853;

			public const int exo_repeat_toggle = 2131361854;

			public const int exo_rew = 2131361855;

			public const int exo_shuffle = 2131361856;

			public const int exo_shutter = 2131361857;

			public const int exo_subtitles = 2131361858;

			public const int exo_track_selection_view = 2131362261;

			public const int expand_activities_button = 2131361994;

			public const int expanded_menu = 2131362018;

			public const int exposureCorrection = 2131361948;

			public const int fast_scroller = 2131362280;

			public const int fast_scroller_bar = 2131362340;

			public const int fast_scroller_bubble = 2131362341;

			public const int fast_scroller_handle = 2131362342;

			public const int file_duration = 2131362264;

			public const int file_gallery = 2131362270;

			public const int file_name = 2131362265;

			public const int file_open_camera = 2131362267;

			public const int file_open_video_camera = 2131362268;

			public const int file_selected = 2131362266;

			public const int file_thumbnail = 2131362263;

			public const int fill = 2131361870;

			public const int fill_horizontal = 2131361871;

			public const int fill_vertical = 2131361872;

			public const int filled = 2131361925;

			public const int fit = 2131361977;

			public const int @fixed = 2131361923;

			public const int fixed_height = 2131361978;

			public const int fixed_width = 2131361979;

			public const int fluorescent = 2131361957;

			public const int focus = 2131361946;

			public const int focusMarkerContainer = 2131362208;

			public const int focusWithMarker = 2131361947;

			public const int footer = 2131361988;

			public const int forever = 2131361943;

			public const int front = 2131361951;

			public const int ghost_view = 2131361802;

			public const int glide_custom_view_target_tag = 2131361838;

			public const int gone = 2131361928;

			public const int group_divider = 2131362014;

			public const int h263 = 2131361972;

			public const int h264 = 2131361973;

			public const int header = 2131361989;

			public const int highest = 2131361964;

			public const int hms_message_text = 2131362303;

			public const int hms_progress_bar = 2131362305;

			public const int hms_progress_text = 2131362304;

			public const int home = 2131361797;

			public const int homeAsUp = 2131361881;

			public const int home_badge = 2131362320;

			public const int home_icon = 2131362319;

			public const int home_preview = 2131362322;

			public const int home_time = 2131362323;

			public const int home_title = 2131362321;

			public const int horizontal = 2131361859;

			public const int icon = 2131361998;

			public const int icon_frame = 2131362262;

			public const int icon_group = 2131362367;

			public const int id_appbar = 2131362067;

			public const int ifRoom = 2131361905;

			public const int image = 2131361995;

			public const int image_orientation = 2131361828;

			public const int incandescent = 2131361958;

			public const int info = 2131362363;

			public const int invisible = 2131361929;

			public const int italic = 2131361944;

			public const int item = 2131362328;

			public const int item_check = 2131362331;

			public const int item_file_image = 2131362316;

			public const int item_file_subtitle = 2131362318;

			public const int item_file_title = 2131362317;

			public const int item_icon = 2131362329;

			public const int item_name = 2131362330;

			public const int item_touch_helper_previous_elevation = 2131361792;

			public const int labeled = 2131361915;

			public const int largeLabel = 2131362230;

			public const int left = 2131361873;

			public const int line1 = 2131361820;

			public const int line3 = 2131361821;

			public const int linear_buttons = 2131362312;

			public const int linear_icons = 2131362311;

			public const int listMode = 2131361877;

			public const int list_item = 2131361997;

			public const int lowest = 2131361965;

			public const int masked = 2131362451;

			public const int max1080p = 2131361966;

			public const int max2160p = 2131361967;

			public const int max480p = 2131361968;

			public const int max720p = 2131361969;

			public const int maxQvga = 2131361970;

			public const int media_actions = 2131362356;

			public const int menuAdd = 2131362514;
			
			public const int menuCreateGroup = 2131362515;
			
			public const int menuCreateOrganization = 2131362516;
			
			public const int menuDebugLog = 2131362517;
			
			public const int menuScan = 2131362518;
			
			public const int menuSearch = 2131362519;
			
			public const int message = 2131362041;

			public const int message_announcement = 2131362094;

			public const int message_announcement_body = 2131362093;

			public const int message_announcement_title = 2131362092;

			public const int message_content = 2131362271;

			public const int message_guideline = 2131362369;

			public const int message_nickname = 2131362090;

			public const int message_profile = 2131362091;

			public const int message_resend = 2131362096;

			public const int message_status = 2131362095;

			public const int middle = 2131361896;

			public const int mini = 2131361920;

			public const int mtrl_child_content_container = 2131361812;

			public const int mtrl_internal_children_alpha_tag = 2131361813;

			public const int multiply = 2131361888;

			public const int name_layout = 2131362420;

			public const int name_textview = 2131362421;

			public const int navigation_header_container = 2131362234;

			public const int never = 2131361906;

			public const int nextStep = 2131362520;
			
			public const int none = 2131361882;

			public const int normal = 2131361878;

			public const int notification_background = 2131362365;

			public const int notification_main_column = 2131362359;

			public const int notification_main_column_container = 2131362358;

			public const int off = 2131361952;

			public const int on = 2131361953;

			public const int one = 2131361976;

			public const int outline = 2131361926;

			public const int packed = 2131361934;

			public const int parallax = 2131361918;

			public const int parent = 2131361930;

			public const int parentPanel = 2131362001;

			public const int parent_matrix = 2131361803;

			public const int percent = 2131361931;

			public const int picture = 2131361962;

			public const int pin = 2131361919;

			public const int progress_circular = 2131361798;

			public const int progress_horizontal = 2131361799;

			public const int radio = 2131362020;

			public const int recycler_view = 2131362377;

			public const int right = 2131361874;

			public const int right_btn = 2131362310;

			public const int right_icon = 2131362364;

			public const int right_side = 2131362360;

			public const int save_image_matrix = 2131361804;

			public const int save_non_transition_alpha = 2131361805;

			public const int save_scale_type = 2131361806;

			public const int screen = 2131361889;

			public const int scroll = 2131361911;

			public const int scrollIndicatorDown = 2131362007;

			public const int scrollIndicatorUp = 2131362003;

			public const int scrollView = 2131362004;

			public const int scroll_layout = 2131362418;

			public const int scrollable = 2131361924;

			public const int search_badge = 2131362030;

			public const int search_bar = 2131362029;

			public const int search_button = 2131362031;

			public const int search_close_btn = 2131362036;

			public const int search_edit_frame = 2131362032;

			public const int search_go_btn = 2131362038;

			public const int search_mag_icon = 2131362033;

			public const int search_plate = 2131362034;

			public const int search_src_text = 2131362035;

			public const int search_voice_btn = 2131362039;

			public const int seekbar = 2131362378;

			public const int seekbar_value = 2131362379;

			public const int select_dialog_listview = 2131362040;

			public const int selected = 2131361916;

			public const int shortcut = 2131362016;

			public const int showCustom = 2131361883;

			public const int showHome = 2131361884;

			public const int showTitle = 2131361885;

			public const int size_layout = 2131362424;

			public const int smallLabel = 2131362229;

			public const int small_btn = 2131362307;

			public const int smallicon = 2131362308;

			public const int snackbar_action = 2131361814;

			public const int snackbar_text = 2131361815;

			public const int snap = 2131361912;

			public const int snapMargins = 2131361913;

			public const int spacer = 2131362000;

			public const int spherical_view = 2131361980;

			public const int spinner = 2131362376;

			public const int split_action_bar = 2131361800;

			public const int spread = 2131361932;

			public const int spread_inside = 2131361935;

			public const int src_atop = 2131361890;

			public const int src_in = 2131361891;

			public const int src_over = 2131361892;

			public const int standard = 2131361940;

			public const int start = 2131361875;

			public const int state_current = 2131361829;

			public const int state_default = 2131361830;

			public const int state_exit = 2131361831;

			public const int state_origin = 2131361832;

			public const int state_temp = 2131361833;

			public const int state_thumb = 2131361834;

			public const int state_touch_drag = 2131361835;

			public const int state_touch_scale = 2131361836;

			public const int status_bar_latest_event_content = 2131362309;

			public const int stretch = 2131361922;

			public const int submenuarrow = 2131362017;

			public const int submit_area = 2131362037;

			public const int surface_view = 2131361981;

			public const int surface_view_root = 2131362209;

			public const int switchWidget = 2131362380;

			public const int tabMode = 2131361879;

			public const int table_recycler = 2131362282;

			public const int table_root = 2131362281;

			public const int tag_transition_group = 2131361822;

			public const int tag_unhandled_key_event_manager = 2131361823;

			public const int tag_unhandled_key_listeners = 2131361824;

			public const int text = 2131361825;

			public const int text2 = 2131361826;

			public const int textSpacerNoButtons = 2131362006;

			public const int textSpacerNoTitle = 2131362005;

			public const int textStart = 2131361921;

			public const int text_input_password_toggle = 2131362239;

			public const int textinput_counter = 2131361816;

			public const int textinput_error = 2131361817;

			public const int textinput_helper_text = 2131361818;

			public const int texture_view = 2131361982;

			public const int third_app_dl_progress_text = 2131362413;

			public const int third_app_dl_progressbar = 2131362417;

			public const int third_app_warn_text = 2131362414;

			public const int time = 2131362361;

			public const int title = 2131361827;

			public const int titleDividerNoCustom = 2131362013;

			public const int title_template = 2131362011;

			public const int toolbar = 2131362068;

			public const int top = 2131361876;

			public const int topPanel = 2131362010;

			public const int torch = 2131361954;

			public const int touch_outside = 2131362232;

			public const int transition_current_scene = 2131361807;

			public const int transition_layout_save = 2131361808;

			public const int transition_position = 2131361809;

			public const int transition_scene_layoutid_cache = 2131361810;

			public const int transition_transform = 2131361811;

			public const int uniform = 2131361893;

			public const int unlabeled = 2131361917;

			public const int up = 2131361801;

			public const int useLogo = 2131361886;

			public const int validTime = 2131361987;

			public const int version_layout = 2131362422;

			public const int version_textview = 2131362423;

			public const int vertical = 2131361860;

			public const int video = 2131361963;

			public const int video_play = 2131362370;

			public const int view_image_watcher = 2131361837;

			public const int view_offset_helper = 2131361819;

			public const int visible = 2131362450;

			public const int when_playing = 2131361983;

			public const int withText = 2131361907;

			public const int wrap = 2131361933;

			public const int wrap_content = 2131361894;

			public const int zoom = 2131361949;

			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
	}
}
#pragma warning restore 1591
