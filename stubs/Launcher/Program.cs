// The start: runs the campaign server replacement and the app's launcher activity on the Android
// stand-in, prints the screen and takes a user's taps as typed commands, one a line.
using System;
using System.IO;
using Android.Runtime;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Droid;

namespace Launcher
{
	public static class Program
	{
		/// <summary>Starts the server replacement on its data under dataDir, points the app at it and
		/// starts the host with the app's data folder under dataDir.</summary>
		public static (AndroidHost Host, CampaignServer.CampaignServer Server) Start(string dataDir)
		{
			var serverData = Path.Combine(dataDir, "server", "data.json");
			if (!File.Exists(serverData))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(serverData));
				File.Copy(Path.Combine(AppContext.BaseDirectory, "data.json"), serverData);
			}
			var server = new CampaignServer.CampaignServer(serverData);
			AppSettings.API_BASE_URL = server.BaseUrl + "api/";
			AppSettings.FACEBOOK_BASE_URL = server.BaseUrl + "graph/";
			AppSettings.FACEBOOK_BASE_VIDEO_URL = server.BaseUrl + "graph-video/";
			// The Facebook app of this run: its id makes the sign-in's redirect scheme, fb<id>.
			AppSettings.FACEBOOK_APP_ID = "100000000000001";
			return (new AndroidHost(typeof(MainActivity).Assembly, Path.Combine(dataDir, "app")), server);
		}

		static void Main(string[] args)
		{
			var dataDir = Path.GetFullPath(args.Length > 1 && args[0] == "--data" ? args[1]
				: Path.Combine(Path.GetTempPath(), "torromex-" + Guid.NewGuid().ToString("N").Substring(0, 8)));
			var (host, server) = Start(dataDir);
			Console.WriteLine($"data folder: {dataDir}; server: {server.BaseUrl}");
			host.Launch();
			host.WaitIdle();
			Console.Write(host.Describe());
			for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
			{
				if (line.Trim().Length == 0) continue;
				try { host.Command(line); }
				catch (Exception e) { Console.WriteLine("! " + e.Message); }
				host.WaitIdle();
				Console.Write(host.Describe());
			}
			server.Dispose();
		}
	}
}
