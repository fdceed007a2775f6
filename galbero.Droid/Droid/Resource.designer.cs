#pragma warning disable 1591

namespace galbero.Droid {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource {
        
        public class Drawable {
            
            public const int a0 = 2130837504;
            
            public const int a1 = 2130837505;
            
            public const int a2 = 2130837506;
            
            public const int aautomation = 2130837507;
            
            public const int Abandoned = 2130837508;
            
            public const int abc_ab_share_pack_mtrl_alpha = 2130837509;
            
            public const int abc_action_bar_item_background_material = 2130837510;
            
            public const int abc_btn_borderless_material = 2130837511;
            
            public const int abc_btn_check_material = 2130837512;
            
            public const int abc_btn_check_to_on_mtrl_000 = 2130837513;
            
            public const int abc_btn_check_to_on_mtrl_015 = 2130837514;
            
            public const int abc_btn_colored_material = 2130837515;
            
            public const int abc_btn_default_mtrl_shape = 2130837516;
            
            public const int abc_btn_radio_material = 2130837517;
            
            public const int abc_btn_radio_to_on_mtrl_000 = 2130837518;
            
            public const int abc_btn_radio_to_on_mtrl_015 = 2130837519;
            
            public const int abc_btn_switch_to_on_mtrl_00001 = 2130837520;
            
            public const int abc_btn_switch_to_on_mtrl_00012 = 2130837521;
            
            public const int abc_cab_background_internal_bg = 2130837522;
            
            public const int abc_cab_background_top_material = 2130837523;
            
            public const int abc_cab_background_top_mtrl_alpha = 2130837524;
            
            public const int abc_control_background_material = 2130837525;
            
            public const int abc_dialog_material_background = 2130837526;
            
            public const int abc_edit_text_material = 2130837527;
            
            public const int abc_ic_ab_back_material = 2130837528;
            
            public const int abc_ic_arrow_drop_right_black_24dp = 2130837529;
            
            public const int abc_ic_clear_material = 2130837530;
            
            public const int abc_ic_commit_search_api_mtrl_alpha = 2130837531;
            
            public const int abc_ic_go_search_api_material = 2130837532;
            
            public const int abc_ic_menu_copy_mtrl_am_alpha = 2130837533;
            
            public const int abc_ic_menu_cut_mtrl_alpha = 2130837534;
            
            public const int abc_ic_menu_overflow_material = 2130837535;
            
            public const int abc_ic_menu_paste_mtrl_am_alpha = 2130837536;
            
            public const int abc_ic_menu_selectall_mtrl_alpha = 2130837537;
            
            public const int abc_ic_menu_share_mtrl_alpha = 2130837538;
            
            public const int abc_ic_search_api_material = 2130837539;
            
            public const int abc_ic_star_black_16dp = 2130837540;
            
            public const int abc_ic_star_black_36dp = 2130837541;
            
            public const int abc_ic_star_black_48dp = 2130837542;
            
            public const int abc_ic_star_half_black_16dp = 2130837543;
            
            public const int abc_ic_star_half_black_36dp = 2130837544;
            
            public const int abc_ic_star_half_black_48dp = 2130837545;
            
            public const int abc_ic_voice_search_api_material = 2130837546;
            
            public const int abc_item_background_holo_dark = 2130837547;
            
            public const int abc_item_background_holo_light = 2130837548;
            
            public const int abc_list_divider_material = 2130837549;
            
            public const int abc_list_divider_mtrl_alpha = 2130837550;
            
            public const int abc_list_focused_holo = 2130837551;
            
            public const int abc_list_longpressed_holo = 2130837552;
            
            public const int abc_list_pressed_holo_dark = 2130837553;
            
            public const int abc_list_pressed_holo_light = 2130837554;
            
            public const int abc_list_selector_background_transition_holo_dark = 2130837555;
            
            public const int abc_list_selector_background_transition_holo_light = 2130837556;
            
            public const int abc_list_selector_disabled_holo_dark = 2130837557;
            
            public const int abc_list_selector_disabled_holo_light = 2130837558;
            
            public const int abc_list_selector_holo_dark = 2130837559;
            
