/*
 * Hosts the challenges web page and lets it ask for votes. WebViewNavigated receives the page's
 * HybridData. An EntryVote call votes at once when the Facebook account summary is valid, or
 * otherwise runs Facebook sign-in first. For sign-in, a one-shot completion handler is subscribed
 * with SocialAuth and then the Facebook auth screen is started. On success the account is saved,
 * LoginFacebook is checked, and the vote goes ahead. Each vote's result is sent back to the page
 * by injecting a voteCast script call.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content.PM;
using Android.Webkit;

using TorroMex.Rentera.Rc.Core.Model;

using TorroMex.Rentera.Rc.Droid.Services;
using TorroMex.Rentera.Rc.Droid.Helpers;

using TorroMex.Rentera.Rc.Core.Helpers;

using Xamarin.Auth;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity(
        Label = "Challenges",
        Icon = "@drawable/icon",
        Theme = "@android:style/Theme.NoTitleBar",
        HardwareAccelerated = true
    )]
    public class ChallengesWebActivity : InitBaseActivityWeb
    {
        /// <summary>
        /// Passes "index" to the InitBaseActivityWeb constructor as this screen's page name.
        /// </summary>
        public ChallengesWebActivity() : base("index")
        {

        }

        public override bool WebViewNavigated(WebView webView, HybridData hybridData)
        {
            // The base handler runs for every navigation, including ones that carry no HybridData.
            base.WebViewNavigated(webView, hybridData);

            // Returns false only when the page sent no HybridData; any other call returns true,
            // even one with an unrecognised Method.
            if (hybridData == null)
                return false;

            switch (hybridData.Method)
            {
                case "EntryVote":
                    if (_appManager.FbAccountSummary().IsValid)
                        CastVote(hybridData.ParameterId);
                    else
                        //because we have the option for no-auth we enable the login rather than asking
                        LoginToVote(hybridData.ParameterId);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Awaits the vote, then reports it to the page; for example, a successful vote injects
        /// voteCast with true passed through ToLowerBoolean.
        /// </summary>
        async void CastVote(int entryId)
        {
            var complete = await _appManager.Vote(entryId);
            InjectScript(string.Format("voteCast({0});", complete.ToLowerBoolean()));
        }

        void LoginToVote(int entryId)
        {
            // Attached before the sign-in screen starts so its completion is caught, and removed
            // when it runs so that a later sign-in does not vote again.
            SocialAuth.OnNextAuthCompleted(async (sender, eventArgs) =>
                    {
                        if (eventArgs.IsAuthenticated)
                        {
                            //create account
                            AccountStore.Create(this).Save(eventArgs.Account, AppSettings.AUTH_FACEBOOK_SERVICE_ID);

                            //check account
                            var valid = await _appManager.LoginFacebook();

                            // A vote is cast only when both authentication and the LoginFacebook
                            // check succeed; if the check fails, an error is shown and the vote is
                            // dropped.
                            if (valid)
                                CastVote(entryId);

                            else
                                await AppHelper.ShowError(this, "Failed to login, sorry");
                        }
                    });

            StartActivity(SocialAuth.FacebookAuth.GetUI(this));
        }
    }
}
