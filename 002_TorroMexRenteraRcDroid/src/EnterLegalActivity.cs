/*
 * Shows the legal text and an agree button for a challenge entry. The legal text is taken from
 * _contentManager and has its HTML stripped before display. Tapping the button reads the stored
 * Facebook account summary at that moment. A valid account goes straight to the upload screen;
 * otherwise the sign-in screen comes first.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Droid.Helpers;

namespace TorroMex.Rentera.Rc.Droid
{
	[Activity(Label = "Legal", Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar")]
	public class EnterLegalActivity : PreviewImageBackgroundBaseActivity
	{
		public EnterLegalActivity()
			: base(Resource.Layout.EnterLegal)
		{ }

		internal override void InitDialog()
		{
			// The typeface is loaded from the app assets on every InitDialog call. Here it is
			// applied only to the button label.
			var font = Typeface.CreateFromAsset(ApplicationContext.Assets, AppFonts.BaseFont);
			var legalText = _contentManager.Get("TEXT", "LEGAL", "Cordial village and settled she ability law herself.Cordial village and settled she ability law herself.Cordial village and settled she ability law herself.Cordial village and settled she ability law herself.Cordial village and settled she ability law herself. Finished why bringing but sir bachelor unpacked any thoughts. Unpleasing unsatiable particular inquietude did nor sir. Get his declared appetite distance his together now families. Friends am himself at on norland it viewing. Suspected elsewhere you belonging continued commanded she.  Cordial village and settled she ability law herself. Finished why bringing but sir bachelor unpacked any thoughts. Unpleasing unsatiable particular inquietude did nor sir. Get his declared appetite distance his together now families. Friends am himself at on norland it viewing. Suspected elsewhere you belonging continued commanded she.  Cordial village and settled she ability law herself. Finished why bringing but sir bachelor unpacked any thoughts. Unpleasing unsatiable particular inquietude did nor sir. Get his declared appetite distance his together now families. Friends am himself at on norland it viewing. Suspected elsewhere you belonging continued commanded she.   ");
			var btnText = _contentManager.Get("AGREE-BUTTON", "CHALLENGE-ENTRY", "AGREE & SUBMIT").ToUpper();
			var relativeContent = FindViewById<RelativeLayout>(Resource.Id.RelativeContent);
			relativeContent.SetBackgroundColor(AppColours.ViewBackground);

			var legalTextView = FindViewById<TextView>(Resource.Id.LegalText);

			// StripHtml runs before TextFormat, so the view receives the text without its tags.
			legalTextView.TextFormat(AppColours.BodyText, CoreHelper.StripHtml(legalText));
			var btnTextView = FindViewById<TextView>(Resource.Id.ButtonLoginText);
			var btn = FindViewById<LinearLayout>(Resource.Id.ButtonLogin);
			// InitButton is given the label view, the uppercased text and OnEntrySubmit as the tap
			// handler for the layout.
			btn.InitButton(btnTextView, btnText, OnEntrySubmit);
			btnTextView.SetTypeface(font, TypefaceStyle.Normal);
		}
		void OnEntrySubmit(object sender, System.EventArgs eventArgs)
		{
			// The check runs on each tap, not once in InitDialog. For example, a user who signed
			// in earlier skips EnterAuthActivity and goes directly to EnterUploadActivity.
			var nextScreen = _appManager.FbAccountSummary().IsValid
				? NextScreen(typeof(EnterUploadActivity))
				: NextScreen(typeof(EnterAuthActivity));

			StartActivity(nextScreen);
		}
	}
}
