/*
 * Shows the standings web page by passing "rankings" to the InitBaseActivityWeb constructor, with
 * no behaviour of its own.
 */
using Android.App;
using Android.Widget;
using Android.Views;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity(
        Label = "The Bike",
        Icon = "@drawable/icon",
        Theme = "@android:style/Theme.NoTitleBar"
    )]
    public class TheStandingsWebActivity : InitBaseActivityWeb
    {
        public TheStandingsWebActivity() : base("rankings")
        {

        }
    }
}
