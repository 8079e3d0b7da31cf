/*
 * Shows the about screen through BaseActivityWeb, which takes a title and a fixed site address
 * rather than the single page name used by InitBaseActivityWeb screens.
 */
using Android.App;
using Android.Widget;
using Android.Views;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity(
        Label = "About",
        Icon = "@drawable/icon",
        Theme = "@android:style/Theme.NoTitleBar"
    )]
    public class SettingsAboutWebActivity : BaseActivityWeb
    {

        public SettingsAboutWebActivity() : base("About", "http://www.brand.example")
        {

        }


    }
}
