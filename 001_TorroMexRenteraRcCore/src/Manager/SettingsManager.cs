/*
 * Abstract settings holder whose subclasses store and load a SettingsConfig. It also maps the
 * selected language name to a position in a fixed list of four languages. Init must run first: it
 * copies the seed without overwriting, then Refresh loads the config.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroMex.Rentera.Rc.Core.Model;

namespace TorroMex.Rentera.Rc.Core.Manager
{
    public abstract class SettingsManager : BaseLogManager
    {
        public void Init()
        {
            CopyFromSeed();
            Refresh();
        }

        public abstract void Save();

        public abstract void Refresh();

        public abstract void CopyFromSeed(bool overrideExisting = false);

        public abstract void SetLanguageToLocale();

        public abstract string SettingsPath();

        public List<string> Languages
        {
            get
            {
                List<string> items = new List<string>();
                items.Add("English");
                items.Add("French");
                items.Add("Spanish");
                items.Add("German");
                return items;
            }
        }

        public SettingsConfig Config { get; set; }

        public int SelectedLanguagePosition
        {
            get
            {
                // For example, "Spanish" gives 2, while a name not in the list, or null, gives -1
                // and falls back to English at 0.
                int pos = Languages.IndexOf(Config.SelectedLanguage);
                if (pos < 0)
                {
                    pos = 0;
                }
                return pos;
            }
        }

        public string GetLanguageAtPosition(int pos)
        {
            // Valid positions are 0 to 3; any other value throws ArgumentOutOfRangeException.
            return Languages[pos];
        }
    }

    public enum ContentPreselection
    {
        AreYouSure,
        FailedToLogin,
        FaliedToLogout,
        ErrorCommon
    }
}
