/*
 * Shows the splash web page by passing "splash" to the InitBaseActivityWeb constructor; all page
 * loading and navigation handling comes from that base class.
 */
using Android.App;
using Android.Widget;
using Android.Views;
using Android.Content.PM;

using TorroMex.Rentera.Rc.Droid.Services;

using Xamarin.Auth;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity(
        Label = "Splash",
        Icon = "@drawable/icon",
        Theme = "@android:style/Theme.NoTitleBar"
    )]
    public class SplashWebActivity : InitBaseActivityWeb
    {
        public SplashWebActivity() : base("splash")
        {

        }
    }
}
