/*
 * Builds absolute request URIs for the campaign API and the Facebook Graph hosts. Each method
 * takes a relative template from AppSettings, fills its {name} placeholders through UrlParser, and
 * resolves the result against a base URL with the Uri(Uri, string) constructor.
 */
using System;

namespace TorroMex.Rentera.Rc.Core.Helpers
{
	public static class ApiHelper
	{
		/// <summary>
		/// Replaces every occurrence of {field} with value.ToString(). A template without that
		/// placeholder comes back unchanged. A null value throws, because ToString is called on it.
		/// </summary>
		static string UrlParser(this string url, string field, object value)
		{
			return url.Replace("{" + field + "}", value.ToString());
		}

		public static Uri ApiContentSyncUrl(DateTime lastSynced)
		{
			// The date is formatted as yyyy-MM-dd, so only the calendar day of lastSynced reaches
			// the server, not the time of day.
			var url = AppSettings.API_CONTENT_SYNCED_URL
						.UrlParser("campaignId", AppSettings.CAMPAIGN_ID)
						.UrlParser("lastSync",  lastSynced.ToString("yyyy-MM-dd"));

			// API_BASE_URL ends in a slash and the relative part does not start with one, so
			// resolution keeps the /api/ path segment.
			return new Uri( new Uri(AppSettings.API_BASE_URL), url );
		}

		public static Uri ApiContentUrl()
		{
			var url = AppSettings.API_CONTENT_URL
						.UrlParser("campaignId", AppSettings.CAMPAIGN_ID);

			return new Uri(new Uri(AppSettings.API_BASE_URL), url);
		}

        public static Uri ApiChallengesUrl()
		{
            return new Uri( new Uri(AppSettings.API_BASE_URL), AppSettings.API_CHALLENGES_LIST_URL);
		}

        /// <summary>
        /// With the defaults, 0 and an empty string are still substituted, which gives
        /// facebookid=0&amp;accesstoken= in the query.
        /// </summary>
        public static Uri ApiChallengeUrl(int challengeId, long facebookId = 0, string accessToken = "")
        {
			var url = AppSettings.API_CHALLENGE_URL
				        .UrlParser("facebookId", facebookId)
				        .UrlParser("accessToken", accessToken)
				        .UrlParser("challengeId", challengeId);

			return new Uri(new Uri(AppSettings.API_BASE_URL), url);
        }

		public static Uri ApiVoteCastUrl(long facebookId, string accessToken, int entryId)
		{
			var url = AppSettings.API_CAST_VOTE_URL
						.UrlParser("facebookId", facebookId)
						.UrlParser("accessToken", accessToken)
						.UrlParser("mediaEntryId", entryId);

			return new Uri(new Uri(AppSettings.API_BASE_URL), url);
		}

        public static Uri ApiUserLoginUrl(long facebookId, string accessToken)
        {
			var url = AppSettings.API_USER_REGISTER_URL
				        .UrlParser("facebookId", facebookId)
				        .UrlParser("accessToken", accessToken);
                        
			return new Uri(new Uri(AppSettings.API_BASE_URL), url);
        }

		public static Uri FacebookChallengeEntryPhotoUrl(string accessToken)
		{
			var url = AppSettings.API_FB_ENTRY_PHOTO_URL
                        .UrlParser("accessToken", accessToken);

			// The Facebook Graph host is used here instead of API_BASE_URL. The page id is already
			// part of the template.
			return new Uri(new Uri(AppSettings.FACEBOOK_BASE_URL), url);
		}

		public static Uri FacebookChallengeEntryVideoUrl(string accessToken)
		{
			var url = AppSettings.API_FB_ENTRY_VIDEO_URL
						.UrlParser("accessToken", accessToken);

			// Video uploads resolve against the separate Graph video host, not FACEBOOK_BASE_URL.
			return new Uri(new Uri(AppSettings.FACEBOOK_BASE_VIDEO_URL), url);
		}

    }
}