            public const int abc_list_selector_holo_light = 2130837560;
            
            public const int abc_menu_hardkey_panel_mtrl_mult = 2130837561;
            
            public const int abc_popup_background_mtrl_mult = 2130837562;
            
            public const int abc_ratingbar_indicator_material = 2130837563;
            
            public const int abc_ratingbar_material = 2130837564;
            
            public const int abc_ratingbar_small_material = 2130837565;
            
            public const int abc_scrubber_control_off_mtrl_alpha = 2130837566;
            
            public const int abc_scrubber_control_to_pressed_mtrl_000 = 2130837567;
            
            public const int abc_scrubber_control_to_pressed_mtrl_005 = 2130837568;
            
            public const int abc_scrubber_primary_mtrl_alpha = 2130837569;
            
            public const int abc_scrubber_track_mtrl_alpha = 2130837570;
            
            public const int abc_seekbar_thumb_material = 2130837571;
            
            public const int abc_seekbar_tick_mark_material = 2130837572;
            
            public const int abc_seekbar_track_material = 2130837573;
            
            public const int abc_spinner_mtrl_am_alpha = 2130837574;
            
            public const int abc_spinner_textfield_background_material = 2130837575;
            
            public const int abc_switch_thumb_material = 2130837576;
            
            public const int abc_switch_track_mtrl_alpha = 2130837577;
            
            public const int abc_tab_indicator_material = 2130837578;
            
            public const int abc_tab_indicator_mtrl_alpha = 2130837579;
            
            public const int abc_text_cursor_material = 2130837580;
            
            public const int abc_text_select_handle_left_mtrl_dark = 2130837581;
            
            public const int abc_text_select_handle_left_mtrl_light = 2130837582;
            
            public const int abc_text_select_handle_middle_mtrl_dark = 2130837583;
            
            public const int abc_text_select_handle_middle_mtrl_light = 2130837584;
            
            public const int abc_text_select_handle_right_mtrl_dark = 2130837585;
            
            public const int abc_text_select_handle_right_mtrl_light = 2130837586;
            
            public const int abc_textfield_activated_mtrl_alpha = 2130837587;
            
            public const int abc_textfield_default_mtrl_alpha = 2130837588;
            
            public const int abc_textfield_search_activated_mtrl_alpha = 2130837589;
            
            public const int abc_textfield_search_default_mtrl_alpha = 2130837590;
            
            public const int abc_textfield_search_material = 2130837591;
            
            public const int abc_vector_test = 2130837592;
            
            public const int addnote = 2130837593;
            
            public const int adnan = 2130837594;
            
            public const int Agent = 2130837595;
            
            public const int aimprovement = 2130837596;
            
            public const int airtel = 2130837597;
            
            public const int ais = 2130837598;
            
            public const int alocalization = 2130837599;
            
            public const int Annotation = 2130837600;
            
            public const int apresales = 2130837601;
            
            public const int arrowdown = 2130837602;
            
            public const int arrowsame = 2130837603;
            
            public const int arrowup = 2130837604;
            
            public const int asatnoc = 2130837605;
            
            public const int asde30 = 2130837606;
            
            public const int atransformation = 2130837607;
            
            public const int atransition = 2130837608;
            
            public const int automation = 2130837609;
            
            public const int avd_hide_password = 2130837610;
            
            public const int avd_hide_password_1 = 2130837948;
            
            public const int avd_hide_password_2 = 2130837949;
            
            public const int avd_hide_password_3 = 2130837950;
            
            public const int avd_show_password = 2130837611;
            
            public const int avd_show_password_1 = 2130837951;
            
            public const int avd_show_password_2 = 2130837952;
            
            public const int avd_show_password_3 = 2130837953;
            
            public const int avodafone = 2130837612;
            
            public const int b0 = 2130837613;
            
            public const int b1 = 2130837614;
            
            public const int b2 = 2130837615;
            
            public const int b3 = 2130837616;
            
            public const int backdropCloseIcon = 2130837617;
            
            public const int backdropDown = 2130837618;
            
            public const int backdropHamburgerIcon = 2130837619;
            
            public const int backdropUp = 2130837620;
            
