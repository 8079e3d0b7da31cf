using System;
using Android.Widget;
using Android.Graphics;
using Android.App;
using Android.Media;
using Android.Util;
using Android.Content;
using Android.Views;
using TorroMex.Rentera.Rc.Core.Model;
using TorroMex.Rentera.Rc.Core.Ext;
using TorroMex.Rentera.Rc.Core.Helpers;

namespace TorroMex.Rentera.Rc.Droid.Helpers
{
	public static class DroidHelper
	{
		public static TextView TextFormat(this TextView source, Color colour, string text)
		{
			source.SetTextColor(colour);
			source.Text = text;
			return source;
		}

		/// <summary>
		/// Both the layout and its label get the handler, so a tap on either one fires it. Calling
		/// this again adds the handler a second time.
		/// </summary>
		public static LinearLayout InitButton(this LinearLayout source, TextView buttonText, string text, EventHandler clickHandler)
		{
            source.SetBackgroundColor(AppColours.ButtonBg);
            buttonText.Text = text;
			source.Click += clickHandler;
			buttonText.Click += clickHandler;
			return source;
        }

		/// <summary>
		/// Returns null when the scheme differs. Method is the text before '?' with the scheme
		/// prefix removed. Parameters stays unset when there is no query.
		/// </summary>
		internal static HybridData GetHybridData(Uri request)
        {
            // Uri.Scheme carries no colon, so the colon is stripped from the setting before
            // comparing.
            if (request.Scheme != AppSettings.URL_SCHEME_HYBRID.Replace(":", ""))
            {
                return null;
            }
            string[] parts = request.AbsoluteUri.Split('?');
            HybridData hybridData = new HybridData
            {
                Method = parts[0].Replace(AppSettings.URL_SCHEME_HYBRID, "")
            };
            if (parts.Length > 1)
            {
                hybridData.Parameters = HttpUtility.ParseQueryString(parts[1]);
            }
            return hybridData;
        }

        public static Bitmap LoadAndResizeBitmap(this string fileName, int width, int height)
        {
            // First we get the the dimensions of the file on disk
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            // A bounds-only decode returns no bitmap. It only fills OutWidth and OutHeight.
            BitmapFactory.DecodeFile(fileName, options);

            // Next we calculate the ratio that we need to resize the image by
            // in order to fit the requested dimensions.
            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            // Example: a 4000x3000 file with an 800x600 request is landscape, so 3000 / 600 = 5
            // and the decode uses 5. A zero width or height divides by zero here.
            if (outHeight > height || outWidth > width)
            {
                inSampleSize = outWidth > outHeight
                                   ? outHeight / height
                                   : outWidth / width;
            }

            // Now we will load the image and have BitmapFactory resize it for us.
            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;
            Bitmap resizedBitmap = BitmapFactory.DecodeFile(fileName, options);

            Matrix matrix = new Matrix();
            ExifInterface exif = new ExifInterface(fileName);

            // apply EXIF orientation
            string orientation = exif.GetAttribute(ExifInterface.TagOrientation);
            switch (orientation)
            {
                case "1":
                    // image is already oriented correctly
                    break;
                case "6":
                case "3":
                case "8":
                    // image has been rotated. ROTATE it back to the correct orientation for the show:
                    // 90 degrees for "6", 180 when upside down ("3"), 270 when turned the other way ("8").
                    matrix.PreRotate(orientation == "6" ? 90 : orientation == "3" ? 180 : 270);
                    resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, false);
                    matrix.Dispose();
                    matrix = null;    
                    break;
                default:
                    // a missing or other value leaves the image as it is
                    break;
            }

            return resizedBitmap;
        }
    }
}
