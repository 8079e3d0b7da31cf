/*
 * Shows the newest challenge and lets the user send a photo or video entry for it. OnCreate starts
 * an asynchronous load; when it finishes, InitDialog fills the screen and wires the two buttons.
 * Each button shows a loader and opens the camera or the media library with a request code from 1
 * to 4. OnActivityResult resolves the returned file, makes a JPEG thumbnail through
 * CompressAndNext, and opens the review screen with the challenge id, the media path and the
 * thumbnail path. The single progressDialog field is shared by every step that shows or hides the
 * loader.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Widget;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Droid.Helpers;
using TorroMex.Rentera.Rc.Droid.Manager;
using Xamarin.Media;
using File = System.IO.File;
using Path = System.IO.Path;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity(Label = "Enter", Theme = "@android:style/Theme.NoTitleBar")]
    public class EnterViewActivity : BaseActivity
    {
        /// <summary>
        /// Set in OnCreate before the load starts, and used by GetLatestChallenge, OnActivityResult
        /// and the logging paths.
        /// </summary>
        private AppManager _appManager;
        private ContentManager _contentManager;

        /// <summary>
        /// Null until the load finishes; InitDialog, OnActivityResult and both button handlers read
        /// its Id or Type.
        /// </summary>
        private Core.Model.Challenge _challenge;
        private LinearLayout _flyOutContent;
        /// <summary>
        /// Replaced by each ShowLoader call; the result handlers, CompressAndNext and a cancelled
        /// picker hide it.
        /// </summary>
        private ProgressDialog progressDialog;

        public EnterViewActivity()
            : base(Resource.Layout.EnterView, true)
        { }

        /// <summary>
        /// Fire-and-forget load. After the await, InitDialog runs back on the UI context, so it may
        /// touch views; _challenge stays null until then. A failed load, or a list with no
        /// challenge, is reported and shows the common error.
        /// </summary>
        private async void GetLatestChallenge()
        {
            try
            {
                var data = await _appManager.GetChallengesAsync();
                _challenge = data.ToLatest();
                InitDialog();
            }
            catch (Exception ex)
            {
                _appManager.LogError(ex);
                await AppHelper.ShowError(this, _contentManager.Get(Core.Manager.ContentPreselection.ErrorCommon));
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Both managers exist before GetLatestChallenge runs, since the load and its error
            // path use them.
            _appManager = new AppManager(this);
            _contentManager = new ContentManager(this);
            base.OnCreate(savedInstanceState);

            _flyOutContent = FindViewById<LinearLayout>(Resource.Id.uploadContent);
            // Kept hidden so no button can be pressed before the challenge is known; InitDialog
            // makes it visible as its last step.
            _flyOutContent.Visibility = Android.Views.ViewStates.Invisible;

            GetLatestChallenge();
        }

        private void InitDialog()
        {
            var regular = Typeface.CreateFromAsset(ApplicationContext.Assets, AppFonts.BaseFont);

            // Challenge-specific texts are looked up under a group built from the id, for example
            // "CHALLENGE.7" for id 7, while the button labels share the "CHALLENGE-ENTRY" group;
            // each lookup also passes a default text.
            var contentIdentifier = "CHALLENGE." + _challenge.Id;
            var title = _contentManager.Get("TITLE", contentIdentifier, "TITLE").ToUpper();
            var pictureBtn = _contentManager.Get("PICTURE-BUTTON", "CHALLENGE-ENTRY", "TAKE PICTURE").ToUpper();
            var videoBtn = _contentManager.Get("VIDEO-BUTTON", "CHALLENGE-ENTRY", "TAKE VIDEO").ToUpper();
            var libraryBtn = _contentManager.Get("LIBRARY-BUTTON", "CHALLENGE-ENTRY", "CHOOSE FROM LIBRARY").ToUpper();

            var number = _challenge.Id.ToString(CultureInfo.InvariantCulture);
            var subtitle = _contentManager.Get("SUBTITLE", contentIdentifier, "DRESSED UP ORANGE");
            const string defaultText = "This is where we can talk about how awesome the challenge is maybe even add the challenge information from the admin system here" +
                                "This is where we can talk about how awesome the challenge is maybe even add the challenge information from the admin system here" +
                                "This is where we can talk about how awesome the challenge is maybe even add the challenge information from the admin system here" +
                                "This is where we can talk about how awesome the challenge is maybe even add the challenge information from the admin system here " +
                                "This is where we can talk about how awesome the challenge is maybe even add the challenge information from the admin system here" +
                                "This is where we can talk about how awesome the challenge is maybe even add the challenge information from the admin system here" +
                                "This is where we can talk about how awesome the challenge is maybe even add the challenge information from the admin system here" +
                                "This is where we can talk about how awesome the challenge is maybe even add the challenge information from the admin system here";
            var text = _contentManager.Get("TEXT", contentIdentifier, defaultText);
            // A Video challenge gets the video label on the first button; every other type gets
            // the picture label.
            var captureBtn = _challenge.Type == Core.Model.ChallengeEntryType.Video ? videoBtn : pictureBtn;


            var challengeTitleNew = FindViewById<TextView>(Resource.Id.lbl_title);
            var challengeSubtitle = FindViewById<TextView>(Resource.Id.lbl_subtitle);
            var hButton = FindViewById<TextView>(Resource.Id.hButton);

            var pTitle = FindViewById<TextView>(Resource.Id.template_title);
            var challengeNumber = FindViewById<TextView>(Resource.Id.lbl_number);

            var closeButton = FindViewById<ImageView>(Resource.Id.challengeCloseButton);
            closeButton.SetImageResource(Resource.Drawable.close);


            pTitle.Text = title;
            challengeNumber.Text = number;
            DroidHelper.TextFormat(challengeTitleNew, AppColours.Orange, subtitle);

            // Both dates use the current culture's full month name and two-digit day, then the
            // whole range is upper-cased.
            challengeSubtitle.Text = string.Format("{0} - {1}", _challenge.StartDate.ToString("MMMM dd"), _challenge.EndDate.ToString("MMMM dd")).ToUpper();

            // The body text has its HTML stripped before it is shown in white.
            DroidHelper.TextFormat(hButton, AppColours.White, text.StripHtml());


            var btn1Txt = FindViewById<TextView>(Resource.Id.btn1_text);
            var btn2Txt = FindViewById<TextView>(Resource.Id.btn2_text);
            var icon1 = FindViewById<ImageView>(Resource.Id.icon1);
            var icon2 = FindViewById<ImageView>(Resource.Id.icon2);
            icon1.SetImageResource(Resource.Drawable.camera_orange);
            icon2.SetImageResource(Resource.Drawable.upload_icon);
            var btnPicture = FindViewById<LinearLayout>(Resource.Id.btnPicture);
            var btnLibrary = FindViewById<LinearLayout>(Resource.Id.btnLibrary);

            // The first button opens the camera and the second opens the library; the handlers
            // choose photo or video from the challenge type.
            DroidHelper.InitButton(btnPicture, btn1Txt, captureBtn, OnOpenCamera);
            DroidHelper.InitButton(btnLibrary, btn2Txt, libraryBtn, OnOpenPicker);

            btn1Txt.SetTypeface(regular, TypefaceStyle.Normal);
            btn2Txt.SetTypeface(regular, TypefaceStyle.Normal);
            challengeTitleNew.SetTypeface(regular, TypefaceStyle.Normal);
            challengeSubtitle.SetTypeface(regular, TypefaceStyle.Normal);
            pTitle.SetTypeface(regular, TypefaceStyle.Normal);
            challengeNumber.SetTypeface(regular, TypefaceStyle.Normal);
            _flyOutContent.Visibility = Android.Views.ViewStates.Visible;
        }

        /// <summary>
        /// Load and prepare for memory optimzed image
        /// </summary>
        /// <returns></returns>
        private static Task<Bitmap> DecodeBitmapAsync(string fileName, int width, int height)
        {
            return Task.Factory.StartNew(() =>
            {

                // First decode with inJustDecodeBounds=true to check dimensions
                var options = new BitmapFactory.Options { InJustDecodeBounds = true };
                // This pass reads only the image's size into options; no pixels are loaded.
                BitmapFactory.DecodeFile(fileName, options);

                var actHeight = options.OutHeight;
                var actWidth = options.OutWidth;

                var sampleSize = 1;

                // Images no larger than the target on either side keep a sample size of 1 and load
                // at full size.
                if (actHeight > height || actWidth > width)
                {
                    // Integer division of one side by its target: a 4000x3000 photo with a 600x600
                    // target is wider than tall, so it gets 3000 / 600 = 5; an 800x600 photo gets
                    // 600 / 600 = 1.
                    sampleSize = actWidth > actHeight
                        ? actHeight / height
                        : actWidth / width;
                }

                // Calculate inSampleSize
                options.InSampleSize = sampleSize;

                // Decode bitmap with inSampleSize set
                options.InJustDecodeBounds = false;
                // The second pass loads pixels at the sample size chosen above.
                var bitmap = BitmapFactory.DecodeFile(fileName, options);

                var matrix = new Matrix();
                var exifInterface = new ExifInterface(fileName);
                string orientString = exifInterface.GetAttribute(ExifInterface.TagOrientation);
                switch (orientString)
                {
                    case "1": break; //none
                    // "6" means the image is stored rotated, so it is turned 90 degrees clockwise
                    // to stand upright; "3" is upside down and "8" turned the other way, so they
                    // are turned 180 and 270 degrees.
                    case "6": //rotate 90
                    case "3":
                    case "8":
                        matrix.PreRotate(orientString == "6" ? 90 : orientString == "3" ? 180 : 270);
                        bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
                        matrix.Dispose();
                        matrix = null;
                        break;
                    // Any other or missing orientation value copies the bitmap through an
                    // unrotated matrix.
                    default:
                        bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
                        matrix.Dispose();
                        matrix = null;
                        break;
                }

                return bitmap;
            });
        }

        /// <summary>
        /// Request codes come from the two button handlers: 1 takes a photo, 2 takes a video, 3
        /// picks a photo and 4 picks a video.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode != Result.Ok)
            {
                // A new instance, made while the outside screen was open, has no loader.
                progressDialog?.Hide();
                return;
            }

            var nextScreen = new Intent(this, typeof(EnterReviewActivity));
            // A loader is opened here only if none is showing, so the dialog from the button press
            // carries on.
            if (progressDialog == null || !progressDialog.IsShowing)
                ShowLoader();

            // The continuation runs on the UI context, so it may hide the dialog and start the
            // next screen.
            data.GetMediaFileExtraAsync(this).ContinueWith(t =>
            {
                // A failed lookup is reported and hides the loader, with the common error.
                if (t.IsFaulted)
                {
                    _appManager.LogError(t.Exception);
                    progressDialog.Hide();
                    AppHelper.ShowError(this, _contentManager.Get(Core.Manager.ContentPreselection.ErrorCommon));
                    return;
                }
                var mediaPath = t.Result.Path;
                // Library picks (3 and 4) go through CreateUploadImage with the name
                // "taken-media"; camera results keep the path they came back with.
                if (requestCode == 3 || requestCode == 4)
                    mediaPath = _appManager.CreateUploadImage(t.Result.Path, "taken-media");

                nextScreen.PutExtra("challengeId", _challenge.Id);
                nextScreen.PutExtra("mediaPath", mediaPath);

                // Codes 2 and 4 are the video requests; their thumbnail is built from the returned
                // file's own path.
                if (requestCode == 2 || requestCode == 4)
                {
                    // Video!
                    var bitmapState = ThumbnailUtils.CreateVideoThumbnailAsync(t.Result.Path,
                        ThumbnailKind.MiniKind);

                    bitmapState.ContinueWith(x =>
                    {
                        CompressAndNext(nextScreen, x.Result);
                    });
                }
                else
                {
                    // Picture
                    var bitmapState = DecodeBitmapAsync(mediaPath, 600, 600);

                    bitmapState.ContinueWith(x =>
                    {
                        CompressAndNext(nextScreen, x.Result);
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Called last on both the photo and the video branch: it writes the thumbnail, hides the
        /// loader and opens the review screen.
        /// </summary>
        private void CompressAndNext(Intent nextScreen, Bitmap source)
        {
            // Compress thumbnail
            var storageLocation = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Every entry uses the same file name, so each run replaces the last thumbnail.
            var filePath = Path.Combine(storageLocation, "thumbnail2.jpg");

            // Removing any earlier file first lets the CreateNew mode below succeed, because that
            // mode throws when the file already exists.
            File.Delete(filePath);

            using (var fs = new System.IO.FileStream(filePath, System.IO.FileMode.CreateNew))
            {
                // JPEG at quality 70.
                source.Compress(Bitmap.CompressFormat.Jpeg, 70, fs);
            }

            nextScreen.PutExtra("thumbnailPath", filePath);

            progressDialog.Hide();
            StartActivity(nextScreen);
        }

        void OnOpenCamera(object sender, EventArgs eventArgs)
        {
            var picker = new MediaPicker(this);

            // Without a camera only a message is shown; no loader has been opened yet.
            if (!picker.IsCameraAvailable)
            {
                AppHelper.ShowError(this, "No Camera");
                return;
            }
            try
            {
                ShowLoader();
                // Image challenges take a photo with request 1; every other type records a video
                // with request 2, capped at CAMERA_VIDEO_LENGTH seconds.
                if (_challenge.Type == Core.Model.ChallengeEntryType.Image)
                {
                    StartActivityForResult(picker.GetTakePhotoUI(new StoreCameraMediaOptions
                    {
                        Name = "entry.jpg"
                    }), 1);
                }
                else
                {
                    StartActivityForResult(picker.GetTakeVideoUI(new StoreVideoOptions
                    {
                        Name = "entry.mp4",
                        Quality = VideoQuality.Medium,
                        DesiredLength = new TimeSpan(0, 0, 0, AppSettings.CAMERA_VIDEO_LENGTH)
                    }), 2);
                }
            }
            catch (OperationCanceledException)
            {
                Console.WriteLine("Cancelled");
            }
        }


        void OnOpenPicker(object sender, EventArgs eventArgs)
        {
            var picker = new MediaPicker(this);

            // The loader is shown before the picker opens; OnActivityResult hides it whether or
            // not a file comes back.
            ShowLoader();

            try
            {
                // Image challenges pick a photo with request 3; every other type picks a video
                // with request 4.
                if (_challenge.Type == Core.Model.ChallengeEntryType.Image)
                {
                    StartActivityForResult(picker.GetPickPhotoUI(), 3);
                }
                else
                {
                    StartActivityForResult(picker.GetPickVideoUI(), 4);
                }
            }
            catch (OperationCanceledException)
            {
                progressDialog.Hide();
                Console.WriteLine("Canceled");
            }
        }

        private void ShowLoader()
        {
            // Opens an indeterminate dialog with an empty title and message; this field is what
            // the other methods hide. The one it held before is dismissed.
            progressDialog?.Dismiss();
            progressDialog = ProgressDialog.Show(this, "", "", true);
        }
    }
}
