/*
 * Converts density-independent units to pixels for a context by reading the default display's
 * density into one shared metrics object.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace FlyOutMenu
{
	internal static class DensityExtensions
	{
		/// <summary>
		/// Reused as the output buffer on every call, so its contents reflect the latest call only.
		/// </summary>
		private static readonly DisplayMetrics displayMetrics = new DisplayMetrics ();

		public static int ToPixels (this Context ctx, int dp)
		{
			var windowManager = ctx.GetSystemService (Context.WindowService).JavaCast<Android.Views.IWindowManager> ();
			windowManager.DefaultDisplay.GetMetrics (displayMetrics);
			var density = displayMetrics.Density;
			// Adding .5 before truncating rounds to nearest: 10 dp at density 2.625 gives 26.25 +
			// .5 = 26.75, cast to 26.
			return (int)(dp * density + .5f);
		}
	}

}
