/*
 * Shared app logic that platform subclasses complete by supplying the Facebook account, the
 * connectivity check and local file storage. Vote and LoginToRc build API URLs from the Facebook
 * id and access token, and read success from the response text. GetChallengesAsync chooses between
 * a fresh API download, the cached file and a seed copy. Settings must be assigned before
 * GetChallengesAsync runs, because it reads the last sync time from Settings.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Core.Model;
using System.Collections.Generic;

namespace TorroMex.Rentera.Rc.Core.Manager
{
    public abstract class AppManager : BaseLogManager
    {
        public SettingsManager _settings;

        public SettingsManager Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }

        /// <summary>
        /// Returns false without sending any request when the Facebook summary is invalid; network
        /// or read failures are logged and also yield false.
        /// </summary>
        public async Task<bool> Vote(int entryId)
        {
            var fb = FbAccountSummary();
            if (!fb.IsValid) return false;

            var postUrl = ApiHelper.ApiVoteCastUrl(fb.Id, fb.AccessToken, entryId);

            try
            {
                using (var client = new TimeOutHttpClient())
                {
                    var response = await client.GetAsync(postUrl);

                    var raw = await response.Content.ReadAsStringAsync();

                    // Success is a case-insensitive text match, so a body such as {"result":True}
                    // counts as a cast vote, and any body without the word true counts as failure.
                    return raw.ToLower().Contains("true");
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }

        }

        public abstract Task<int> UploadChallengeEntryAsync(int challengeId, string mediaPath, string message, CancellationToken cancellationToken);

        public async Task<List<Challenge>> GetChallengesAsync()
        {
            string data;

            // Downloads only when the last sync is earlier than now shifted by
            // AppSettings.SYNC_DAYS_AGO days and a connection is reported; otherwise the cached
            // file is used.
            if (_settings.Config.LastSynced < DateTime.Now.AddDays(AppSettings.SYNC_DAYS_AGO) && HasInternet())
            {
                try
                {
                    using (var client = new TimeOutHttpClient())
                    {
                        var url = ApiHelper.ApiChallengesUrl();

                        data = await client.GetStringAsync(url);

                        // Caches the downloaded JSON so that later calls inside the sync window
                        // can read it without a connection.
                        WriteToFile(data);
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex);
                    // A failed download falls back to whatever the cache file already holds.
                    data = ReadFile();
                }
            }
            else
            {
                data = ReadFile();
            }

            if (string.IsNullOrEmpty(data))
            {
                // An empty or missing cache is replaced by the seed, overwriting the existing
                // file, before the second read.
                CopyFromSeed(true);
                data = ReadFile();
            }

            return JsonConvert.DeserializeObject<List<Challenge>>(data);
        }
        public abstract bool HasInternet();

        public async Task<bool> LoginToRc()
        {
            var fb = FbAccountSummary();
            if (!fb.IsValid) return false;

            var url = ApiHelper.ApiUserLoginUrl(fb.Id, fb.AccessToken);

            // Unlike Vote, this method has no try block, so request failures reach the caller as
            // exceptions.
            using (var client = new TimeOutHttpClient())
            {
                var response = await client.PostAsync(url, new StringContent(""));

                var raw = await response.Content.ReadAsStringAsync();

                return raw.ToLower().Contains("true");
            }
        }

        public abstract FacebookSummary FbAccountSummary();

        public abstract String ContentPath();


        public abstract Task<bool> LoginFacebook();


        public abstract bool LogoutFacebook();


        public abstract string ReadFile();


        public abstract void WriteToFile(string json);


        public abstract void CopyFromSeed(Boolean overrideExisting = false);


        public abstract string CreateUploadImage(string originalPath, string filename = "upload-image");
    }
}
