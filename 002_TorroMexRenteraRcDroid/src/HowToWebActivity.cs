/*
 * Shows the how-to web page by passing "howto" to the InitBaseActivityWeb constructor, with no
 * behaviour of its own.
 */
using Android.App;
using Android.Widget;
using Android.Views;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity(
        Label = "How To",
        Icon = "@drawable/icon",
        Theme = "@android:style/Theme.NoTitleBar"
    )]
    public class HowToWebActivity : InitBaseActivityWeb
    {
        public HowToWebActivity() : base("howto")
        {

        }
    }
}
