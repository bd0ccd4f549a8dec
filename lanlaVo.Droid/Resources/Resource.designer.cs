// The app's resource ids (Resources/), as the Android build generates them for a Xamarin project.
// Values the code writes as numbers keep those numbers.
namespace lanlaVo.Droid
{
	public partial class Resource
	{
		public partial class Animation
		{
			public const int Push_In = 0x7F010000;
			public const int Push_In_Fade_In = 0x7F010001;
			public const int Push_Out = 0x7F010002;
			public const int Push_Out_Fade_Out = 0x7F010003;
		}
		public partial class Color
		{
			public const int action_close_text = 0x7F05024F;
			public const int action_continue_text = 0x7F050269;
			public const int action_item_bg = 0x7F0500C0;
			public const int action_view_text = 0x7F050033;
			public const int alt_text = 0x7F050000;
			public const int app_error = 0x7F050001;
			public const int app_succes = 0x7F050002;
			public const int colorPrimaryTranslucent = 0x7F050003;
			public const int color_cf_out_of_scope = 0x7F050004;
			public const int color_generic_text_default = 0x7F050005;
			public const int color_palette_2 = 0x7F050006;
			public const int color_primary = 0x7F050007;
			public const int common_fbidge_blue = 0x7F050008;
			public const int component_gray = 0x7F050009;
			public const int dialog_list_bg = 0x7F0500A5;
			public const int grey_dark = 0x7F05000A;
			public const int industrialGrey = 0x7F05000B;
			public const int navbar = 0x7F05000C;
			public const int primaryOrange = 0x7F05000D;
			public const int red = 0x7F05000E;
			public const int text_primary_dark = 0x7F05000F;
			public const int white = 0x7F050010;
		}
		public partial class Dimension
		{
			public const int abc_control_padding_material = 0x7F060000;
			public const int abc_text_size_small_material = 0x7F060001;
			public const int cover_count_txt_size = 0x7F060002;
			public const int dp_margin_small = 0x7F060003;
			public const int padding_horizontal_medium = 0x7F060004;
			public const int text_body_2 = 0x7F060005;
			public const int text_margin = 0x7F060006;
			public const int text_small = 0x7F060007;
		}
		public partial class Dimen
		{
			public const int table_item_margin = 0x7F060008;
		}
		public partial class Drawable
		{
			public const int call_center = 0x7F070000;
			public const int chope = 0x7F070001;
			public const int default_brand = 0x7F070002;
			public const int diningcity = 0x7F070003;
			public const int eatigo = 0x7F070004;
			public const int filter_tag_bg_selector = 0x7F070005;
			public const int ic_action_cross = 0x7F070006;
			public const int ic_action_success = 0x7F070007;
			public const int ic_menu_chat = 0x7F070008;
			public const int ic_menu_dashboard = 0x7F070009;
			public const int ic_menu_jit_dining = 0x7F07000A;
			public const int ic_menu_logout = 0x7F07000B;
			public const int ic_menu_reservation_arrival = 0x7F07000C;
			public const int ic_menu_reservation_create = 0x7F07000D;
			public const int ic_menu_reservation_enquiry = 0x7F07000E;
			public const int ic_menu_restaurant = 0x7F07000F;
			public const int ic_menu_table_status = 0x7F070010;
			public const int menu_hide_delete_item = 0x7F070011;
			public const int menu_show_delete_item = 0x7F070012;
			public const int okibook = 0x7F070013;
			public const int open_rice = 0x7F070014;
			public const int quando = 0x7F070015;
			public const int rounded_rectangle_white = 0x7F070016;
			public const int rsvn_cancel_pressed = 0x7F070017;
			public const int rsvn_confirm_pressed = 0x7F070018;
			public const int vtext_pending = 0x7F07001A;
			public const int vtext_published = 0x7F07001B;
			public const int vtext_rejected = 0x7F07001C;
			public const int web = 0x7F070019;
		}
		public partial class Id
		{
			public const int action_add = 0x7F080000;
			public const int action_add_rsvn = 0x7F080001;
			public const int action_approve = 0x7F080002;
			public const int action_assign = 0x7F080003;
			public const int action_btn = 0x7F080004;
			public const int action_calendar = 0x7F080005;
			public const int action_cancel = 0x7F080006;
			public const int action_change_domain = 0x7F0800B6;
			public const int action_checkin = 0x7F080007;
			public const int action_checkout = 0x7F080008;
			public const int action_close = 0x7F080009;
			public const int action_confirm = 0x7F08000A;
			public const int action_edit = 0x7F08000B;
			public const int action_forget_password = 0x7F0800B7;
			public const int action_login = 0x7F0800B8;
			public const int action_minus = 0x7F08000C;
			public const int action_neg = 0x7F08000D;
			public const int action_next = 0x7F0800B9;
			public const int action_ok = 0x7F08000E;
			public const int action_plus = 0x7F08000F;
			public const int action_pos = 0x7F080010;
			public const int action_prev = 0x7F0800BA;
			public const int action_reject = 0x7F080011;
			public const int action_remove_rsvn_bind = 0x7F080012;
			public const int action_resend = 0x7F0800BB;
			public const int action_reserve = 0x7F080013;
			public const int action_rsvn_list = 0x7F080014;
			public const int action_save = 0x7F080015;
			public const int action_sign_up = 0x7F0800BC;
			public const int action_submit = 0x7F0800BD;
			public const int action_view = 0x7F080016;
			public const int actions_today_btn = 0x7F080017;
			public const int actions_wrapper = 0x7F080018;
			public const int actions_wrpr = 0x7F080019;
			public const int ad_image = 0x7F0800BE;
			public const int adult_count_wrapper = 0x7F08001A;
			public const int arrival_date_val = 0x7F08001B;
			public const int arrival_time_val = 0x7F08001C;
			public const int arrival_time_wrapper = 0x7F08001D;
			public const int at_time_data_wrapper = 0x7F08001E;
			public const int bottom_wrpr = 0x7F08001F;
			public const int calendar = 0x7F080020;
			public const int calendar_overlay = 0x7F080021;
			public const int calendar_view = 0x7F080022;
			public const int calendar_wrapper = 0x7F080023;
			public const int check_in_ratio_chart = 0x7F080024;
			public const int checkin_time_info = 0x7F080025;
			public const int checkout_time_info = 0x7F080026;
			public const int child_count_val = 0x7F080027;
			public const int child_count_wrapper = 0x7F080086;
			public const int children_count_wrapper = 0x7F080028;
			public const int code_wrapper = 0x7F0802BE;
			public const int collapsing_bar_wrapper = 0x7F080029;
			public const int confirm_code_val = 0x7F08002A;
			public const int confirm_code_wrapper = 0x7F08002B;
			public const int contact_info = 0x7F08002C;
			public const int content = 0x7F08002D;
			public const int content_frame = 0x7F08002E;
			public const int content_wrapper = 0x7F08002F;
			public const int content_wrapper2 = 0x7F080030;
			public const int count = 0x7F080031;
			public const int country_flag = 0x7F080032;
			public const int country_list_frag = 0x7F080033;
			public const int cover_dist2_details = 0x7F080034;
			public const int cover_dist2_details_labels = 0x7F080035;
			public const int cover_distribution_chart = 0x7F080036;
			public const int cover_distribution_chart2 = 0x7F080037;
			public const int cover_groups_data_wrapper = 0x7F080038;
			public const int cover_title_data_wrapper = 0x7F080039;
			public const int date_from = 0x7F08003A;
			public const int date_selector_wrapper = 0x7F08003B;
			public const int date_to = 0x7F08003C;
			public const int dialog_title = 0x7F08003D;
			public const int dropdown = 0x7F08003E;
			public const int dummy_focus_layout = 0x7F08003F;
			public const int email_val = 0x7F080040;
			public const int email_wrapper = 0x7F080041;
			public const int error_message_wrapper = 0x7F080042;
			public const int extra_frame_layout = 0x7F080043;
			public const int filters_container = 0x7F080044;
			public const int first_next_btn = 0x7F080045;
			public const int firstname_val = 0x7F080046;
			public const int firstname_wrapper = 0x7F080047;
			public const int form_wrapper = 0x7F080048;
			public const int fragment_container = 0x7F080049;
			public const int fragment_wrapper = 0x7F08004A;
			public const int frame_container = 0x7F08004B;
			public const int global_search = 0x7F08004C;
			public const int guest_count_val = 0x7F08004D;
			public const int guest_count_wrapper = 0x7F0800EC;
			public const int guests_count_wrapper = 0x7F08004E;
			public const int icon = 0x7F08004F;
			public const int icon_close = 0x7F080050;
			public const int icon_main_val = 0x7F080051;
			public const int image_icon = 0x7F080052;
			public const int image_top_icon = 0x7F080053;
			public const int img = 0x7F080054;
			public const int input_additional_request = 0x7F080055;
			public const int input_agree = 0x7F0800BF;
			public const int input_alt_table_desc = 0x7F080056;
			public const int input_code1 = 0x7F0800C0;
			public const int input_code2 = 0x7F0800C1;
			public const int input_code3 = 0x7F0800C2;
			public const int input_code4 = 0x7F0800C3;
			public const int input_confirm_password = 0x7F0800C7;
			public const int input_contact_phone = 0x7F0802BF;
			public const int input_corporate = 0x7F0800C4;
			public const int input_display_wrapper = 0x7F080057;
			public const int input_email = 0x7F080058;
			public const int input_email_confirm = 0x7F080059;
			public const int input_firstname = 0x7F08005A;
			public const int input_lastname = 0x7F08005B;
			public const int input_max_cover = 0x7F0800C5;
			public const int input_no_end_date = 0x7F0802C0;
			public const int input_no_phone_number = 0x7F08005C;
			public const int input_note = 0x7F08005D;
			public const int input_number = 0x7F08005E;
			public const int input_party_name = 0x7F08005F;
			public const int input_password = 0x7F0800C6;
			public const int input_phone = 0x7F080060;
			public const int input_postfix = 0x7F080061;
			public const int input_restaurant_name = 0x7F0800C8;
			public const int input_total_spent = 0x7F080062;
			public const int input_username = 0x7F0800C9;
			public const int label_arrival_date = 0x7F080063;
			public const int label_arrival_time = 0x7F080064;
			public const int label_checkin_time = 0x7F080065;
			public const int label_table = 0x7F080066;
			public const int label_title2 = 0x7F080067;
			public const int language_selection_spinner = 0x7F080068;
			public const int lastname_val = 0x7F080069;
			public const int lastname_wrapper = 0x7F08006A;
			public const int layout_id = 0x7F08006B;
			public const int listview = 0x7F080142;
			public const int loading = 0x7F080144;
			public const int loading_wrapper = 0x7F08006C;
			public const int main_tab = 0x7F08006D;
			public const int main_wrpr = 0x7F08006E;
			public const int menu_caption = 0x7F08006F;
			public const int menu_caption_version = 0x7F080070;
			public const int menu_date_selection = 0x7F080071;
			public const int menu_display_cancelled = 0x7F080072;
			public const int menu_export = 0x7F080073;
			public const int menu_item_period_refresh = 0x7F080074;
			public const int menu_print = 0x7F080075;
			public const int menu_refresh = 0x7F080076;
			public const int menu_title = 0x7F080077;
			public const int msg_val = 0x7F080078;
			public const int no_rsvn_msg = 0x7F0801BE;
			public const int options_recycler_view = 0x7F080079;
			public const int others_wrapper = 0x7F08007A;
			public const int pager = 0x7F08007B;
			public const int panel = 0x7F08007C;
			public const int period_data_wrapper = 0x7F08007D;
			public const int period_enabled = 0x7F0800CA;
			public const int period_items = 0x7F08007E;
			public const int period_items_wrapper = 0x7F08007F;
			public const int period_name = 0x7F080080;
			public const int period_selection_wrapper = 0x7F080081;
			public const int periods_wrapper = 0x7F080082;
			public const int preference_wrapper = 0x7F080083;
			public const int preferences_list = 0x7F0801DE;
			public const int pwd_verified = 0x7F0800CB;
			public const int radio_all_periods = 0x7F080084;
			public const int recycler_view = 0x7F080085;
			public const int rsvn_channels_wrapper = 0x7F080087;
			public const int rsvn_check_input_details = 0x7F080088;
			public const int rsvn_distribution = 0x7F080089;
			public const int rsvn_distribution2 = 0x7F08008A;
			public const int rsvn_info_wrapper = 0x7F08008B;
			public const int salutation_selector = 0x7F08008C;
			public const int salutation_selector_wrapper = 0x7F08008D;
			public const int scroller = 0x7F08008E;
			public const int search_src_text = 0x7F08008F;
			public const int second_next_btn = 0x7F0800CC;
			public const int selected_restaurant_name = 0x7F080090;
			public const int selected_table_info = 0x7F080091;
			public const int source_channel_img = 0x7F080092;
			public const int source_channel_text = 0x7F080093;
			public const int specific_time_wrapper = 0x7F080094;
			public const int spinner = 0x7F08022E;
			public const int status_img = 0x7F0802C1;
			public const int table_item_wrapper = 0x7F080095;
			public const int table_wrapper = 0x7F080096;
			public const int tel_val = 0x7F080097;
			public const int tel_wrapper = 0x7F080098;
			public const int text_title = 0x7F080099;
			public const int time_from = 0x7F08009A;
			public const int time_selector_wrapper = 0x7F08009B;
			public const int time_to = 0x7F08009C;
			public const int timeslot = 0x7F08009D;
			public const int timeslots_wrapper = 0x7F08009E;
			public const int title_alt_val = 0x7F08009F;
			public const int title_main_val = 0x7F0800A0;
			public const int title_period_guest_cover = 0x7F0800A1;
			public const int toolbar = 0x7F0800A2;
			public const int toolbar_wrapper = 0x7F0800A3;
			public const int top_wrpr = 0x7F0800A4;
			public const int value_cancel_rate = 0x7F0800A5;
			public const int value_cancel_rate2 = 0x7F0800A6;
			public const int value_checkin_guests_count = 0x7F0800A7;
			public const int value_checkin_ratio_percent = 0x7F0800A8;
			public const int value_month = 0x7F0800A9;
			public const int value_next_hr_rsvns_count = 0x7F0800AA;
			public const int value_next_hr_rsvns_guests_count = 0x7F0800AB;
			public const int value_period_at_time_cover_percent = 0x7F0800AC;
			public const int value_period_guest_cover = 0x7F0800AD;
			public const int value_period_rsvns_count = 0x7F0800AE;
			public const int value_selected_time = 0x7F0800AF;
			public const int value_total_rsvns_count = 0x7F0800B0;
			public const int value_total_rsvns_guests_count = 0x7F0800B1;
			public const int value_upcoming_rsvns_count = 0x7F0800B2;
			public const int value_upcoming_rsvns_guests_count = 0x7F0800B3;
			public const int view_pager = 0x7F0800B4;
			public const int wrapper = 0x7F0802BD;
			public const int wrapper_lay = 0x7F0800B5;
		}
		public partial class Integer
		{
			public const int table_status_columns = 0x7F0A0000;
		}
		public partial class Layout
		{
			public const int AndroidDrawerHeader = 0x7F0B0000;
			public const int AndroidDrawerView = 0x7F0B0001;
			public const int AndroidYesNoListMsgActionDialogFragment = 0x7F0B0002;
			public const int RsvnChannelFragmentLayout = 0x7F0B0003;
			public const int SalutationFragmentLayout = 0x7F0B0004;
			public const int SignUpFormContactInfoFragment = 0x7F0B0005;
			public const int SignUpFormRestaurantInfoFragment = 0x7F0B0038;
			public const int SignUpFormUserInfoFragment = 0x7F0B0039;
			public const int SignUpPeriodItemFragment = 0x7F0B003A;
			public const int SingUpActivityLayout2 = 0x7F0B0006;
			public const int SplashScreen = 0x7F0B0007;
			public const int action_layout = 0x7F0B0008;
			public const int activity_benefit_approval = 0x7F0B003B;
			public const int activity_benefit_list = 0x7F0B003C;
			public const int activity_edit_benefit = 0x7F0B003D;
			public const int activity_forget_pwd = 0x7F0B003E;
			public const int activity_login = 0x7F0B003F;
			public const int activity_preload = 0x7F0B0009;
			public const int activity_rsvn = 0x7F0B000A;
			public const int activity_rsvn_check = 0x7F0B000B;
			public const int activity_rsvn_list = 0x7F0B000C;
			public const int activity_table_status_list = 0x7F0B000D;
			public const int activity_tip = 0x7F0B000E;
			public const int activity_verify_sms = 0x7F0B0040;
			public const int activity_verify_sms_whitelist = 0x7F0B0041;
			public const int containernumberview = 0x7F0B000F;
			public const int cs_app_opt_helpe_spnr_box_01 = 0x7F0B0010;
			public const int dialog_fragment_with_title = 0x7F0B0011;
			public const int dialog_fragment_without_title = 0x7F0B0012;
			public const int fragment_ads_display = 0x7F0B0042;
			public const int fragment_caller_info = 0x7F0B0013;
			public const int fragment_edit_benefit_confirm = 0x7F0B0014;
			public const int fragment_edit_benefit_cover = 0x7F0B0015;
			public const int fragment_edit_benefit_date_range = 0x7F0B0016;
			public const int fragment_edit_benefit_offer = 0x7F0B0017;
			public const int fragment_edit_benefit_time_range = 0x7F0B0018;
			public const int fragment_edit_cover = 0x7F0B0019;
			public const int fragment_pwd_verify = 0x7F0B0043;
			public const int fragment_reservation_confirm = 0x7F0B0064;
			public const int fragment_reservation_page_list = 0x7F0B0065;
			public const int fragment_reservation_simple_view = 0x7F0B0068;
			public const int fragment_reservation_tentative = 0x7F0B0069;
			public const int fragment_reservation_tentative_reject = 0x7F0B001A;
			public const int fragment_reservation_timeslot_viewer = 0x7F0B001B;
			public const int fragment_reservation_timeslot_viewer_period_wrapper = 0x7F0B001C;
			public const int fragment_reservation_timeslot_viewer_period_wrapper_timeslot = 0x7F0B001D;
			public const int fragment_rsvnactions = 0x7F0B001E;
			public const int fragment_table_status = 0x7F0B001F;
			public const int fragment_toast = 0x7F0B0020;
			public const int frg_dashboard_period_select = 0x7F0B0021;
			public const int frg_dialog_checkout_yesno = 0x7F0B0022;
			public const int frg_dialog_dashboard_period = 0x7F0B0023;
			public const int general_msg_action_frag = 0x7F0B0024;
			public const int item_benefit = 0x7F0B0044;
			public const int item_channel = 0x7F0B0025;
			public const int item_check = 0x7F0B0026;
			public const int item_language = 0x7F0B0027;
			public const int item_name = 0x7F0B0028;
			public const int item_reservation = 0x7F0B0029;
			public const int item_salutation = 0x7F0B002A;
			public const int item_table = 0x7F0B002B;
			public const int item_title = 0x7F0B002C;
			public const int layout_dashboard = 0x7F0B002D;
			public const int layout_options_list_dialog = 0x7F0B002E;
			public const int layout_press_item_list_country = 0x7F0B002F;
			public const int layout_restaurant_activity_checkin = 0x7F0B0030;
			public const int layout_restaurant_activity_checkout = 0x7F0B0031;
			public const int layout_utils_activity_settings = 0x7F0B0032;
			public const int layout_verify_code = 0x7F0B0045;
			public const int simple_spinner_item = 0x7F0B0033;
			public const int simple_spinner_top_item = 0x7F0B0034;
			public const int update_message = 0x7F0B0035;
			public const int view_make_reservation = 0x7F0B0036;
			public const int view_reservation = 0x7F0B0037;
		}
		public partial class Menu
		{
			public const int menu_periods = 0x7F0C0000;
			public const int menu_rsvn_list_options = 0x7F0C0001;
			public const int nav_menu_dashboard = 0x7F0C0002;
		}
		public partial class String
		{
			public const int desc_check_cancel_reservation = 0x7F0E0000;
			public const int desc_check_confirm_reservation = 0x7F0E0001;
			public const int desc_checkout_rsvn = 0x7F0E0002;
			public const int title_cancel_reservation = 0x7F0E0003;
			public const int title_checkout = 0x7F0E0004;
			public const int title_confirm_reservation = 0x7F0E0005;
			public const int title_select_table = 0x7F0E0006;
		}
		public partial class Style
		{
			public const int PrimaryTextAppearanceNormal_Spa = 0x7F0F0000;
		}
	}
}
