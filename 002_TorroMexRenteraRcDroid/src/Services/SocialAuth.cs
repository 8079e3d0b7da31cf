/*
 * Holds the shared Facebook objects: a Xamarin.Social service used to sign Graph requests and an
 * OAuth2 authenticator for the sign-in dialog. Both are built from the same app id and permission
 * scope. Because FacebookAuth is one static instance, handlers on its Completed event stay
 * attached across screens.
 */
using System;
using TorroMex.Rentera.Rc.Core.Helpers;
using Xamarin.Auth;
using Xamarin.Social.Services;

namespace TorroMex.Rentera.Rc.Droid.Services
{
    public static class SocialAuth
    {
        public static readonly FacebookService Facebook = new FacebookService
        {
            ClientId = AppSettings.FACEBOOK_APP_ID,
            RedirectUrl = new Uri(string.Format("fb{0}://authorize", AppSettings.FACEBOOK_APP_ID)),
            Scope = "publish_actions, email, user_location"
        };

        public static readonly OAuth2Authenticator FacebookAuth = new OAuth2Authenticator(
            AppSettings.FACEBOOK_APP_ID,
            "publish_actions, email, user_location",
            new Uri("https://m.facebook.com/dialog/oauth/"),
            new Uri(AppSettings.FACEBOOK_REDIRECT_URL)
            );

        /// <summary>
        /// Runs the handler on FacebookAuth's next completion only, so a later sign-in does not run
        /// it again.
        /// </summary>
        public static void OnNextAuthCompleted(EventHandler<AuthenticatorCompletedEventArgs> handler)
        {
            EventHandler<AuthenticatorCompletedEventArgs> once = null;
            // once is declared before it is assigned, so the lambda can refer to itself when it
            // unsubscribes.
            once = (sender, eventArgs) =>
            {
                FacebookAuth.Completed -= once;
                handler(sender, eventArgs);
            };
            FacebookAuth.Completed += once;
        }
    }
}
