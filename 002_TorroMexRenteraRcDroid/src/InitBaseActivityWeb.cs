/*
 * Connects a web page shown in a WebView to native screens and Facebook sharing. WebViewNavigated
 * handles each message the page sends by its Method name: "PageInit" calls the page's pageInit
 * function with the signed-in Facebook user, the page name and the selected language, and other
 * names open screens, open a link or share a link. Every value placed in that script passes
 * through EscapeJsString. Sharing goes straight to the Facebook share screen when a valid account
 * exists; otherwise it signs in first and shares after that.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Core.Model;
using TorroMex.Rentera.Rc.Droid;
using TorroMex.Rentera.Rc.Droid.Business.Manager;
using TorroMex.Rentera.Rc.Droid.Helpers;
using TorroMex.Rentera.Rc.Droid.Manager;
using TorroMex.Rentera.Rc.Droid.Services;
using Xamarin.Auth;
using Xamarin.Social;

namespace TorroMex.Rentera.Rc.Droid
{
    /// <summary>
    /// Init Layer to integrate our app with our webview
    /// </summary>
    public class InitBaseActivityWeb : BaseActivityWeb
    {
        #region "Fields"

        /// <summary>
        /// The page name given by the subclass; pageInit receives it as its fourth argument.
        /// </summary>
        private readonly string _pageName;

        internal AppManager _appManager;
        internal SettingsManager _settingsManager;

        #endregion

        #region "Constructors"

        public InitBaseActivityWeb(string pageName)
            : base("index", "")
        {
            _pageName = pageName;
        }

        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Both managers are created before the base OnCreate, so they exist before any message
            // from the page can reach WebViewNavigated.
            _appManager = new AppManager(this);
            _settingsManager = new SettingsManager(this);
            base.OnCreate(savedInstanceState);
        }

        public override bool WebViewNavigated(WebView webView, HybridData hybridData)
        {
            // A call with no data is not handled and returns false; "PageInit" also returns false,
            // and every other method name, known or not, returns true.
            if (hybridData == null)
                return false;

            string cmd;

            switch (hybridData.Method)
            {
                case "PageInit":
                    // The stored language is lower-cased and then passed through UppercaseFirst
                    // before it goes to the page.
                    var selectedLanguage = _settingsManager.Config.SelectedLanguage.ToLower().UppercaseFirst();

                    if (_appManager.FbAccountSummary().IsValid)
                    {
                        var facebookSummary = _appManager.FbAccountSummary();
                        var facebookId = EscapeJsString(Convert.ToString(facebookSummary.Id));
                        // The Facebook id fills both the second and the fifth argument.
                        cmd = string.Format("pageInit('{0}','{1}', '{2}', '{3}', '{4}','{5}');",
                            EscapeJsString(facebookSummary.Name), facebookId, EscapeJsString(facebookSummary.AccessToken), EscapeJsString(_pageName),
                            facebookId, EscapeJsString(selectedLanguage));
                    }
                    else
                    {
                        // With no valid Facebook account, the name, token and fifth argument are
                        // empty and the id is "0"; the page name and language are still sent.
                        cmd = string.Format("pageInit('{0}','{1}', '{2}', '{3}', '{4}','{5}');", "", "0", "", EscapeJsString(_pageName), "", EscapeJsString(selectedLanguage));
                    }

                    InjectScript(cmd);
                    return false;
                case "Explore":
                    StartActivity(typeof(ChallengesWebActivity));
                    break;
                case "Play":
                    StartActivity(typeof(EnterViewActivity));
                    break;
                case "OpenUrl":
                    var uri = Android.Net.Uri.Parse(hybridData.Parameters["url"]);
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                    break;
                case "Share":
                case "ShareEntry":
                    string url = hybridData.Parameters["url"];
                    if (_appManager.FbAccountSummary().IsValid)
                    {
                        ShareEntry(url);
                        break;
                    }
                    LoginToShare(url);
                    break;
            }
            return true;
        }

        private static string EscapeJsString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            var sb = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    default:
                        if (c < 0x20 || c == '<' || c == '>' || c == '\u2028' || c == '\u2029')
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        private void ShareEntry(string url)
        {
            var item = new Item();
            item.Links.Add(new Uri(url));

            // The share result callback is empty, so nothing happens when the share screen closes.
            Intent shareUi = SocialAuth.Facebook.GetShareUI(this, item, result =>
                                                                            {
                                                                            });
            StartActivityForResult (shareUi, 42);
        }

		private void LoginToShare (string url)
		{
			// Added for this sign-in only: the handler removes itself when it runs, so a later
			// sign-in does not share again.
			SocialAuth.OnNextAuthCompleted(async (sender, eventArgs) => {
				// After a successful sign-in the account is saved under AUTH_FACEBOOK_SERVICE_ID,
				// LoginFacebook is awaited, and the link is shared only if it returns true; a
				// failed or cancelled sign-in does nothing.
				if (eventArgs.IsAuthenticated) {
					var accountStore = AccountStore.Create (this);
					accountStore.Save (eventArgs.Account, AppSettings.AUTH_FACEBOOK_SERVICE_ID);
					var loggedIn = await _appManager.LoginFacebook ();
					if (loggedIn) {
						ShareEntry (url);
						return;
					}
					await AppHelper.ShowError (this, "Failed to login, sorry");
				}
			});

			// The handler is added before the sign-in screen starts, so it is in place when that
			// sign-in completes.
			StartActivity (SocialAuth.FacebookAuth.GetUI (this));
		}
    }
}
