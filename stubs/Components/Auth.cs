// Stand-in for Xamarin.Auth: accounts kept per service in a file of the app's data folder, and an
// OAuth2 authenticator whose sign-in is an outside screen that the driver answers with a token.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Android.Content;

namespace Xamarin.Auth
{
	public class Account
	{
		public string Username { get; set; }
		public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
	}

	public class AccountStore
	{
		readonly string _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "accounts.json");

		public static AccountStore Create(Context context) => new AccountStore();

		Dictionary<string, List<Account>> Load() => File.Exists(_path)
			? JsonSerializer.Deserialize<Dictionary<string, List<Account>>>(File.ReadAllText(_path))
			: new Dictionary<string, List<Account>>();

		public IEnumerable<Account> FindAccountsForService(string serviceId) =>
			Load().TryGetValue(serviceId, out var accounts) ? accounts : Enumerable.Empty<Account>();

		/// <summary>Replaces the service's account of the same user name.</summary>
		public void Save(Account account, string serviceId)
		{
			var all = Load();
			var accounts = all.TryGetValue(serviceId, out var list) ? list : all[serviceId] = new List<Account>();
			accounts.RemoveAll(a => a.Username == account.Username);
			accounts.Add(account);
			File.WriteAllText(_path, JsonSerializer.Serialize(all));
		}

		public void Delete(Account account, string serviceId)
		{
			var all = Load();
			if (all.TryGetValue(serviceId, out var accounts)) accounts.RemoveAll(a => a.Username == account.Username);
			File.WriteAllText(_path, JsonSerializer.Serialize(all));
		}
	}

	public class AuthenticatorCompletedEventArgs : EventArgs
	{
		public AuthenticatorCompletedEventArgs(Account account) { Account = account; }
		public Account Account { get; }
		public bool IsAuthenticated => Account != null;
	}

	public class OAuth2Authenticator
	{
		readonly Uri _authorizeUrl;

		public OAuth2Authenticator(string clientId, string scope, Uri authorizeUrl, Uri redirectUrl)
		{
			// This stub drops the scope argument and replaces any query of the authorize URL with
			// only client_id and redirect_uri, while Xamarin.Auth's implicit flow also sends
			// response_type, scope and state.
			_authorizeUrl = new Uri(authorizeUrl, $"?client_id={clientId}&redirect_uri={Uri.EscapeDataString(redirectUrl.ToString())}");
		}

		public bool AllowCancel { get; set; }
		public event EventHandler<AuthenticatorCompletedEventArgs> Completed;

		/// <summary>The sign-in screen: answered with an access token, or "cancel".</summary>
		public Intent GetUI(Context context) => new Intent("signin", Android.Net.Uri.Parse(_authorizeUrl.ToString()))
		{
			Answer = token =>
			{
				var account = token == "cancel" ? null : new Account { Properties = { ["access_token"] = token } };
				Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(account));
				return null;
			}
		};
	}
}