            public const int banglalink = 2130837621;
            
            public const int batelco = 2130837622;
            
            public const int beeline = 2130837623;
            
            public const int bharti = 2130837624;
            
            public const int bhartiinfra = 2130837625;
            
            public const int bhutan = 2130837626;
            
            public const int Blue = 2130837627;
            
            public const int Bookmark = 2130837628;
            
            public const int BookmarkBorder = 2130837629;
            
            public const int brookfield = 2130837630;
            
            public const int bsnl = 2130837631;
            
            public const int btn_checkbox = 2130837632;
            
            public const int btn_checkbox_checked = 2130837633;
            
            public const int btn_checkbox_checked_to_indeterminate_animation = 2130837634;
            
            public const int btn_checkbox_checked_to_unchecked_animation = 2130837635;
            
            public const int btn_checkbox_indeterminate = 2130837636;
            
            public const int btn_checkbox_indeterminate_to_checked_animation = 2130837637;
            
            public const int btn_checkbox_indeterminate_to_unchecked_animation = 2130837638;
            
            public const int btn_checkbox_unchecked = 2130837639;
            
            public const int btn_checkbox_unchecked_to_checked_animation = 2130837640;
            
            public const int btn_checkbox_unchecked_to_indeterminate_animation = 2130837641;
            
            public const int btnRoundedCorners = 2130837642;
            
            public const int builtinSearchEntry = 2130837643;
            
            public const int Bullet = 2130837644;
            
            public const int buycredit = 2130837645;
            
            public const int camgsmc = 2130837646;
            
            public const int ccomment = 2130837647;
            
            public const int cdci = 2130837648;
            
            public const int celcom = 2130837649;
            
            public const int cemail = 2130837650;
            
            public const int CheckableMaterialColor = 2130837651;
            
            public const int cinvoice = 2130837652;
            
            public const int cmessage = 2130837653;
            
            public const int colorButton = 2130837654;
            
            public const int common_full_open_on_phone = 2130837655;
            
            public const int common_google_signin_btn_icon_dark = 2130837656;
            
            public const int common_google_signin_btn_icon_dark_focused = 2130837657;
            
            public const int common_google_signin_btn_icon_dark_normal = 2130837658;
            
            public const int common_google_signin_btn_icon_dark_normal_background = 2130837659;
            
            public const int common_google_signin_btn_icon_disabled = 2130837660;
            
            public const int common_google_signin_btn_icon_light = 2130837661;
            
            public const int common_google_signin_btn_icon_light_focused = 2130837662;
            
            public const int common_google_signin_btn_icon_light_normal = 2130837663;
            
            public const int common_google_signin_btn_icon_light_normal_background = 2130837664;
            
            public const int common_google_signin_btn_text_dark = 2130837665;
            
            public const int common_google_signin_btn_text_dark_focused = 2130837666;
            
            public const int common_google_signin_btn_text_dark_normal = 2130837667;
            
            public const int common_google_signin_btn_text_dark_normal_background = 2130837668;
            
            public const int common_google_signin_btn_text_disabled = 2130837669;
            
            public const int common_google_signin_btn_text_light = 2130837670;
            
            public const int common_google_signin_btn_text_light_focused = 2130837671;
            
            public const int common_google_signin_btn_text_light_normal = 2130837672;
            
            public const int common_google_signin_btn_text_light_normal_background = 2130837673;
            
            public const int Completed = 2130837674;
            
            public const int cphone = 2130837675;
            
            public const int cquote = 2130837676;
            
            public const int credit = 2130837677;
            
            public const int cupdate = 2130837678;
            
            public const int curserstyle = 2130837679;
            
            public const int CurvedMask = 2130837680;
            
            public const int defaultphoto = 2130837681;
            
            public const int degree2 = 2130837682;
            
            public const int degrees2 = 2130837683;
            
            public const int design_bottom_navigation_item_background = 2130837684;
            
            public const int design_fab_background = 2130837685;
            
            public const int design_ic_visibility = 2130837686;
            
            public const int design_ic_visibility_off = 2130837687;
            
            public const int design_password_eye = 2130837688;
            
