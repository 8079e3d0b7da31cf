// Stand-in for Xamarin.Media (Xamarin.Mobile): the camera and the gallery are outside screens that
// the driver answers with a media file's path, or "cancel".
using System;
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Media
{
	public enum VideoQuality { Low = 0, Medium = 1, High = 2 }

	public class StoreCameraMediaOptions
	{
		public string Name { get; set; }
	}

	public class StoreVideoOptions : StoreCameraMediaOptions
	{
		public VideoQuality Quality { get; set; }
		public TimeSpan DesiredLength { get; set; }
	}

	public class MediaFile
	{
		public MediaFile(string path) { Path = path; }
		public string Path { get; }
	}

	public class MediaPicker
	{
		public MediaPicker(Context context) { }
		/// <summary>
		/// Always true, unlike Xamarin.Media, which reports whether the device has a camera.
		/// </summary>
		public bool IsCameraAvailable => true;

		static Intent Screen(string action) => new Intent(action)
		{
			Answer = path => path == "cancel" ? null : new Intent().PutExtra("path", path)
		};

		/// <summary>
		/// The options are ignored here.
		/// </summary>
		public Intent GetTakePhotoUI(StoreCameraMediaOptions options) => Screen("media camera photo");
		public Intent GetTakeVideoUI(StoreVideoOptions options) => Screen("media camera video");
		public Intent GetPickPhotoUI() => Screen("media gallery photo");
		public Intent GetPickVideoUI() => Screen("media gallery video");
	}

	public static class MediaFileExtensions
	{
		public static Task<MediaFile> GetMediaFileExtraAsync(this Intent data, Context context) =>
			Task.FromResult(new MediaFile(data.GetStringExtra("path")));
	}
}
