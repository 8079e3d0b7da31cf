#pragma warning disable 1591

namespace TorroMex.Rentera.Rc.Droid {
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::FacebookMonoDroid.Resource.String.library_name = global::TorroMex.Rentera.Rc.Droid.Resource.String.library_name;
			global::Mindscape.Raygun4Net.Xamarin.Android.Resource.String.library_name = global::TorroMex.Rentera.Rc.Droid.Resource.String.library_name;
		}
		
		public partial class Animation {
			
			// aapt resource value: 0x7f040000
			public const int fade = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int Animation_Pulse = 2130968577;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
			
		}
		
		public partial class Attribute {
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
			
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f060000
			public const int app_background = 2131099648;
			
			// aapt resource value: 0x7f060005
			public const int header_bg = 2131099653;
			
			// aapt resource value: 0x7f060006
			public const int menu_spacer = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int menu_text = 2131099655;
			
			// aapt resource value: 0x7f060001
			public const int settings_background = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int settings_row_background = 2131099650;
			
			// aapt resource value: 0x7f060004
			public const int settings_row_border = 2131099652;
			
			// aapt resource value: 0x7f060003
			public const int settings_row_text = 2131099651;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
			
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int action_menu = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int asset_challengeflag = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int banner = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int btn_cross = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int btn_facebook = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int btn_tick = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int enter = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int flyoutbg = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int Icon = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int icon_camera = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int icon_library = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int icon_tick = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int icon_upload = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int logo = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int logoblank = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int slideout = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int splash = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int textlines = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int button_cancel = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int button_check = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int camera_orange = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int close = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int Logo_badge = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int social_badge = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int upload_icon = 2130837528;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
			
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f07002e
			public const int FlyOutContainer = 2131230766;
			
			// aapt resource value: 0x7f070042
			public const int FlyOutContent = 2131230786;
			
			// aapt resource value: 0x7f07002f
			public const int FlyOutMenu = 2131230767;
			
			// aapt resource value: 0x7f07002d
			public const int MenuButton = 2131230765;
			
			// aapt resource value: 0x7f070057
			public const int aboutwebview = 2131230807;
			
			// aapt resource value: 0x7f070020
			public const int btnAgree = 2131230752;
			
			// aapt resource value: 0x7f07001f
			public const int btnCancel = 2131230751;
			
			// aapt resource value: 0x7f070005
			public const int btnLogin = 2131230725;
			
			// aapt resource value: 0x7f07004c
			public const int facebookSpacer = 2131230796;
			
			// aapt resource value: 0x7f070008
			public const int frameLayout1 = 2131230728;
			
			// aapt resource value: 0x7f070009
			public const int imgChallengeFlag = 2131230729;
			
			// aapt resource value: 0x7f070019
			public const int imgLibraryIcon = 2131230745;
			
			// aapt resource value: 0x7f07001e
			public const int imgPreview = 2131230750;
			
			// aapt resource value: 0x7f070001
			public const int imgPreviewAuth = 2131230721;
			
			// aapt resource value: 0x7f070021
			public const int imgPreviewThankyou = 2131230753;
			
			// aapt resource value: 0x7f070026
			public const int imgPreviewUpload = 2131230758;
			
			// aapt resource value: 0x7f070016
			public const int imgTakePictureIcon = 2131230742;
			
			// aapt resource value: 0x7f070023
			public const int imgTickIcon = 2131230755;
			
			// aapt resource value: 0x7f070027
			public const int imgUploadIcon = 2131230759;
			
			// aapt resource value: 0x7f070045
			public const int languageSpinner = 2131230789;
			
			// aapt resource value: 0x7f07004f
			public const int layoutAbout = 2131230799;
			
			// aapt resource value: 0x7f070013
			public const int layoutButtons = 2131230739;
			
			// aapt resource value: 0x7f070029
			public const int layoutCancelButton = 2131230761;
			
			// aapt resource value: 0x7f070049
			public const int layoutFacebookLoggedIn = 2131230793;
			
			// aapt resource value: 0x7f070024
			public const int layoutHomeButton = 2131230756;
			
			// aapt resource value: 0x7f070010
			public const int layoutInfo = 2131230736;
			
			// aapt resource value: 0x7f07001c
			public const int layoutLegalButton = 2131230748;
			
			// aapt resource value: 0x7f070002
			public const int layoutMain = 2131230722;
			
			// aapt resource value: 0x7f07002b
			public const int layoutMenu = 2131230763;
			
			// aapt resource value: 0x7f07000b
			public const int layoutMeta = 2131230731;
			
			// aapt resource value: 0x7f07000c
			public const int layoutMetaHeaderLine1 = 2131230732;
			
			// aapt resource value: 0x7f07000e
			public const int layoutMetaHeaderLine2 = 2131230734;
			
			// aapt resource value: 0x7f070018
			public const int layoutPickLibrary = 2131230744;
			
			// aapt resource value: 0x7f070000
			public const int layoutScreen = 2131230720;
			
			// aapt resource value: 0x7f070006
			public const int layoutScroll = 2131230726;
			
			// aapt resource value: 0x7f070007
			public const int layoutScroller = 2131230727;
			
			// aapt resource value: 0x7f070015
			public const int layoutTakePicture = 2131230741;
			
			// aapt resource value: 0x7f070014
			public const int layoutWrapButtons = 2131230740;
			
			// aapt resource value: 0x7f070056
			public const int left_pane = 2131230806;
			
			// aapt resource value: 0x7f07002c
			public const int linearLayout1 = 2131230764;
			
			// aapt resource value: 0x7f070047
			public const int locationTextView = 2131230791;
			
			// aapt resource value: 0x7f070030
			public const int menuItem1 = 2131230768;
			
			// aapt resource value: 0x7f070032
			public const int menuItem1Spacer = 2131230770;
			
			// aapt resource value: 0x7f070033
			public const int menuItem2 = 2131230771;
			
			// aapt resource value: 0x7f070035
			public const int menuItem2Spacer = 2131230773;
			
			// aapt resource value: 0x7f070036
			public const int menuItem3 = 2131230774;
			
			// aapt resource value: 0x7f070038
			public const int menuItem3Spacer = 2131230776;
			
			// aapt resource value: 0x7f070039
			public const int menuItem4 = 2131230777;
			
			// aapt resource value: 0x7f07003b
			public const int menuItem4Spacer = 2131230779;
			
			// aapt resource value: 0x7f07003c
			public const int menuItem5 = 2131230780;
			
			// aapt resource value: 0x7f07003e
			public const int menuItem5Spacer = 2131230782;
			
			// aapt resource value: 0x7f07003f
			public const int menuItem6 = 2131230783;
			
			// aapt resource value: 0x7f070041
			public const int menuItem6Spacer = 2131230785;
			
			// aapt resource value: 0x7f070055
			public const int settings_layout = 2131230805;
			
			// aapt resource value: 0x7f070054
			public const int textItem = 2131230804;
			
			// aapt resource value: 0x7f07002a
			public const int txtCancelButton = 2131230762;
			
			// aapt resource value: 0x7f07000f
			public const int txtChallengeDate = 2131230735;
			
			// aapt resource value: 0x7f070012
			public const int txtChallengeInfo = 2131230738;
			
			// aapt resource value: 0x7f07000a
			public const int txtChallengeNo = 2131230730;
			
			// aapt resource value: 0x7f070011
			public const int txtChallengeTitle = 2131230737;
			
			// aapt resource value: 0x7f07000d
			public const int txtChallengeWord = 2131230733;
			
			// aapt resource value: 0x7f07004b
			public const int txtFacebookLoggedIn = 2131230795;
			
			// aapt resource value: 0x7f07004a
			public const int txtFacebookLoggedInTitle = 2131230794;
			
			// aapt resource value: 0x7f070048
			public const int txtFacebookLogin = 2131230792;
			
			// aapt resource value: 0x7f07004d
			public const int txtFacebookLogout = 2131230797;
			
			// aapt resource value: 0x7f07001a
			public const int txtFromLibrary = 2131230746;
			
			// aapt resource value: 0x7f070003
			public const int txtHeading = 2131230723;
			
			// aapt resource value: 0x7f070046
			public const int txtHeadingFacebook = 2131230790;
			
			// aapt resource value: 0x7f070043
			public const int txtHeadingGeneral = 2131230787;
			
			// aapt resource value: 0x7f07004e
			public const int txtHeadingMisc = 2131230798;
			
			// aapt resource value: 0x7f070025
			public const int txtHomeButton = 2131230757;
			
			// aapt resource value: 0x7f070004
			public const int txtIntro = 2131230724;
			
			// aapt resource value: 0x7f070044
			public const int txtLanguageTitle = 2131230788;
			
			// aapt resource value: 0x7f07001b
			public const int txtLegal = 2131230747;
			
			// aapt resource value: 0x7f07001d
			public const int txtLegalButton = 2131230749;
			
			// aapt resource value: 0x7f070031
			public const int txtMenuItemText1 = 2131230769;
			
			// aapt resource value: 0x7f070034
			public const int txtMenuItemText2 = 2131230772;
			
			// aapt resource value: 0x7f070037
			public const int txtMenuItemText3 = 2131230775;
			
			// aapt resource value: 0x7f07003a
			public const int txtMenuItemText4 = 2131230778;
			
			// aapt resource value: 0x7f07003d
			public const int txtMenuItemText5 = 2131230781;
			
			// aapt resource value: 0x7f070040
			public const int txtMenuItemText6 = 2131230784;
			
			// aapt resource value: 0x7f070051
			public const int txtMiscAboutLink = 2131230801;
			
			// aapt resource value: 0x7f070050
			public const int txtMiscAboutTitle = 2131230800;
			
			// aapt resource value: 0x7f070053
			public const int txtMiscVersion = 2131230803;
			
			// aapt resource value: 0x7f070052
			public const int txtMiscVersionTitle = 2131230802;
			
			// aapt resource value: 0x7f070022
			public const int txtSubHeading = 2131230754;
			
			// aapt resource value: 0x7f070017
			public const int txtTakeAPicture = 2131230743;
			
			// aapt resource value: 0x7f070028
			public const int txtUpload = 2131230760;
			
			// aapt resource value: 0x7f080058
			public const int btn1_text = 2131230808;
			
			// aapt resource value: 0x7f080059
			public const int btn2_text = 2131230809;
			
			// aapt resource value: 0x7f08005a
			public const int btn_cancel = 2131230810;
			
			// aapt resource value: 0x7f08005b
			public const int btn_submit = 2131230811;
			
			// aapt resource value: 0x7f08005c
			public const int btnLibrary = 2131230812;
			
			// aapt resource value: 0x7f08005d
			public const int btnPicture = 2131230813;
			
			// aapt resource value: 0x7f08005e
			public const int ButtonLogin = 2131230814;
			
			// aapt resource value: 0x7f08005f
			public const int ButtonLoginText = 2131230815;
			
			// aapt resource value: 0x7f080060
			public const int challengeCloseButton = 2131230816;
			
			// aapt resource value: 0x7f080061
			public const int fc_base = 2131230817;
			
			// aapt resource value: 0x7f080062
			public const int hButton = 2131230818;
			
			// aapt resource value: 0x7f080063
			public const int HeaderText = 2131230819;
			
			// aapt resource value: 0x7f080064
			public const int icon1 = 2131230820;
			
			// aapt resource value: 0x7f080065
			public const int icon2 = 2131230821;
			
			// aapt resource value: 0x7f080066
			public const int ImageLogoBadge = 2131230822;
			
			// aapt resource value: 0x7f080067
			public const int layout_menu_challenges = 2131230823;
			
			// aapt resource value: 0x7f080068
			public const int layout_menu_howtowin = 2131230824;
			
			// aapt resource value: 0x7f080069
			public const int layout_menu_profile = 2131230825;
			
			// aapt resource value: 0x7f08006a
			public const int layout_menu_settings = 2131230826;
			
			// aapt resource value: 0x7f08006b
			public const int layout_menu_standings = 2131230827;
			
			// aapt resource value: 0x7f08006c
			public const int layout_menu_thebike = 2131230828;
			
			// aapt resource value: 0x7f08006d
			public const int layoutMiscAbout = 2131230829;
			
			// aapt resource value: 0x7f08006e
			public const int lbl_number = 2131230830;
			
			// aapt resource value: 0x7f08006f
			public const int lbl_subtitle = 2131230831;
			
			// aapt resource value: 0x7f080070
			public const int lbl_title = 2131230832;
			
			// aapt resource value: 0x7f080071
			public const int LegalText = 2131230833;
			
			// aapt resource value: 0x7f080072
			public const int mainLayout = 2131230834;
			
			// aapt resource value: 0x7f080073
			public const int preview_image = 2131230835;
			
			// aapt resource value: 0x7f080074
			public const int RelativeContent = 2131230836;
			
			// aapt resource value: 0x7f080075
			public const int SubheaderText = 2131230837;
			
			// aapt resource value: 0x7f080076
			public const int template_title = 2131230838;
			
			// aapt resource value: 0x7f080077
			public const int txt_menu_challenges = 2131230839;
			
			// aapt resource value: 0x7f080078
			public const int txt_menu_howtowin = 2131230840;
			
			// aapt resource value: 0x7f080079
			public const int txt_menu_profile = 2131230841;
			
			// aapt resource value: 0x7f08007a
			public const int txt_menu_settings = 2131230842;
			
			// aapt resource value: 0x7f08007b
			public const int txt_menu_standings = 2131230843;
			
			// aapt resource value: 0x7f08007c
			public const int txt_menu_thebike = 2131230844;
			
			// aapt resource value: 0x7f08007d
			public const int txtFacebookHeading = 2131230845;
			
			// aapt resource value: 0x7f08007e
			public const int txtFacebookLoggedInLabel = 2131230846;
			
			// aapt resource value: 0x7f08007f
			public const int txtGeneralHeading = 2131230847;
			
			// aapt resource value: 0x7f080080
			public const int txtGeneralLanguage = 2131230848;
			
			// aapt resource value: 0x7f080081
			public const int txtMiscAbout = 2131230849;
			
			// aapt resource value: 0x7f080082
			public const int txtMiscAppVersion = 2131230850;
			
			// aapt resource value: 0x7f080083
			public const int txtMiscHeading = 2131230851;
			
			// aapt resource value: 0x7f080084
			public const int uploadContent = 2131230852;
			
			// aapt resource value: 0x7f080085
			public const int WebView = 2131230853;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
			
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f030000
			public const int Enter_Auth = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int Enter_Info = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int Enter_Legal = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int Enter_Review = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int Enter_Thankyou = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int Enter_Upload = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int HeaderLayout = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int Main = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int MenuLayout = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int Settings = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int TextViewItem = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int Web = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int Wrap_Enter_Auth = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int Wrap_Enter_Info = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int Wrap_Enter_Legal = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int Wrap_Enter_Review = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int Wrap_Enter_Thankyou = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int Wrap_Enter_Upload = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int Wrap_Settings = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int Wrap_Web = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int EnterAuth = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int EnterLegal = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int EnterReview = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int EnterThankyou = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int EnterUpload = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int EnterView = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int PageWebView = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int SettingsLayout = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int SimpleTextSpinnerItem = 2130903068;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
			
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f050002
			public const int ApplicationName = 2131034114;
			
			// aapt resource value: 0x7f050001
			public const int Hello = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int library_name = 2131034112;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
			
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f080000
			public const int Theme_Splash = 2131165184;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
			
		}
	}
}
#pragma warning restore 1591
