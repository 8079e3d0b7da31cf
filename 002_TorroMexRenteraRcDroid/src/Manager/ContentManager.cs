/*
 * Keeps the app's text content, such as the menu labels read by BaseActivity, in a file under the
 * app's personal folder and seeds it from a bundled asset. The constructor stores the context and
 * creates the settings store. It then calls Refresh with an empty string, so content loading
 * starts as soon as the object is built.
 */
#region Imports

using System;
using System.IO;
using Android.Content;
using Mindscape.Raygun4Net;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Core.Manager;
using TorroMex.Rentera.Rc.Droid.Business.Manager;
using TorroMex.Rentera.Rc.Droid.Helpers;
using Environment = System.Environment;
using SettingsManager = TorroMex.Rentera.Rc.Droid.Business.Manager.SettingsManager;

#endregion

namespace TorroMex.Rentera.Rc.Droid.Manager
{
    public class ContentManager : Core.Manager.ContentManager
    {
        private const string CONTENT_SEED_PATH = "Seed/Content.json";
        private const string CONTENT_PATH = "Content.json";
        private readonly Context _context;

        public ContentManager(Context context)
        {
            _context = context;
            // Assigned before the Refresh call below, so the base class already has a settings
            // store when content loads.
            Settings = new SettingsManager(context);
            Refresh("");
        }

        public override void CopyFromSeed(bool overrideExisting = false)
        {
            if (!overrideExisting && File.Exists(ContentPath())) return;
            using (Stream input = _context.Resources.Assets.Open(CONTENT_SEED_PATH))
            using (FileStream output = File.Create(ContentPath()))
                input.CopyTo(output);
        }

        public override bool HasInternet()
        {
            return Reachability.HasInternetConnection(_context);
        }

        public override string ReadFile()
        {
            // Unlike AppManager.ReadFile, a missing file throws here instead of returning an empty
            // string.
            return File.ReadAllText(ContentPath());
        }

        public override void WriteToFile(string json)
        {
            File.WriteAllText(ContentPath(), json);
        }

        public override string ContentPath()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                CONTENT_PATH);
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
