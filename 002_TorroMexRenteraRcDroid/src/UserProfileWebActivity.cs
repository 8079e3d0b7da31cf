/*
 * Shows the profile web page and, on creation, normally starts Facebook sign-in so the page can
 * load with credentials. OnCreate builds a ContentManager, subscribes a one-shot completion
 * handler with SocialAuth, then opens the Facebook auth screen. After successful authentication
 * the account is saved and checked through LoginFacebook. A valid login re-runs WebViewNavigated
 * with a PageInit call to reload the page; a failed check shows an error text looked up through
 * the ContentManager.
 */
using System;

using Android.App;
using Android.Widget;
using Android.Views;
using Android.Content.PM;
using Android.Webkit;

using TorroMex.Rentera.Rc.Core.Model;

using TorroMex.Rentera.Rc.Droid.Helpers;
using TorroMex.Rentera.Rc.Droid.Manager;

using Xamarin.Auth;
using TorroMex.Rentera.Rc.Core.Manager;
using TorroMex.Rentera.Rc.Core.Helpers;
using Android.OS;
using TorroMex.Rentera.Rc.Droid.Services;
using ContentManager = TorroMex.Rentera.Rc.Droid.Manager.ContentManager;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity(
        Label = "The Bike",
        Icon = "@drawable/icon",
        Theme = "@android:style/Theme.NoTitleBar",
        HardwareAccelerated = true
    )]
    public class UserProfileWebActivity : InitBaseActivityWeb
    {
        /// <summary>
        /// Stays null until OnCreate, so nothing should use it before the activity is created.
        /// </summary>
        ContentManager _contentManager = null;

        //hack to proceed with a parameter
        bool _showLoginLayer = true;

        /// <summary>
        /// Passes "profile" to the InitBaseActivityWeb constructor as this screen's page name.
        /// </summary>
        public UserProfileWebActivity() : base("profile")
        {

        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Built before the sign-in handler is subscribed, so the handler can use it for its
            // error text. When _showLoginLayer is false, sign-in is skipped and the flag is set
            // back to true.
            _contentManager = new ContentManager(this);

            //no login required
            if (!_showLoginLayer)
                _showLoginLayer = true;

            else
            {
                // Subscribed before the sign-in screen starts so its result is caught, and
                // removed when it runs. Cancelled or failed authentication does nothing.
                SocialAuth.OnNextAuthCompleted(async (sender, eventArgs) =>
                    {
                        if (eventArgs.IsAuthenticated)
                        {
                            //create account
                            AccountStore.Create(this).Save(eventArgs.Account, AppSettings.AUTH_FACEBOOK_SERVICE_ID);

                            //check account
                            var valid = await _appManager.LoginFacebook();

                            //reload the content once we have credentials
                            if (valid)
                                WebViewNavigated(_webView, new HybridData() { Method = "PageInit" });

                            else
                                await AppHelper.ShowError(this, _contentManager.Get(ContentPreselection.ErrorCommon, "Failed to login"));
                        }
                    });

                StartActivity(SocialAuth.FacebookAuth.GetUI(this));
            }
            
        }
    }
}
