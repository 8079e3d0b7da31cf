/*
 * Lets the user accept or discard the captured media shown in the preview. Accepting first checks
 * for an internet connection; if there is none, an error is shown and the user stays here. Next,
 * the file size is compared in whole megabytes against AppSettings.CAMERA_VIDEO_UPLOAD_LIMIT. A
 * file within the limit leads on to the legal screen. A file over the limit shows an info dialog
 * and returns to the root screen, which is also what cancel does.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Widget;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Droid.Helpers;

namespace TorroMex.Rentera.Rc.Droid
{
	[Activity(Label = "Review", Icon = "@drawable/icon", Theme = "@android:style/Theme.NoTitleBar")]
	public class EnterReviewActivity : PreviewImageBackgroundBaseActivity
	{
		public EnterReviewActivity()
			: base(Resource.Layout.EnterReview)
		{ }

		internal override void InitDialog()
		{
			var font = Typeface.CreateFromAsset(ApplicationContext.Assets, AppFonts.BaseFont);
			var reviewText = _contentManager.Get("REVIEW-HEADING", "CHALLENGE-ENTRY", "DO YOU LIKE YOUR PICTURE").ToUpper();
			var relativeContent = FindViewById<RelativeLayout>(Resource.Id.RelativeContent);
			relativeContent.SetBackgroundColor(AppColours.ViewBackground);

			var headerText = FindViewById<TextView>(Resource.Id.HeaderText);
			headerText.Text = reviewText;

			InitPreviewImage(Resource.Id.preview_image);

			var submitButton = FindViewById<ImageView>(Resource.Id.btn_submit);
			var cancelButton = FindViewById<ImageView>(Resource.Id.btn_cancel);

			submitButton.SetImageResource(Resource.Drawable.button_check);
			cancelButton.SetImageResource(Resource.Drawable.button_cancel);

			headerText.SetTypeface(font, TypefaceStyle.Normal);
			submitButton.Click += OnEntrySubmit;
			cancelButton.Click += OnEntryCancel;
		}
		async void OnEntrySubmit(object sender, System.EventArgs eventArgs)
		{
			// The FileInfo is built before the connectivity check, but its Length is read only
			// after that check passes.
			var fileInfo = new FileInfo(_mediaPath);
			if (!Reachability.HasInternetConnection(this))
			{
				await AppHelper.ShowError(this, "No access to facebook.com, please check your internet connection");
				return;
			}

			// Integer division truncates. A 10.9 MB file (11,429,478 bytes) gives 10, so it passes
			// when the limit is 10. The file is rejected only when its whole-megabyte count
			// exceeds the limit.
			if (fileInfo.Length/(1024*1024) <= AppSettings.CAMERA_VIDEO_UPLOAD_LIMIT)
			{
				StartActivity(NextScreen(typeof(EnterLegalActivity)));
			}
			else
			{
				var headerText = _contentManager.Get("TOOBIG-HEADING", "CHALLENGE-ENTRY", "Too Big");
				var infoText = _contentManager.Get("TOOBIG-INFO", "CHALLENGE-ENTRY", "File can not exceed the {0}mb limit");
				// The info text is a format string whose {0} receives the limit value.
				await AppHelper.ShowInfo(this, headerText, string.Format(infoText, AppSettings.CAMERA_VIDEO_UPLOAD_LIMIT));
				// PopToRoot runs only after the info dialog's task completes.
				PopToRoot();
			}
		}
		void OnEntryCancel(object sender, System.EventArgs eventArgs)
		{
			PopToRoot();
		}
	}
}
