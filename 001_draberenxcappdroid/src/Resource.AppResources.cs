#pragma warning disable 1591
// The resources the code and the layouts name that Resource.designer.cs lacks. Each kind goes on
// from the designer's highest value of that kind (0x7f04.. animations, 0x7f02.. drawables, 0x7f08..
// ids, 0x7f03.. layouts, 0x7f09.. styles), in alphabetical order, so no value is used twice.

namespace draberen.xc.app.droid
{
	public partial class Resource
	{
		public partial class Animation
		{
			// resource value: 0x7f040003
			public const int Fade_In_On = 2130968579;
			// resource value: 0x7f040004
			public const int Fade_Out_On = 2130968580;
			// resource value: 0x7f040005
			public const int pull_in_right = 2130968581;
			// resource value: 0x7f040006
			public const int push_out_left = 2130968582;
			// resource value: 0x7f040007
			public const int xc_fade_appear = 2130968583;
			// resource value: 0x7f040008
			public const int xc_fade_disappear = 2130968584;
		}

		public partial class Drawable
		{
			// resource value: 0x7f020105
			public const int global_window_background_adjusted = 2130837765;
			// resource value: 0x7f020106
			public const int gps_icon_fix = 2130837766;
			// resource value: 0x7f020107
			public const int gps_icon_no_fix = 2130837767;
			// resource value: 0x7f020108
			public const int gps_icon_off = 2130837768;
			// resource value: 0x7f020109
			public const int point_start_gray_2 = 2130837769;
			// resource value: 0x7f02010a
			public const int point_stop = 2130837770;
			// resource value: 0x7f02010b
			public const int seekView_Classic = 2130837771;
			// resource value: 0x7f02010c
			public const int seekView_Klister = 2130837772;
			// resource value: 0x7f02010d
			public const int seekView_Skating = 2130837773;
		}

		public partial class Id
		{
			// resource value: 0x7f08011b
			public const int AddSkisLayout = 2131231003;
			// resource value: 0x7f08011c
			public const int BackgroundImageLayout = 2131231004;
			// resource value: 0x7f08011d
			public const int WeightSlider = 2131231005;
			// resource value: 0x7f08011e
			public const int activityLayout = 2131231006;
			// resource value: 0x7f08011f
			public const int btnClose = 2131231007;
			// resource value: 0x7f080120
			public const int btnDiscard = 2131231008;
			// resource value: 0x7f080121
			public const int btnSave = 2131231009;
			// resource value: 0x7f080122
			public const int button_cancel = 2131231010;
			// resource value: 0x7f080123
			public const int button_ok = 2131231011;
			// resource value: 0x7f080124
			public const int close_dialog = 2131231012;
			// resource value: 0x7f080125
			public const int cmbWeatherSymbol = 2131231013;
			// resource value: 0x7f080126
			public const int content_text = 2131231014;
			// resource value: 0x7f080127
			public const int dateText = 2131231015;
			// resource value: 0x7f080128
			public const int date_entry = 2131231016;
			// resource value: 0x7f080129
			public const int dayText = 2131231017;
			// resource value: 0x7f08012a
			public const int edit_activity_name = 2131231018;
			// resource value: 0x7f08012b
			public const int edit_birthdate = 2131231019;
			// resource value: 0x7f08012c
			public const int edit_email = 2131231020;
			// resource value: 0x7f08012d
			public const int edit_grind_name = 2131231021;
			// resource value: 0x7f08012e
			public const int enter_ski_name = 2131231022;
			// resource value: 0x7f08012f
			public const int external_container = 2131231023;
			// resource value: 0x7f080130
			public const int fragment_MyDraberenView_MenuFooterView = 2131231024;
			// resource value: 0x7f080131
			public const int general_wax_layout = 2131231025;
			// resource value: 0x7f080132
			public const int headerActivityBackButton = 2131231026;
			// resource value: 0x7f080133
			public const int header_container = 2131231027;
			// resource value: 0x7f080134
			public const int header_gps_status = 2131231028;
			// resource value: 0x7f080135
			public const int layout_progress_overlay = 2131231029;
			// resource value: 0x7f080136
			public const int mainview = 2131231030;
			// resource value: 0x7f080137
			public const int myActivitiesFragment = 2131231031;
			// resource value: 0x7f080138
			public const int newsitem_body_webview = 2131231032;
			// resource value: 0x7f080139
			public const int password_retyped = 2131231033;
			// resource value: 0x7f08013a
			public const int profile_input_birthdate = 2131231034;
			// resource value: 0x7f08013b
			public const int profile_save_button = 2131231035;
			// resource value: 0x7f08013c
			public const int radio_temperature = 2131231036;
			// resource value: 0x7f08013d
			public const int root = 2131231037;
			// resource value: 0x7f08013e
			public const int seekbar_evaluation = 2131231038;
			// resource value: 0x7f08013f
			public const int seekview_illustration = 2131231039;
			// resource value: 0x7f080140
			public const int ski_text = 2131231040;
			// resource value: 0x7f080141
			public const int social_fb_button = 2131231041;
			// resource value: 0x7f080142
			public const int social_twitter_button = 2131231042;
			// resource value: 0x7f080143
			public const int social_youtube_button = 2131231043;
			// resource value: 0x7f080144
			public const int tbSendBtn = 2131231044;
			// resource value: 0x7f080145
			public const int temperatureText = 2131231045;
			// resource value: 0x7f080146
			public const int textViewNewsHeading = 2131231046;
			// resource value: 0x7f080147
			public const int tracking_pausePlayButton = 2131231047;
			// resource value: 0x7f080148
			public const int tracking_startStopButton = 2131231048;
			// resource value: 0x7f080149
			public const int txtTemperature = 2131231049;
			// resource value: 0x7f08014a
			public const int videolist_layout = 2131231050;
			// resource value: 0x7f08014b
			public const int videolist_recyclerview_container = 2131231051;
			// resource value: 0x7f08014c
			public const int waxhelper_applyGlider3 = 2131231052;
			// resource value: 0x7f08014d
			public const int waxhelper_button_container = 2131231053;
			// resource value: 0x7f08014e
			public const int waxhelper_imageViewVideo_button = 2131231054;
			// resource value: 0x7f08014f
			public const int weather_layout = 2131231055;
			// resource value: 0x7f080150
			public const int weight_seekbar = 2131231056;
			// resource value: 0x7f080e01
			public const int mainmenu = 2131234305;
			// resource value: 0x7f080e02
			public const int menulist = 2131234306;
			// resource value: 0x7f080b01
			public const int warmbutton = 2131233537;
			// resource value: 0x7f080b02
			public const int coldbutton = 2131233538;
		}