            public const int design_snackbar_background = 2130837689;
            
            public const int dialog = 2130837690;
            
            public const int digi = 2130837691;
            
            public const int dotamber = 2130837692;
            
            public const int dotgreen = 2130837693;
            
            public const int dotred = 2130837694;
            
            public const int dropdownbuttonimage = 2130837695;
            
            public const int dstcom = 2130837696;
            
            public const int dtac = 2130837697;
            
            public const int du = 2130837698;
            
            public const int edittextPageCount = 2130837699;
            
            public const int efficiencycdc = 2130837700;
            
            public const int eric = 2130837701;
            
            public const int calvalin = 2130837702;
            
            public const int calvalinxxxsmall = 2130837703;
            
            public const int errorimage = 2130837704;
            
            public const int Escalation = 2130837705;
            
            public const int Escalaton = 2130837706;
            
            public const int etisalat = 2130837707;
            
            public const int etl = 2130837708;
            
            public const int FadeToWhite = 2130837709;
            
            public const int ferdi = 2130837710;
            
            public const int FormFieldCheckbox = 2130837711;
            
            public const int FormFieldCheckbox_Checked = 2130837712;
            
            public const int FormFieldCheckbox_UnChecked = 2130837713;
            
            public const int formfieldradiobuttonstyle = 2130837714;
            
            public const int formfieldtextboxcursorcolor = 2130837715;
            
            public const int Fresh = 2130837716;
            
            public const int geo = 2130837717;
            
            public const int global = 2130837718;
            
            public const int globe = 2130837719;
            
            public const int googleg_disabled_color_18 = 2130837720;
            
            public const int googleg_standard_color_18 = 2130837721;
            
            public const int governance = 2130837722;
            
            public const int gp = 2130837723;
            
            public const int grameenphone = 2130837724;
            
            public const int Green = 2130837725;
            
            public const int hagent = 2130837726;
            
            public const int huawei = 2130837727;
            
            public const int hutchison = 2130837728;
            
            public const int ic_arrow_back = 2130837729;
            
            public const int ic_calendar = 2130837730;
            
            public const int ic_launcher = 2130837731;
            
            public const int ic_mtrl_chip_checked_black = 2130837732;
            
            public const int ic_mtrl_chip_checked_circle = 2130837733;
            
            public const int ic_mtrl_chip_close_circle = 2130837734;
            
            public const int ico_heart = 2130837735;
            
            public const int ico_sent = 2130837736;
            
            public const int icon = 2130837737;
            
            public const int imtiaz = 2130837738;
            
            public const int indo3 = 2130837739;
            
            public const int indosat = 2130837740;
            
            public const int indus = 2130837741;
            
            public const int Inhouse = 2130837742;
            
            public const int input_layout_drop_down_icon = 2130837743;
            
            public const int inputlayout_togglecollapseicon = 2130837744;
            
            public const int inputlayout_togglevisibleicon = 2130837745;
            
            public const int jazz = 2130837746;
            
            public const int jehad = 2130837747;
            
            public const int jio = 2130837748;
            
            public const int job = 2130837749;
            
            public const int jobbusiness = 2130837750;
            
            public const int kanban_arrow_dark = 2130837751;
            
            public const int kanban_collapse = 2130837752;
            
            public const int kanbanmenu = 2130837753;
            
            public const int kazeem = 2130837754;
            
            public const int korek = 2130837755;
            
            public const int lao = 2130837756;
            
            public const int lead = 2130837757;
            
            public const int lead1 = 2130837758;
            
            public const int Lead2 = 2130837759;
            
            public const int listagent = 2130837760;
            
            public const int listcity = 2130837761;
            
            public const int listemail = 2130837762;
            
            public const int listnote = 2130837763;
            
            public const int listphone = 2130837764;
            
            public const int listpostcode = 2130837765;
            
            public const int listservice = 2130837766;
            
            public const int liststatus = 2130837767;
            
            public const int mainagent = 2130837768;
            
            public const int mainbusiness = 2130837769;
            
            public const int maroctel = 2130837770;
            
            public const int maxis = 2130837771;
            
            public const int mobi = 2130837772;
            
