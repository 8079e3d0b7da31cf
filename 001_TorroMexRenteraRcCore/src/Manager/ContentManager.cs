using System;
using TorroMex.Rentera.Rc.Core.Model;
using System.Linq;
using TorroMex.Rentera.Rc.Core.Helpers;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace TorroMex.Rentera.Rc.Core.Manager
{
    /// <summary>
    /// Loads, queries and syncs translated text. The storage, connectivity and seed-restore steps
    /// come from the platform subclass. Settings must be set before Get or PullLatestAsync, because
    /// both read _settings.Config.
    /// </summary>
    public abstract class ContentManager : BaseLogManager
    {
        private Content _contentModel = null;
        private SettingsManager _settings;
        private bool _seedRestored;

        public SettingsManager Settings
        {
            get { return _settings; }
            set { _settings = value; }
        }
        public abstract bool HasInternet();
        public abstract void CopyFromSeed(bool overrideExisting = false);
        public abstract string ReadFile();
        public abstract void WriteToFile(string json);
        public abstract string ContentPath();

        /// <summary>
        /// retrieve phrase, if not found returns same key so that missing strings are easy to find
        /// id is "GROUP.NAME" eg "General.AppName" -- General is the Group and AppName is the name
        /// GROUP is the first part to the "."
        /// </summary>
        /// <returns>The phrase.</returns>
        /// <param name="key">Key.</param>
        public string Get(string key, string groupName="", string defaultValue="")
        {
            // Nothing has been loaded yet, so the key is returned as is.
            if (_contentModel == null)
            {
                return key;
            }

            var reference = key;
            if (String.IsNullOrEmpty(groupName))
			{
				// With no groupName, the key must hold the full "GROUP.NAME" id, e.g.
				// "CHALLENGE.TITLE" gives group "CHALLENGE". A key with no dot uses the whole key
				// as the group name.
				var arr = key.Split('.');
				groupName = arr[0];
			}
			else
			{
				// With a groupName, the key is only the name part, e.g. "TITLE" plus "CHALLENGE"
				// gives "CHALLENGE.TITLE".
				reference = String.Format("{0}.{1}", groupName, key);
			}

			var group = _contentModel.Groups.FirstOrDefault(x => x.Name == groupName);
			if (group != null)
			{
				var phrase = group.Content.FirstOrDefault(x => x.Id == reference);
				if (phrase != null)
				{
					//try to find the selected phrase
					var lang = phrase.Languages.FirstOrDefault(x => x.Language == _settings.Config.SelectedLanguage);
					if (lang == null)
					{
						//so default phrase , may still be empty
						lang = phrase.Languages.FirstOrDefault(x => x.Language == _contentModel.DefaultLanguage);
					}

					// An empty value in both languages falls through, so the key comes back
					// instead of an empty string.
					if (lang != null && !String.IsNullOrEmpty(lang.Value))
					{
						return lang.Value;
					}
				}
				
			}

			return key;
        }

        public string Get(ContentPreselection key, string defaultValue="")
        {
            // Enum names are upper-cased and looked up in group "GENERAL", e.g. AppName becomes
            // "GENERAL.APPNAME".
            return Get(key.ToString().ToUpper(), "GENERAL", defaultValue);
        }

        /// <summary>
        /// Writes the whole model to the file. Refresh must read it with the same
        /// PreserveReferencesHandling setting.
        /// </summary>
        public void Save()
        {
            // preserve references:
            // helps to reduce the same key/somtohing same file size
            var serialized = JsonConvert.SerializeObject(_contentModel,
                Formatting.Indented,
                new JsonSerializerSettings
                {
                    PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                });

            WriteToFile(serialized);
        }

        public async Task<bool> PullLatestAsync()
        {
            // When synced within the last day, or offline, nothing happens. Every path returns
            // true, even after a failure.
            if (_settings.Config.LastSynced < DateTime.Now.AddDays(AppSettings.SYNC_DAYS_AGO))
            {
                if (HasInternet())
                {
                    //check if we need to sync
                    try
                    {
                        using (var client = new TimeOutHttpClient())
                        {

                            var urlSync = ApiHelper.ApiContentSyncUrl(_settings.Config.LastSynced);
                            var syncJson = await client.GetStringAsync(urlSync);
                            // Any "true" anywhere in the response, in any case, counts as needing
                            // a sync.
                            bool needsSync = syncJson.ToLower().Contains("true");
                            if (!needsSync)
                            {
                                return true;
                            }

                            var url = ApiHelper.ApiContentUrl();
                            var json = await client.GetStringAsync(url);
                            // Refresh parses before Save writes. If parsing fails, Refresh throws,
                            // so the file, the model and the sync time stay as they were.
                            Refresh(json);
                            Save();

                            //setting last synced time
                            _settings.Config.LastSynced = DateTime.Now;
                            _settings.Save();
                        }

                        return true;
                            
                    }
                    catch (Exception ex)
                    {
                        //log this error // it cannot sync or was not able to at this point in time
                        LogError(ex);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// An empty json argument means reload from the file. Json passed in that cannot be parsed
        /// is thrown back to the caller.
        /// </summary>
        public void Refresh(string json = "")
        {
            bool fromFile = String.IsNullOrEmpty(json);
            try
            {
                if (fromFile)
                {
                    json = ReadFile();
                }

                var content = JsonConvert.DeserializeObject<Content>(json,
                           new JsonSerializerSettings
                           {
                               PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                           });

                if (content == null)
                {
                    throw new Exception("Content invalid");
                }

                _contentModel = content;
                return;
            }
            catch(Exception)
            {
                if (!fromFile) throw;
                //probably a severe corruption if we got to this point
                //so restore by copying from seed file

                // The seed is copied and read once; if it cannot be read either, the model stays
                // as it was.
                if (_seedRestored) return;
                _seedRestored = true;
                CopyFromSeed(true);
                Refresh();
            }
        }
    }
}
