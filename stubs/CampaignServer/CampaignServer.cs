// Replacement of the campaign's web API and of the Facebook Graph calls the app makes, on
// 127.0.0.1: users, challenges, the content bundle, entries, votes and uploads live in one JSON file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;
using Newtonsoft.Json.Linq;

namespace CampaignServer
{
	public sealed class CampaignServer : IDisposable
	{
		readonly HttpListener _listener = new HttpListener();
		readonly string _dataFile;
		readonly object _lock = new object();

		/// <summary>Serves the data in dataFile, which is written back on every change.</summary>
		public CampaignServer(string dataFile)
		{
			_dataFile = Path.GetFullPath(dataFile);
			var port = FreePort();
			BaseUrl = $"http://127.0.0.1:{port}/";
			_listener.Prefixes.Add(BaseUrl);
			_listener.Start();
			Task.Run(Serve);
		}

		public string BaseUrl { get; }
		public string UploadsDir => Path.Combine(Path.GetDirectoryName(_dataFile), "uploads");

		public JObject Data
		{
			get { lock (_lock) return JObject.Parse(File.ReadAllText(_dataFile)); }
		}

		public void Save(JObject data)
		{
			lock (_lock) File.WriteAllText(_dataFile, data.ToString());
		}

		static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		async Task Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await _listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Handle(context));
			}
		}

		async Task Handle(HttpListenerContext context)
		{
			int status;
			string body;
			try
			{
				(status, body) = await Answer(context.Request);
			}
			catch (Exception e)
			{
				(status, body) = (500, e.Message);
			}
			var bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = body.StartsWith("{") || body.StartsWith("[") ? "application/json" : "text/plain";
			await context.Response.OutputStream.WriteAsync(bytes);
			context.Response.Close();
		}

		static JObject User(JObject data, string id, string token) =>
			data["users"].Children<JObject>().FirstOrDefault(u => (string)u["token"] == token && (id == null || (string)u["id"] == id));

		/// <summary>
		/// The Graph API's error for a bad token also carries a numeric code and a trace id, but
		/// this stub sends only the message and the type.
		/// </summary>
		static (int, string) Refusal(string message) =>
			(400, new JObject { ["error"] = new JObject { ["message"] = message, ["type"] = "OAuthException" } }.ToString());

		async Task<(int, string)> Answer(HttpListenerRequest request)
		{
			var q = request.QueryString;
			var path = request.Url.AbsolutePath.Trim('/');
			var data = Data;
			switch (path)
			{
				case "api/user/Login":
					return (200, (User(data, q["facebookId"], q["accesstoken"]) != null).ToString().ToLower());
				case "api/vote/vote":
					return (200, Vote(q["facebookid"], q["accesstoken"], q["entryId"]).ToString().ToLower());
				case "api/challenge/getchallenges":
					return (200, data["challenges"].ToString());
				case "api/content/needsync":
					// True when the bundle changed after the day of the last sync.
					return (200, ((DateTime)data["content"]["LastUpdated"] >= DateTime.Parse(q["lastSync"]).AddDays(1)).ToString().ToLower());
				case "api/content/bundle":
					return (200, data["content"].ToString());
			}
			// Only the access_token query parameter is read, while the Graph API also takes the
			// token from an Authorization header or the posted form.
			var user = User(data, null, q["access_token"]);
			if (path.EndsWith("/me") && request.HttpMethod == "GET")
				return user == null ? Refusal("Invalid OAuth access token.") : (200, new JObject { ["id"] = (string)user["id"], ["name"] = user["name"] }.ToString());
			if ((path.EndsWith("/photos") || path.EndsWith("/videos")) && request.HttpMethod == "POST")
				return user == null ? Refusal("Invalid OAuth access token.") : (200, await Upload(request, (string)user["id"], path.EndsWith("/videos") ? "video" : "photo"));
			// Unknown paths get plain text here, where the Graph API answers an unknown path with
			// a JSON error object.
			return (404, "not found");
		}

		/// <summary>One vote per user and entry, by a known user for an existing entry.</summary>
		bool Vote(string facebookId, string token, string entryId)
		{
			lock (_lock)
			{
				var data = Data;
				var user = User(data, facebookId, token);
				if (user == null || !int.TryParse(entryId, out var entry) || !data["entries"].Values<int>().Contains(entry)) return false;
				var votes = (JArray)data["votes"];
				if (votes.Any(v => (string)v["user"] == facebookId && (int)v["entry"] == entry)) return false;
				votes.Add(new JObject { ["user"] = facebookId, ["entry"] = entry });
				Save(data);
				return true;
			}
		}

		/// <summary>Keeps the posted file and its text, and answers the new post's id.</summary>
		async Task<string> Upload(HttpListenerRequest request, string userId, string kind)
		{
			var boundary = HeaderUtilities.RemoveQuotes(MediaTypeHeaderValue.Parse(request.ContentType).Boundary).Value;
			var reader = new MultipartReader(boundary, request.InputStream);
			var upload = new JObject { ["user"] = userId, ["kind"] = kind };
			byte[] file = null;
			string fileName = null;
			for (var section = await reader.ReadNextSectionAsync(); section != null; section = await reader.ReadNextSectionAsync())
			{
				var disposition = ContentDispositionHeaderValue.Parse(section.ContentDisposition);
				var buffer = new MemoryStream();
				await section.Body.CopyToAsync(buffer);
				if (disposition.FileName.HasValue) { file = buffer.ToArray(); fileName = HeaderUtilities.RemoveQuotes(disposition.FileName).Value; }
				else upload[HeaderUtilities.RemoveQuotes(disposition.Name).Value] = Encoding.UTF8.GetString(buffer.ToArray());
			}
			if (file == null) throw new InvalidDataException("no file was posted");
			lock (_lock)
			{
				var data = Data;
				var uploads = (JArray)data["uploads"];
				var id = (uploads.Count + 1001).ToString();
				Directory.CreateDirectory(UploadsDir);
				var saved = Path.Combine(UploadsDir, id + Path.GetExtension(fileName));
				File.WriteAllBytes(saved, file);
				upload["id"] = id;
				upload["file"] = saved;
				uploads.Add(upload);
				Save(data);
				return new JObject { ["id"] = id }.ToString();
			}
		}

		public void Dispose() => _listener.Close();
	}
}
