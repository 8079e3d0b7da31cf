/*
 * The closing screen of the entry flow. It shows a thank-you heading and subheading, the logo
 * badge, the preview image and a button that opens ChallengesWebActivity. All three texts come
 * from the CHALLENGE-ENTRY content group, are uppercased and use the base font.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using TorroMex.Rentera.Rc.Droid.Helpers;

namespace TorroMex.Rentera.Rc.Droid
{
	[Activity(Label = "Thank you", Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar")]
	public class EnterThankyouActivity : PreviewImageBackgroundBaseActivity
	{
		/// <summary>
		/// This content group is shared by the heading, subheading and button lookups.
		/// </summary>
		const string API_GROUP_NAME = "CHALLENGE-ENTRY";

		public EnterThankyouActivity()
			: base(Resource.Layout.EnterThankyou)
		{ }

		internal override void InitDialog()
		{
			var font = Typeface.CreateFromAsset(ApplicationContext.Assets, AppFonts.BaseFont);
			var thankyou = _contentManager.Get("THANKYOU-HEADING", API_GROUP_NAME, "THANK YOU").ToUpper();
			var subthankyou = _contentManager.Get("THANKYOU-SUBHEADING", API_GROUP_NAME, "FOR YOUR SUBMISSION!").ToUpper();
			var btnText = _contentManager.Get("THANKYOU-BUTTON", API_GROUP_NAME, "GO TO HOME NOW").ToUpper();

			var relativeContent = FindViewById<RelativeLayout>(Resource.Id.RelativeContent);
			relativeContent.SetBackgroundColor(AppColours.ViewBackground);

			var headerText = FindViewById<TextView>(Resource.Id.HeaderText);
			headerText.Text = thankyou;

			var subheader = FindViewById<TextView>(Resource.Id.SubheaderText);
			subheader.Text = subthankyou;

			var logoBadge = FindViewById<ImageView>(Resource.Id.ImageLogoBadge);
			// The logo badge is shown here, unlike the social badge on the sign-in screen.
			logoBadge.SetImageResource(Resource.Drawable.Logo_badge);

			InitPreviewImage(Resource.Id.preview_image);


			var btnTextView = FindViewById<TextView>(Resource.Id.ButtonLoginText);
			var btn = FindViewById<LinearLayout>(Resource.Id.ButtonLogin);
			// The layout becomes the tap target; its label gets the uppercased button text.
			btn.InitButton(btnTextView, btnText, OnEntryFinished);
			btnTextView.SetTypeface(font, TypefaceStyle.Normal);
			headerText.SetTypeface(font, TypefaceStyle.Normal);
			subheader.SetTypeface(font, TypefaceStyle.Normal);
		}
		void OnEntryFinished(object sender, System.EventArgs eventArgs)
		{
			// NextScreen receives true here, matching the upload screen's call that brought the
			// user to this screen.
			StartActivity(NextScreen(typeof(ChallengesWebActivity), true));
		}
	}
}
