/*
 * Keeps the app settings in a file under the app's personal folder and seeds that file from a
 * bundled asset. The context is stored before Init is called, so any override reached from Init
 * can already open assets. Refresh reads the file back with XmlSerializer. On any read or parse
 * failure it overwrites the file with the seed and loads again. Save writes Config with the same
 * serializer type. SetLanguageToLocale maps the device language to a language name and saves it at
 * once.
 */
#region Imports

using System;
using System.IO;
using System.Xml.Serialization;
using Android.Content;
using Android.Content.Res;
using Mindscape.Raygun4Net;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Core.Model;
using Environment = System.Environment;

#endregion

namespace TorroMex.Rentera.Rc.Droid.Business.Manager
{
    public class SettingsManager : Core.Manager.SettingsManager
    {
        /// <summary>
        /// Asset copied into place when no local settings file exists or when the local one cannot
        /// be read.
        /// </summary>
        private const string SETTING_SEED_PATH = "Seed/Settings.json";
        private const string SETTING_PATH = "Settings.json";
        private Context _context;

        public SettingsManager(Context context)
        {
            _context = context;
            Init();
        }

        public override void Save()
        {
            using (var sw = new StreamWriter(SettingsPath()))
            {
                var serializer = new XmlSerializer(typeof (SettingsConfig));
                serializer.Serialize(sw, Config);
            } 
        }

        public override void Refresh()
        {
            try
            {
                using (var sr = new StreamReader(SettingsPath()))
                {
                    var serializer = new XmlSerializer(typeof (SettingsConfig));
                    var config = (SettingsConfig) serializer.Deserialize(sr);
                    // A null result is turned into an exception, so it takes the same seed
                    // rollback path as a parse error.
                    if (config == null)
                        throw new Exception("Settings invalid");
                    Config = config;
                }
            }
            catch (Exception)
            {
                //Rollback to seed data
                CopyFromSeed(true);
                // After the seed overwrite, this second pass loads the fresh copy into Config.
                Refresh();
            }
        }

        public override void CopyFromSeed(bool overrideExisting = false)
        {
            // Without overrideExisting an existing file is kept. When copying, File.Create
            // truncates any old content first.
            if (!overrideExisting && File.Exists(SettingsPath())) return;
            using (Stream input = _context.Resources.Assets.Open(SETTING_SEED_PATH))
            using (FileStream output = File.Create(SettingsPath()))
                input.CopyTo(output);
        }

        /// <summary>
        /// Sets active app language to system locale  lang=[French,Spanish,German] using the Language prefix. Defaults to English for all other so far.
        /// </summary>
        public override void SetLanguageToLocale()
        {
            // This uses the language, not the country, so a Canadian French locale ("fr-CA") gets
            // French.
            string language = (Resources.System.Configuration.Locale.Language ?? "").ToLowerInvariant();
            // Only the first two letters are matched, and a shorter value is used as is, so
            // Substring cannot throw. For example "de" gives German and "pt" falls to English.
            switch (language.Length < 2 ? language : language.Substring(0, 2))
            {
                case "fr":
                    Config.SelectedLanguage = "French";
                    break;
                case "de":
                    Config.SelectedLanguage = "German";
                    break;
                case "es":
                    Config.SelectedLanguage = "Spanish";
                    break;
                default:
                    Config.SelectedLanguage = "English";
                    break;
            }

            Save();
        }
        public override string SettingsPath()
        {
            // On Android, SpecialFolder.Personal is the app's private files folder.
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                SETTING_PATH);
        }

        public override void LogError(Exception ex)
        {
            // Errors are reported only when RAYGUN_ENABLED is set; otherwise they are dropped
            // without notice.
            if (!AppSettings.RAYGUN_ENABLED)
                return;

            var client = new RaygunClient(AppSettings.RAYGUN_KEY);
            client.SendInBackground(ex);
        }
    }
}
