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
