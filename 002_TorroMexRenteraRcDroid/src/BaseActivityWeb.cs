using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using TorroMex.Rentera.Rc.Core.Ext;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Core.Model;
namespace TorroMex.Rentera.Rc.Droid
{
	/// <summary>
	/// Base screen that hosts a WebView showing a bundled asset page or a remote URL, and routes
	/// calls from page scripts to WebViewNavigated.
	/// </summary>
	public class BaseActivityWeb : BaseActivity
	{
		public delegate bool OnNavigate(WebView webView, HybridData hybridData);
		readonly string _webFilename;
		public WebView _webView;
		private readonly string _url;
		External _external;

		public BaseActivityWeb(string webFilename, string url = "") : base(Resource.Layout.PageWebView, true)
		{
			_webFilename = webFilename;
			_url = url;
		}
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			_external = new External(this);
			_external.GotHybrid += GotHybrid;

			_webView = FindViewById<WebView>(Resource.Id.WebView);
			_webView.SetWebChromeClient(new WebChromeClient());
			_webView.SetWebViewClient(new WebViewClient());
			_webView.Settings.SetPluginState(WebSettings.PluginState.On);
			// The second call replaces the first, so the plugin state ends up OnDemand.
			_webView.Settings.SetPluginState(WebSettings.PluginState.OnDemand);
			_webView.Settings.JavaScriptEnabled = true;
			// Page scripts reach _external under the name "External"; renaming it breaks every page
			// that calls it.
			_webView.AddJavascriptInterface(_external, "External");

			if (string.IsNullOrEmpty(_url))
			{
				_webView.LoadUrl($"file:///android_asset/Web/{_webFilename}.html");
			}
			else
			{
				_webView.LoadUrl(_url);
			}
		}
		void GotHybrid(object sender, HybridResponseEventArgs e)
		{
			// A URL whose scheme is not the hybrid scheme reaches WebViewNavigated with null
			// hybridData, so overrides must allow for null.
			WebViewNavigated(_webView, GetHybridData(new Uri(e.Url)));
		}
		/// <summary>
		/// Override to react to calls from page scripts; the return value is ignored by GotHybrid.
		/// </summary>
		public virtual bool WebViewNavigated(WebView webView, HybridData hybridData)
		{
			return true;
		}
		/// <summary>
		/// This method overides the back key press event handler. If the user has navigated in the browser, the back key will take them back a 
		/// page in the history of the browser. If the user hasn't navigated in the browser, the default behaviour of the back key (go back to the 
		/// previous screen) will happen.
		/// </summary>
		/// <param name="keyCode">The key that was pressed.</param>
		/// <param name="e">A struct that contains lots of information about the key press.</param>
		/// <returns></returns>
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			// If the key pressed was the back key
			if (keyCode == Keycode.Back && _webView.CanGoBack())
			{
				_webView.GoBack();
				return true;
			}
			// In all other cases just do the default behaviour
			return base.OnKeyDown(keyCode, e);
		}
		/// <summary>
		/// Runs script in the current page by loading it as a javascript: URL; the result is always
		/// null.
		/// </summary>
		public string InjectScript(string script)
		{
			_webView.LoadUrl($"javascript:{script}");
			return null;
		}
		static HybridData GetHybridData(Uri uri)
		{
			// The configured scheme may carry a trailing colon, so it is removed before comparing
			// with Uri.Scheme.
			if (uri.Scheme != AppSettings.URL_SCHEME_HYBRID.Replace(":", ""))
				return null;
			// For "/share?id=5", Method is "/share" and Parameters holds id=5; with no '?'
			// Parameters stays unset.
			var split = uri.PathAndQuery.Split(new[] { '?' });
			var hybridData = new HybridData { Method = split[0] };
			if (split.Length > 1)
				hybridData.Parameters = HttpUtility.ParseQueryString(split[1]);
			return hybridData;
		}
	}
}
