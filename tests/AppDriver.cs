/*
 * Starts the launcher on a new temporary folder, applies any change to the server's data before
 * the launch activity runs, and then lets tests send host commands one by one, waiting for the
 * host to go idle after each. It exposes the screen, dialogs, texts and scripts of the host, and
 * it builds JPEG files for media commands. Parallel test runs are turned off for the assembly
 * because the tests change static AppSettings values and redirect Console.Error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Android.Runtime;
using Android.Widget;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorroMexRenteraRc.Tests
{
    /// <summary>
    /// A fresh start of the app, as the launcher does it: the server replacement on its own copy of
    /// the data, a new data folder, and the launcher activity.
    /// </summary>
    public sealed class AppDriver : IDisposable
    {
        public readonly AndroidHost Host;
        public readonly CampaignServer.CampaignServer Server;
        /// <summary>
        /// A GUID in the name gives each driver its own folder, so the files of one run never meet
        /// another's.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "torromex-test-" + Guid.NewGuid().ToString("N"));

        public AppDriver(Action<JObject> changeServerData = null)
        {
            (Host, Server) = Launcher.Program.Start(Dir);
            // This runs before Launch, so the launch-time content sync already sees the changed
            // server data.
            ChangeServer(changeServerData);
            Host.Launch();
            Host.WaitIdle();
        }

        public void ChangeServer(Action<JObject> change)
        {
            if (change == null) return;
            var data = Server.Data;
            change(data);
            Server.Save(data);
        }

        public string AppFile(string name) => Path.Combine(Dir, "app", name);
        public string Screen => Host.Top?.GetType().Name;
        public string Text(string id) => ((TextView)Host.View(id)).Text;
        public List<string> Scripts => Host.Web.Scripts;
        /// <summary>
        /// Only the most recently shown dialog counts; null means no dialog was ever shown.
        /// </summary>
        public string Dialog => Host.Dialogs.Count == 0 ? null : Host.Dialogs[^1].ToString();

        public AppDriver Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Host.Command(command);
                // Waiting for idle after every command makes the next command and any assertion
                // see the settled result of posted work.
                Host.WaitIdle();
            }
            return this;
        }

        public void WaitFor(Func<bool> condition)
        {
            // Polls up to 500 times at 20 ms, about ten seconds, then asserts, so a condition that
            // never holds fails the test.
            for (var i = 0; i < 500 && !condition(); i++) Thread.Sleep(20);
            Assert.True(condition());
        }

        /// <summary>A JPEG of the given size, with an EXIF orientation tag when orientation is given.</summary>
        public string Photo(string name, int width, int height, int orientation = 0)
        {
            using var bitmap = new SKBitmap(width, height);
            bitmap.Erase(SKColors.Orange);
            var jpeg = bitmap.Encode(SKEncodedImageFormat.Jpeg, 90).ToArray();
            var path = Path.Combine(Dir, name);
            using var file = File.Create(path);
            // The first two bytes of the encoded JPEG are written first, so the orientation bytes
            // follow them and the rest of the image comes after.
            file.Write(jpeg, 0, 2);
            if (orientation > 0)
                file.Write(new byte[] { 0xFF, 0xE1, 0, 34, 0x45, 0x78, 0x69, 0x66, 0, 0, 0x4D, 0x4D, 0, 0x2A, 0, 0, 0, 8,
                    0, 1, 0x01, 0x12, 0, 3, 0, 0, 0, 1, 0, (byte)orientation, 0, 0, 0, 0, 0, 0 });
            file.Write(jpeg, 2, jpeg.Length - 2);
            return path;
        }

        public void Dispose()
        {
            Server.Dispose();
            // An IOException while deleting is ignored, so Dispose still goes on to check for
            // crashes.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
            // Any crash the host recorded during the test fails it here, even when its own asserts
            // passed.
            Assert.Empty(Host.Crashes);
        }
    }
}