            public const int mobileone = 2130837773;
            
            public const int mobilink = 2130837774;
            
            public const int mobily = 2130837775;
            
            public const int mobitel = 2130837776;
            
            public const int mom = 2130837777;
            
            public const int More = 2130837778;
            
            public const int mpt = 2130837779;
            
            public const int mtn = 2130837780;
            
            public const int mtrl_snackbar_background = 2130837781;
            
            public const int mtrl_tabs_default_indicator = 2130837782;
            
            public const int mttr = 2130837783;
            
            public const int mytel = 2130837784;
            
            public const int navigation_empty_icon = 2130837785;
            
            public const int nbn = 2130837786;
            
            public const int ncell = 2130837787;
            
            public const int nepal = 2130837788;
            
            public const int nokia = 2130837789;
            
            public const int noti1 = 2130837790;
            
            public const int noti2 = 2130837791;
            
            public const int noti3 = 2130837792;
            
            public const int noti4 = 2130837793;
            
            public const int noti5 = 2130837794;
            
            public const int noti6 = 2130837795;
            
            public const int noti7 = 2130837796;
            
            public const int noti8 = 2130837797;
            
            public const int noti9 = 2130837798;
            
            public const int notification = 2130837799;
            
            public const int notification_action_background = 2130837800;
            
            public const int notification_bg = 2130837801;
            
            public const int notification_bg_low = 2130837802;
            
            public const int notification_bg_low_normal = 2130837803;
            
            public const int notification_bg_low_pressed = 2130837804;
            
            public const int notification_bg_normal = 2130837805;
            
            public const int notification_bg_normal_pressed = 2130837806;
            
            public const int notification_icon_background = 2130837807;
            
            public const int notification_template_icon_bg = 2130837946;
            
            public const int notification_template_icon_low_bg = 2130837947;
            
            public const int notification_tile_bg = 2130837808;
            
            public const int notify_panel_notification_icon_bg = 2130837809;
            
            public const int notix = 2130837810;
            
            public const int nps = 2130837811;
            
            public const int omantel = 2130837812;
            
            public const int ooredoo = 2130837813;
            
            public const int ooredoomy = 2130837814;
            
            public const int opacityButton = 2130837815;
            
            public const int optus = 2130837816;
            
            public const int orange = 2130837817;
            
            public const int ovalbtn = 2130837818;
            
            public const int owner = 2130837819;
            
            public const int p1 = 2130837820;
            
            public const int p2 = 2130837821;
            
            public const int p3 = 2130837822;
            
            public const int p4 = 2130837823;
            
            public const int p5 = 2130837824;
            
            public const int p6 = 2130837825;
            
            public const int pagent = 2130837826;
            
            public const int pin = 2130837827;
            
            public const int popup_forms_android_close_icon = 2130837828;
            
            public const int popup_forms_android_shadow = 2130837829;
            
            public const int popup_forms_dark_theme_close_icon = 2130837830;
            
            public const int popup_forms_light_theme_close_icon = 2130837831;
            
            public const int Progresif = 2130837832;
            
            public const int Purple = 2130837833;
            
            public const int q10b = 2130837834;
            
            public const int q11b = 2130837835;
            
            public const int q12b = 2130837836;
            
            public const int q13b = 2130837837;
            
            public const int q1b = 2130837838;
            
            public const int q2b = 2130837839;
            
            public const int q3b = 2130837840;
            
            public const int q4b = 2130837841;
            
            public const int q5b = 2130837842;
            
            public const int q6b = 2130837843;
            
            public const int q7b = 2130837844;
            
            public const int q8b = 2130837845;
            
            public const int q9b = 2130837846;
            
            public const int quicktour = 2130837847;
            
            public const int rcomment = 2130837848;
            
            public const int Rect = 2130837849;
            
            public const int Rectanglehigh = 2130837850;
            
            public const int rectangleouter = 2130837851;
            
            public const int Red = 2130837852;
            
            public const int reference = 2130837853;
            
            public const int reliance = 2130837854;
            
            public const int reminders = 2130837855;
            
            public const int report = 2130837856;
            
            public const int Reset = 2130837857;
            
