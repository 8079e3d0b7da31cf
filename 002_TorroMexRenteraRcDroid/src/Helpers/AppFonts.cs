/*
 * Font family names and one font file name, returned as fixed strings.
 */
namespace TorroMex.Rentera.Rc.Droid.Helpers
{
	public static class AppFonts
	{
		public static string NavFontName => "Helvetica Neue";
		public static string LongTextFontName => "Helvetica Neue";
        public static string BaseFontName => "Trade Gothic LT Com";
        /// <summary>
        /// A file name, unlike the family names above.
        /// </summary>
        public static string BaseFont => "TradeGothic-Regular.ttf";
    }
}
