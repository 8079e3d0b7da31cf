/*
 * Runs the sign-in step of the entry flow. The screen shows a headline, some text and a badge.
 * Tapping the badge opens the Facebook login UI from SocialAuth. On success, the returned account
 * is saved under AppSettings.AUTH_FACEBOOK_SERVICE_ID, the app manager is asked to log in, and the
 * user moves to the upload screen. A rejected sign-in or a failed app login both end in the same
 * error dialog, with no navigation afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Droid.Helpers;
using TorroMex.Rentera.Rc.Droid.Services;
using Xamarin.Auth;

namespace TorroMex.Rentera.Rc.Droid
{
	[Activity(Label = "Auth", Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar")]
	public class EnterAuthActivity : PreviewImageBackgroundBaseActivity
	{
		public EnterAuthActivity()
			: base(Resource.Layout.EnterAuth)
		{ }

		internal override void InitDialog()
		{
			var loginHeadline = _contentManager.Get("LOGIN.HEADLINE", "LEGAL", "Login to facebook");
			var loginText = _contentManager.Get("LOGIN.TEXT", "LEGAL", "bla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla blabla bla bla");

			var headerText = FindViewById<TextView>(Resource.Id.HeaderText);
			headerText.Text = loginHeadline.ToUpper();

			var subheader = FindViewById<TextView>(Resource.Id.SubheaderText);
			subheader.Text = loginText;

			var logoBadge = FindViewById<ImageView>(Resource.Id.ImageLogoBadge);
			logoBadge.SetImageResource(Resource.Drawable.social_badge);

			InitPreviewImage(Resource.Id.preview_image);

			// Added to the shared FacebookAuth on each tap of the badge, and removed when it runs,
			// so the badge can be tapped again after a cancelled sign-in.
			EventHandler<AuthenticatorCompletedEventArgs> completed = async (sender, eventArgs) =>
			{
				if (eventArgs.IsAuthenticated)
				{
					// The account is saved before LoginFacebook is awaited, and that call takes no
					// account argument.
					AccountStore.Create(this).Save(eventArgs.Account, AppSettings.AUTH_FACEBOOK_SERVICE_ID);
					var result = await _appManager.LoginFacebook();
					// A false result falls through to the same "Failed to login" error as an
					// unauthenticated result.
					if (result)
					{
						StartActivity(NextScreen(typeof(EnterUploadActivity)));
						return;
					}
				}

				await AppHelper.ShowError(this, "Failed to login");
			};

			logoBadge.Click += (sender, args) =>
			{
				// The handler is registered before the login UI is started, so it is in place when
				// the authenticator completes.
				SocialAuth.OnNextAuthCompleted(completed);
				StartActivity(SocialAuth.FacebookAuth.GetUI(this));
			};
		}
	}
}
