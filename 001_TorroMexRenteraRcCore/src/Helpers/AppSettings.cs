/*
 * Holds app-wide configuration as mutable static fields: camera and UI limits, sync timing,
 * service keys and ids, base URLs, and relative URL templates whose {name} placeholders ApiHelper
 * fills in.
 */
using System;
namespace TorroMex.Rentera.Rc.Core.Helpers
{
	public static class AppSettings
    {
		// Camera
		public static int CAMERA_VIDEO_LENGTH = 30;
		public static int CAMERA_VIDEO_UPLOAD_LIMIT = 20;

		// Buttons
		public static int UI_BUTTON_HEIGHT = 40;

        /// <summary>
        /// Passed to DateTime.Now.AddDays, so -1 means content is checked again once the last sync
        /// is more than one day old.
        /// </summary>
        public static int SYNC_DAYS_AGO = -1;

		// Raygun
		public static string RAYGUN_KEY = "YOUR_RAYGUN_API_KEY";

		// Facebook
		public static string AUTH_FACEBOOK_SERVICE_ID = "Facebook";

        /// <summary>
        /// Fifty seconds: the TimeSpan arguments are days, hours, minutes and seconds.
        /// </summary>
        public static TimeSpan API_TIMEOUT = new TimeSpan(0, 0, 0, 50);

		public static string URL_SCHEME_HYBRID = "hybrid:";
		public static string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
		public static string FACEBOOK_PAGE_ID = "YOUR_FACEBOOK_PAGE_ID";
		public static bool RAYGUN_ENABLED = true;


		public static int CAMPAIGN_ID = 1;
		public static string API_BASE_URL = "https://campaignapi.example/api/";
		public static string FACEBOOK_REDIRECT_URL = "http://www.campaign.example/facebook_success.html";

        public static string FACEBOOK_BASE_URL = "https://graph.facebook.com/";
		public static string FACEBOOK_BASE_VIDEO_URL = "https://graph-video.facebook.com/";
		/// <summary>
		/// Static initializers run in text order, so FACEBOOK_PAGE_ID is already set here. Changing
		/// FACEBOOK_PAGE_ID later does not update these two templates.
		/// </summary>
		public static string API_FB_ENTRY_PHOTO_URL = FACEBOOK_PAGE_ID + "/photos?access_token={accessToken}";
		public static string API_FB_ENTRY_VIDEO_URL = FACEBOOK_PAGE_ID + "/videos?access_token={accessToken}";

		/// <summary>
		/// The placeholder names must match the names ApiHelper passes exactly, because
		/// string.Replace is case-sensitive. The query keys themselves vary in case.
		/// </summary>
		public static string API_USER_REGISTER_URL = "user/Login?facebookId={facebookId}&accesstoken={accessToken}";
		public static string API_CAST_VOTE_URL = "vote/vote?facebookid={facebookId}&accesstoken={accessToken}&entryId={mediaEntryId}";
        public static string API_CHALLENGES_LIST_URL = "challenge/getchallenges";
		public static string API_CHALLENGE_URL = "challenge/getchallenge?challengeid={challengeId}&facebookid={facebookId}&accesstoken={accessToken}";
        public static string API_CONTENT_SYNCED_URL = "content/needsync?campaignId={campaignId}&lastSync={lastSync}";
        public static string API_CONTENT_URL = "content/bundle?campaignId={campaignId}";

	}
}
