/*
 * Colour palette exposed as properties, so each read builds a new Color value.
 */
using Android.Graphics;

namespace TorroMex.Rentera.Rc.Droid.Helpers
{
	public static class AppColours
	{
		public static Color ViewBackground => Color.Rgb (19, 19, 19);
		public static Color Orange => Color.Rgb (255, 102, 0);
		/// <summary>
		/// Same values as ViewBackground, a near-black rather than pure black.
		/// </summary>
		public static Color Black => Color.Rgb (19, 19, 19);
		public static Color Grey => Color.Rgb (32, 32, 32);
		/// <summary>
		/// Alpha 50 of 255 makes this grey about 20% opaque.
		/// </summary>
		public static Color GreyButton => Color.Argb (50, 32, 32, 32);
		public static Color White => Color.Rgb (255, 255, 255);

        /// <summary>
        /// Alpha 170 of 255 gives a black about two-thirds opaque.
        /// </summary>
        public static Color ButtonBg => Color.Argb(170, 0, 0, 0);
        public static Color BodyText => Color.Argb(70, 255, 255, 255);
    }
}