		public partial class Layout
		{
			// resource value: 0x7f030045
			public const int GrindView = 2130903109;
			// resource value: 0x7f030046
			public const int LoadSettingsView = 2130903110;
			// resource value: 0x7f030047
			public const int MapView = 2130903111;
			// resource value: 0x7f030048
			public const int MyActivitiesView = 2130903112;
			// resource value: 0x7f030049
			public const int MyDraberenView = 2130903113;
			// resource value: 0x7f03004a
			public const int PostTrackingView = 2130903114;
			// resource value: 0x7f03004b
			public const int SkiDetailsView = 2130903115;
			// resource value: 0x7f03004c
			public const int SplashScreen = 2130903116;
			// resource value: 0x7f03004d
			public const int TrackingView = 2130903117;
			// resource value: 0x7f03004e
			public const int UserView = 2130903118;
			// resource value: 0x7f03004f
			public const int VideoListView = 2130903119;
			// resource value: 0x7f030050
			public const int WaxHelperView = 2130903120;
			// resource value: 0x7f030051
			public const int WeatherDetailsView = 2130903121;
			// resource value: 0x7f030052
			public const int activity_list_row = 2130903122;
			// resource value: 0x7f030053
			public const int dialog_add_ski = 2130903123;
			// resource value: 0x7f030054
			public const int dialog_date_picker = 2130903124;
			// resource value: 0x7f030055
			public const int dialog_error = 2130903125;
			// resource value: 0x7f030056
			public const int dialog_info = 2130903126;
			// resource value: 0x7f030057
			public const int dialog_reset_password = 2130903127;
			// resource value: 0x7f030058
			public const int dialog_rfid = 2130903128;
			// resource value: 0x7f030059
			public const int dialog_serial_number = 2130903129;
			// resource value: 0x7f03005a
			public const int dialog_signin_registration_first = 2130903130;
			// resource value: 0x7f03005b
			public const int dialog_signin_registration_second = 2130903131;
			// resource value: 0x7f03005c
			public const int dialog_user_logon = 2130903132;
			// resource value: 0x7f03005d
			public const int dialog_user_prompt = 2130903133;
			// resource value: 0x7f03005e
			public const int dialog_wax_helper = 2130903134;
			// resource value: 0x7f03005f
			public const int news_list_row = 2130903135;
			// resource value: 0x7f030060
			public const int skipair_list_skipair_row = 2130903136;
			// resource value: 0x7f030061
			public const int waxhelper_weather_list_row = 2130903137;
			// resource value: 0x7f030062
			public const int waxhelper_weather_select_station_list_row = 2130903138;
			// resource value: 0x7f030801
			public const int listitem_statistics = 2130905089;
			// resource value: 0x7f030b01
			public const int weather_symbol_row = 2130905857;
		}

		public partial class Style
		{
			// resource value: 0x7f090023
			public const int DialogStyle = 2131296291;
		}

		public partial class Styleable
		{
			// The index of attr selectedButtonId in ToolbarFragment, as ToolbarFragment_selectedButtonId.
			public const int ToolbarFragment_selectedButton = 0;
		}
	}
}
#pragma warning restore 1591
