/*
 * Uploads the chosen media as an entry to the current challenge as soon as the screen is created.
 * While the upload runs, the header and badge pulse and a cancel button is shown. StartUpload
 * awaits _appManager.UploadChallengeEntryAsync with a cancellation token that the cancel button
 * signals. A result of 1 moves on to the thank-you screen, a result of 0 shows an error, and any
 * result below 1 ends with a return to the root screen.
 */
using System;
using System.Globalization;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Droid.Helpers;


namespace TorroMex.Rentera.Rc.Droid
{
	[Activity(Label = "Upload", Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar")]
	public class EnterUploadActivity : PreviewImageBackgroundBaseActivity
	{
		const string API_GROUP_NAME = "CHALLENGE-ENTRY";
		/// <summary>
		/// Assigned synchronously at the start of StartUpload, before its first await, so it
		/// already exists once OnCreate returns and the cancel button can be tapped.
		/// </summary>
		CancellationTokenSource _uploadCancellationToken;

		public EnterUploadActivity()
			: base(Resource.Layout.EnterUpload)
		{
		}
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Called after base.OnCreate, since it reads _challenge, _contentManager and
			// _mediaPath from the base screen.
			StartUpload();
		}
		internal override void InitDialog()
		{
			var font = Typeface.CreateFromAsset(ApplicationContext.Assets, AppFonts.BaseFont);
			var uploading = _contentManager.Get("UPLOAD-IMAGE", API_GROUP_NAME, "UPLOADING YOUR IMAGE");
			var uploadingVid = _contentManager.Get("UPLOAD-VIDEO", API_GROUP_NAME, "UPLOADING YOUR VIDEO");
			var btnText = _contentManager.Get("CANCEL-UPLOAD", API_GROUP_NAME, "CANCEL UPLOAD").ToUpper();
			// IsVideoEntry on the current challenge decides between the image and video headings.
			var headerMsg = _challenge.IsVideoEntry ? uploadingVid : uploading;
			InitPreviewImage(Resource.Id.preview_image);

			var headerText = FindViewById<TextView>(Resource.Id.HeaderText);
			headerText.Text = headerMsg.ToUpper();

			var logoBadge = FindViewById<ImageView>(Resource.Id.ImageLogoBadge);
			logoBadge.SetImageResource(Resource.Drawable.Logo_badge);

			var btnTextView = FindViewById<TextView>(Resource.Id.ButtonLoginText);
			var btn = FindViewById<LinearLayout>(Resource.Id.ButtonLogin);
			btn.InitButton(btnTextView, btnText, OnEntryCancel);
			btnTextView.SetTypeface(font, TypefaceStyle.Normal);
			headerText.SetTypeface(font, TypefaceStyle.Normal);


			// One Animation instance is started on both views, so the badge and header pulse
			// together.
			var pulse = AnimationUtils.LoadAnimation(this, Resource.Animation.Animation_Pulse);
			logoBadge.StartAnimation(pulse);
			headerText.StartAnimation(pulse);
		}
		async void StartUpload()
		{
			_uploadCancellationToken = new CancellationTokenSource();
			// The message is looked up under a group built from the challenge id. The fallback
			// text includes the current time formatted with the invariant culture.
			var entryMessage = _contentManager.Get("FACEBOOK", $"CHALLENGE.{_challenge.Id}", $"entry {DateTime.Now.ToString(CultureInfo.InvariantCulture)}");
			var uploadResult = await _appManager.UploadChallengeEntryAsync(_challenge.Id, _mediaPath, entryMessage, _uploadCancellationToken.Token);

			// Values other than 0 and 1 match no case. Negative values still return to the root
			// through the check below, while values above 1 cause no navigation at all.
			switch (uploadResult)
			{
				case 0:
					var errorMessage = _contentManager.Get("UPLOAD-FAILED", API_GROUP_NAME, "UPLOAD FAILED, TRY Again later");
					await AppHelper.ShowError(this, errorMessage);
					break;
				case 1:
					StartActivity(NextScreen(typeof(EnterThankyouActivity), true));
					break;
			}
			// For 0, this runs only after the error dialog's task completes.
			if (uploadResult < 1)
				PopToRoot();
		}
		void OnEntryCancel(object sender, System.EventArgs eventArgs)
		{
			// This only signals the token. The screen stays until the awaited upload result in
			// StartUpload decides where to go.
			_uploadCancellationToken.Cancel();
		}
	}
}