            public const int retro = 2130837858;
            
            public const int rhome = 2130837859;
            
            public const int ripple = 2130837860;
            
            public const int Risk = 2130837861;
            
            public const int robi = 2130837862;
            
            public const int roundedcorner = 2130837863;
            
            public const int rowner = 2130837864;
            
            public const int scrum = 2130837865;
            
            public const int SDP1 = 2130837866;
            
            public const int SDP2 = 2130837867;
            
            public const int SDP3 = 2130837868;
            
            public const int Search = 2130837869;
            
            public const int selected_circle = 2130837870;
            
            public const int sfclosebutton = 2130837871;
            
            public const int sfprogressbar_determinate_linear = 2130837872;
            
            public const int sfprogressbar_indeterminate_circular = 2130837873;
            
            public const int sfprogressbar_indeterminate_linear = 2130837874;
            
            public const int SignaturepadRoundedCorners = 2130837875;
            
            public const int singtel = 2130837876;
            
            public const int smart = 2130837877;
            
            public const int smartnepal = 2130837878;
            
            public const int smartph = 2130837879;
            
            public const int spark = 2130837880;
            
            public const int speed = 2130837881;
            
            public const int sprint = 2130837882;
            
            public const int star = 2130837883;
            
            public const int starhub = 2130837884;
            
            public const int starsel1 = 2130837885;
            
            public const int stc = 2130837886;
            
            public const int stmte = 2130837887;
            
            public const int styleinfo = 2130837888;
            
            public const int support = 2130837889;
            
            public const int tadd = 2130837890;
            
            public const int tagent = 2130837891;
            
            public const int talllead = 2130837892;
            
            public const int tashi = 2130837893;
            
            public const int tata = 2130837894;
            
            public const int tbuycredit = 2130837895;
            
            public const int tdollar = 2130837896;
            
            public const int telecomegypt = 2130837897;
            
            public const int telenor = 2130837898;
            
            public const int telestra = 2130837899;
            
            public const int telkomsel = 2130837900;
            
            public const int telstra = 2130837901;
            
            public const int tg = 2130837902;
            
            public const int thicknessouter = 2130837903;
            
            public const int thome = 2130837904;
            
            public const int threedot = 2130837905;
            
            public const int tmainagent = 2130837906;
            
            public const int tml = 2130837907;
            
            public const int tmmalaysia = 2130837908;
            
            public const int todo = 2130837909;
            
            public const int tollgate = 2130837910;
            
            public const int tooltip_frame_dark = 2130837911;
            
            public const int tooltip_frame_light = 2130837912;
            
            public const int topadd = 2130837913;
            
            public const int totc = 2130837914;
            
            public const int tpg = 2130837915;
            
            public const int truemove = 2130837916;
            
            public const int tsearch = 2130837917;
            
            public const int tsms = 2130837918;
            
            public const int turkcell = 2130837919;
            
            public const int twodegrees = 2130837920;
            
            public const int tworld = 2130837921;
            
            public const int type = 2130837922;
            
            public const int umobile = 2130837923;
            
            public const int unselected_circle = 2130837924;
            
            public const int vha = 2130837925;
            
            public const int videoqoe = 2130837926;
            
            public const int viettel = 2130837927;
            
            public const int vil = 2130837928;
            
            public const int viva = 2130837929;
            
            public const int vnm = 2130837930;
            
            public const int vnp = 2130837931;
            
            public const int vodacom = 2130837932;
            
            public const int vodafone = 2130837933;
            
            public const int voiceqoe = 2130837934;
            
            public const int Waiting = 2130837935;
            
            public const int Waiting2 = 2130837936;
            
            public const int webqoe = 2130837937;
            
            public const int wglobal = 2130837938;
            
            public const int Working = 2130837939;
            
            public const int xamarin_logo = 2130837940;
            
            public const int xla = 2130837941;
            
            public const int zain = 2130837942;
            
            public const int zong = 2130837943;
            
            public const int ZoomBack = 2130837944;
            
            public const int zte = 2130837945;
            
            static Drawable() {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable() {
            }
        }
    }
}
#pragma warning restore 1591
