/*
 * Launcher activity that attaches the Raygun crash client when RAYGUN_ENABLED is set, builds the
 * app and content managers on create, and waits for the content pull to finish. It then replaces
 * the whole task with the challenges web screen. NoHistory keeps this screen out of the back
 * stack.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using Android.OS;
using Android.Runtime;

using Mindscape.Raygun4Net;


using TorroMex.Rentera.Rc.Core.Helpers;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity (Theme = "@style/Theme.Splash", MainLauncher = true, Icon = "@drawable/icon", NoHistory = true)]			
    public class MainActivity : BaseActivityWeb
    {
        private Rc.Droid.Manager.AppManager _appManager;
        private Rc.Droid.Manager.ContentManager _contentManager;

        #region Init
        public MainActivity()
            : base("loader")
        {
            #region Raygun
            if (AppSettings.RAYGUN_ENABLED) {
                // Create a client.
                RaygunClient.Attach(AppSettings.RAYGUN_KEY);
            }
            #endregion
        }
        
		
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

            _contentManager = new Rc.Droid.Manager.ContentManager(this);
            _appManager = new Rc.Droid.Manager.AppManager(this); 

            var layoutMain = FindViewById<FrameLayout>(Resource.Id.mainLayout);
            // The main layout stays hidden while the pull runs, so none of its content shows on
            // this screen.
            layoutMain.Visibility = ViewStates.Gone;
            
            CheckForUpdates();
		}
        #endregion
        
        
        /// <summary>
        /// Syncs the content with the campaign API first, then opens the challenges screen.
        /// </summary>
        async void CheckForUpdates() {
            await _contentManager.PullLatestAsync();
            Intent intent = new Intent(this, typeof(ChallengesWebActivity));
            // SetFlags replaces any existing flags and AddFlags then ORs in the rest, giving
            // ClearTop, ClearTask and NewTask together. ClearTask with NewTask empties the current
            // task, so pressing back from the challenges screen cannot return here.
            intent.SetFlags(ActivityFlags.ClearTop);
            intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);

            StartActivity(intent);
        }
    }
}
