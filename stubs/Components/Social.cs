// Stand-in for Xamarin.Social: requests really sent over HTTP with the account's access token, off
// the main thread, and a share screen that the driver answers as shared or cancelled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Xamarin.Auth;

namespace Xamarin.Social
{
	public class SocialException : Exception
	{
		public SocialException(string message) : base(message) { }
	}

	public enum ShareResult { Cancelled, Done }

	public class Item
	{
		/// <summary>
		/// Only links: the library's Item also carries text, images and files.
		/// </summary>
		public List<Uri> Links { get; } = new List<Uri>();
	}

	/// <summary>
	/// Only the body text is kept, while the library's response also gives the status code and
	/// headers.
	/// </summary>
	public class Response
	{
		readonly string _text;
		internal Response(string text) { _text = text; }
		public string GetResponseText() => _text;
	}

	public class Request
	{
		static readonly HttpClient Client = new HttpClient();
		readonly string _method;
		readonly Uri _url;
		readonly Account _account;
		readonly List<Action<MultipartFormDataContent>> _parts = new List<Action<MultipartFormDataContent>>();

		internal Request(string method, Uri url, Account account) { _method = method; _url = url; _account = account; }

		public void AddMultipartData(string name, string data) => _parts.Add(m => m.Add(new StringContent(data ?? ""), name));

		internal void AddMultipartData(string name, string path, byte[] data) => _parts.Add(m => m.Add(new ByteArrayContent(data), name, Path.GetFileName(path)));

		/// <summary>The account's access token is added to the query unless the address carries one.</summary>
		public async Task<Response> GetResponseAsync(CancellationToken cancellationToken = default)
		{
			var url = _url.ToString();
			if (_account != null && !url.Contains("access_token="))
				url += (url.Contains('?') ? "&" : "?") + "access_token=" + Uri.EscapeDataString(_account.Properties["access_token"]);
			var message = new HttpRequestMessage(new HttpMethod(_method), url);
			if (_parts.Any())
			{
				var content = new MultipartFormDataContent();
				_parts.ForEach(p => p(content));
				message.Content = content;
			}
			using (var response = await Client.SendAsync(message, cancellationToken).ConfigureAwait(false))
				return new Response(await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false));
		}
	}

	public class FileData
	{
		readonly string _path;
		public FileData(string path) { _path = path; }
		public void AddToRequest(Request request, string name) => request.AddMultipartData(name, _path, File.ReadAllBytes(_path));
	}

	public class ImageData : FileData
	{
		public ImageData(string path) : base(path) { }
	}
}

namespace Xamarin.Social.Services
{
	public class FacebookService
	{
		public string ClientId { get; set; }
		public Uri RedirectUrl { get; set; }
		public string Scope { get; set; }

		public Request CreateRequest(string method, Uri url, Account account) => new Request(method, url, account);

		/// <summary>The share screen shows the item's links; answered "done" or "cancel".</summary>
		public Intent GetShareUI(Activity activity, Item item, Action<ShareResult> completed) =>
			new Intent("share", Android.Net.Uri.Parse(string.Join(" ", item.Links)))
			{
				Answer = answer =>
				{
					var done = answer == "done";
					completed(done ? ShareResult.Done : ShareResult.Cancelled);
					return done ? new Intent() : null;
				}
			};
	}
}
