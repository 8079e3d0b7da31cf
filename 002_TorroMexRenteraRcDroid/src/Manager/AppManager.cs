/*
 * Stores the challenge list as a local file seeded from assets, reports connectivity, and handles
 * Facebook login and challenge entry uploads. The Facebook account lives in the Xamarin.Auth
 * AccountStore under AUTH_FACEBOOK_SERVICE_ID. Each Facebook method here works on the first
 * account stored there. LoginFacebook adds the Graph id and name to that account. FbAccountSummary
 * needs that id before UploadChallengeEntryAsync will post anything. Errors go to Raygun only when
 * it is enabled.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Mindscape.Raygun4Net;
using Newtonsoft.Json.Linq;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Core.Manager;
using TorroMex.Rentera.Rc.Core.Model;
using TorroMex.Rentera.Rc.Droid.Business.Manager;
using TorroMex.Rentera.Rc.Droid.Helpers;
using TorroMex.Rentera.Rc.Droid.Services;
using Xamarin.Auth;
using Xamarin.Social;
using Environment = System.Environment;
using SettingsManager = TorroMex.Rentera.Rc.Droid.Business.Manager.SettingsManager;

#endregion

namespace TorroMex.Rentera.Rc.Droid.Manager
{
    public class AppManager : Core.Manager.AppManager
    {
        private const string CHALLENGES_SEED_PATH = "Seed/Challenges.json";
        private const string CHALLENGES_PATH = "Challenges.json";
        private readonly Context _context;

        public AppManager(Context context)
        {
            _context = context;
            // Fills the base-class _settings field with the Android settings store bound to this
            // context.
            _settings = new SettingsManager(context);
        }

        /// <summary>
        /// Returns false when no Facebook account is stored yet or the Graph lookup gives no id;
        /// only then are id and name set on the account and saved before the app login.
        /// </summary>
        public override async Task<bool> LoginFacebook()
        {
            Account account = GetDefaultFbAccount();
            if (account == null)
                return false;

            var fbAccount = await QueryFbGraph();
            if (!fbAccount.IsValid)
                return false;

            // The id is written with invariant culture so FbAccountSummary can long.Parse it back
            // under any device locale.
            account.Properties["id"] = fbAccount.Id.ToString(CultureInfo.InvariantCulture);
            account.Properties["name"] = fbAccount.Name;
            AccountStore.Create(_context).Save(account, AppSettings.AUTH_FACEBOOK_SERVICE_ID);
            return await LoginToRc();
        }

        public override bool LogoutFacebook()
        {
            AccountStore.Create(_context).Delete(GetDefaultFbAccount(), AppSettings.AUTH_FACEBOOK_SERVICE_ID);
            return true;
        }

        public override string ReadFile()
        {
            // A missing file reads as an empty string rather than throwing.
            return File.Exists(ContentPath()) ? File.ReadAllText(ContentPath()) : "";
        }

        public override void WriteToFile(string json)
        {
            File.WriteAllText(ContentPath(), json);
        }

        public override bool HasInternet()
        {
            return Reachability.HasInternetConnection(_context);
        }

        public override FacebookSummary FbAccountSummary()
        {
            Account fbAccount = GetDefaultFbAccount();

            // Only an account with a stored "id" gives a filled summary. It then also reads "name"
            // and "access_token", and the dictionary indexer throws if either key is absent.
            return fbAccount != null && fbAccount.Properties.ContainsKey("id") ?
                new FacebookSummary
                {
                    Id = long.Parse(fbAccount.Properties["id"]),
                    Name = fbAccount.Properties["name"],
                    AccessToken = fbAccount.Properties["access_token"]
                } :
                new FacebookSummary();
        }

        /// <summary>
        /// Returns 1 when Facebook's reply contains an "id" field and -1 when cancelled. It returns
        /// 0 when there is no valid account or on any other error, which is logged.
        /// </summary>
        public override async Task<int> UploadChallengeEntryAsync(int challengeId, string mediaPath, string message, CancellationToken cancellationToken)
        {
            //HINT: Photos and Videos endpoints are different. I need to check the type of challenge and post to the one that I require.

            var fbAccount = FbAccountSummary();
            if (!fbAccount.IsValid)
                return 0;

            try
            {
                var challengeResponse = await GetChallengesAsync();
                // The latest challenge in the fetched list decides whether the video or the photo
                // endpoint is used.
                Challenge challenge = CoreHelper.ToLatest(challengeResponse);
                bool isVideoChallenge = challenge.Type == ChallengeEntryType.Video;

                var url = ApiHelper.FacebookChallengeEntryPhotoUrl(fbAccount.AccessToken);
                if (isVideoChallenge)
                    url = ApiHelper.FacebookChallengeEntryVideoUrl(fbAccount.AccessToken);

                // The request is signed with the stored account, while the URL also carries the
                // summary's access token.
                var req = SocialAuth.Facebook.CreateRequest("POST", url, GetDefaultFbAccount());
                // Video posts send the file as "video" with the text as "description"; photo posts
                // send "message" and "picture".
                if (isVideoChallenge)
                {
                    //HINT: Sample video
                    if (string.IsNullOrEmpty(mediaPath))
                        mediaPath = "Seed/sample.mp4";

                    var file = new Xamarin.Social.FileData(mediaPath);
                    file.AddToRequest(req, "video");

                    req.AddMultipartData("description", message);
                }
                else
                {
                    //HINT: Sample Image
                    if (string.IsNullOrEmpty(mediaPath))
                        mediaPath = "Seed/test.jpg";

                    req.AddMultipartData("message", message);

                    var file = new Xamarin.Social.ImageData(mediaPath);
                    file.AddToRequest(req, "picture");
                }
                // With the token passed through, a cancellation surfaces as
                // OperationCanceledException and is turned into -1 below.
                var response = await req.GetResponseAsync(cancellationToken);
                string responseText = response.GetResponseText();

                // A reply without an "id" field counts as failure and ends in the general catch,
                // which returns 0.
                if (!responseText.Contains("\"id\""))
                    throw new SocialException("Facebook returned an unrecognized response.");

                return 1;
            }
            catch (OperationCanceledException)
            {
                return -1;
            }
            catch (Exception e)
            {
                LogError(e);
            }
            return 0;
        }

        private Account GetDefaultFbAccount()
        {
            var accounts = AccountStore.Create(_context).FindAccountsForService(AppSettings.AUTH_FACEBOOK_SERVICE_ID);
            // When several accounts are stored, the first one returned wins; null when there is
            // none.
            return accounts.FirstOrDefault();
        }

        private async Task<FacebookSummary> QueryFbGraph()
        {
            Account account = GetDefaultFbAccount();

            var req = SocialAuth.Facebook.CreateRequest("GET", new Uri(new Uri(AppSettings.FACEBOOK_BASE_URL), "me"), account);
            var response = await req.GetResponseAsync();
            string responseText = response.GetResponseText();

            JObject graph = JObject.Parse(responseText);
            // A reply without "id" gives an empty summary, which LoginFacebook rejects through
            // IsValid.
            return graph["id"] != null ?
                new FacebookSummary
                    {
                        Id = long.Parse((string)graph["id"]),
                        Name = (string)graph["name"],
                        AccessToken = (string)graph["access_token"]
                    }
                : new FacebookSummary();
        }

        public override void CopyFromSeed(bool overrideExisting = false)
        {
            // Without override only a missing file is copied, so an existing local file is never
            // replaced by accident.
            if (!overrideExisting && File.Exists(ContentPath())) return;
            using (Stream input = _context.Resources.Assets.Open(CHALLENGES_SEED_PATH))
            using (FileStream output = File.Create(ContentPath()))
                input.CopyTo(output);
        }

        public override string CreateUploadImage(string mediaPath, string filename = "upload-image")
        {
            // The copy keeps the source extension under a fixed name, so "/x/a.jpg" with the
            // default becomes "upload-image.jpg" in the personal folder. Overwrite is on, so each
            // call replaces the previous copy.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), filename + Path.GetExtension(mediaPath));
            File.Copy(mediaPath, path, true);
            return path;
        }

        public override string ContentPath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                CHALLENGES_PATH);
        }

        public override void LogError(Exception ex)
        {
            if (!AppSettings.RAYGUN_ENABLED)
                return;

            var client = new RaygunClient(AppSettings.RAYGUN_KEY);
            client.SendInBackground(ex);
        }
    }
}
