/*
 * Settings screen that fills its layout with three sections: a language picker, a Facebook login
 * or logout block, and an about and version block. OnCreate builds the app and content managers,
 * which InitDialog then uses for the label texts, the language list and the Facebook account
 * state. A language change is saved straight into the app settings and takes effect only after a
 * restart. Facebook sign-in hands off to an auth screen and updates the same views from a one-shot
 * completion callback, while logout asks for confirmation first.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Text;
using Android.Graphics;
using Android.Text.Method;
using System.Diagnostics;
using Xamarin.Auth;

using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Droid.Helpers;
using TorroMex.Rentera.Rc.Droid.Services;

namespace TorroMex.Rentera.Rc.Droid
{
    [Activity (Label = "", Theme="@android:style/Theme.NoTitleBar")]			
    public class SettingsActivity : BaseActivity
    {
        private Rc.Droid.Manager.AppManager _appManager;
        private Rc.Droid.Manager.ContentManager _contentManager;

        #region Init
        public SettingsActivity()
            : base(Resource.Layout.SettingsLayout, true)
        {

        }

        protected override void OnCreate (Bundle savedInstanceState)
        {
            base.OnCreate (savedInstanceState);

            // Both managers must exist before InitDialog runs, since it reads texts, languages and
            // account state from them.
            _appManager = new Rc.Droid.Manager.AppManager(this);
            _contentManager = new Rc.Droid.Manager.ContentManager(this);

            InitDialog();
        }
        #endregion


        async void languageSpinner_ItemSelected (object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;

            // The item comes from Settings.Languages through the adapter, so its text is the
            // language value stored in the config.
            var languageIso = spinner.GetItemAtPosition(e.Position).ToString();

            // Only a real change saves and prompts. A selection equal to the saved language, such
            // as the one the spinner reports for its initial position, does nothing.
            if (languageIso != _appManager.Settings.Config.SelectedLanguage)
            {
                _appManager.Settings.Config.SelectedLanguage = languageIso;
                _appManager.Settings.Save();
                await AppHelper.ShowInfo(this, _contentManager.Get("GENERAL-APP-RESTART", "SETTINGS", "app restart required to change language"));
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }

        #region Data
        private void InitDialog()
        {
            
            // Flags 0 requests the basic package info, which is enough for the version name shown
            // in the Misc section.
            string version = this.PackageManager.GetPackageInfo(this.PackageName, 0).VersionName;

            // Each lookup passes a key, the SETTINGS group and an English text. Headings are
            // upper-cased after lookup, so the result is the same whatever case the content holds.
            string tGeneralHeading = _contentManager.Get("GENERAL-HEADING", "SETTINGS", "GENERAL").ToUpper();
            string tGeneralLanguage = _contentManager.Get("GENERAL-LANGUAGE", "SETTINGS", "Language");

            string tFacebookHeading = _contentManager.Get("FACEBOOK-HEADING", "SETTINGS", "FACEBOOK").ToUpper();
            string tFacebookLogin = _contentManager.Get("FACEBOOK-LOGIN", "SETTINGS", "Login");
            string tFacebookLoggedIn = _contentManager.Get("FACEBOOK-LOGGEDIN", "SETTINGS", "Logged In As");
            string tFacebookLogout = _contentManager.Get("FACEBOOK-LOGOUT", "SETTINGS", "Logout");

            string tMiscHeading = _contentManager.Get("MISC-HEADING", "SETTINGS", "MISC").ToUpper();
            string tMiscAbout = _contentManager.Get("MISC-ABOUT", "SETTINGS", "About");
            string tMiscVersion = _contentManager.Get("MISC-VERSION", "SETTINGS", "Version");
            

            // These three use the preselection overload, which takes a predefined entry and a text
            // instead of a key and group.
            string tAreYouSure = _contentManager.Get(Rc.Core.Manager.ContentPreselection.AreYouSure, "Are you sure?");
            string tFailedToLogin = _contentManager.Get (Rc.Core.Manager.ContentPreselection.FailedToLogin, "Failed to login");
            string tFailedToLogout = _contentManager.Get (Rc.Core.Manager.ContentPreselection.FaliedToLogout, "Failed to logout");

            
            // Handles
            TextView txtGeneralHeading = FindViewById<TextView>(Resource.Id.txtGeneralHeading);
            TextView txtGeneralLanguage = FindViewById<TextView>(Resource.Id.txtGeneralLanguage);
            LinearLayout facebookSpacer = FindViewById<LinearLayout>(Resource.Id.facebookSpacer);
            // The spacer starts hidden. It is shown only in the logged-in state, both here and
            // after a sign-in, and hidden again on logout.
            facebookSpacer.Visibility = ViewStates.Gone;
            // fill in
            txtGeneralHeading.Text = tGeneralHeading;
            txtGeneralLanguage.Text = tGeneralLanguage;

            Spinner languageSpinner = FindViewById<Spinner>(Resource.Id.languageSpinner);
            // The handler is attached before the adapter and selection are set, which is why the
            // comparison in the handler is needed.
            languageSpinner.ItemSelected += new System.EventHandler<AdapterView.ItemSelectedEventArgs>(languageSpinner_ItemSelected);

            ArrayAdapter lngAdapter = new ArrayAdapter(this, Resource.Layout.SimpleTextSpinnerItem, _appManager.Settings.Languages);
            lngAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            languageSpinner.Adapter = lngAdapter;

            // The position indexes the same Languages list the adapter shows, so both must stay in
            // the same order.
            languageSpinner.SetSelection(_appManager.Settings.SelectedLanguagePosition);



            TextView txtFacebookHeading = FindViewById<TextView>(Resource.Id.txtFacebookHeading);
            TextView txtFacebookLogin = FindViewById<TextView>(Resource.Id.txtFacebookLogin);
            LinearLayout layoutFacebookLoggedIn = FindViewById<LinearLayout>(Resource.Id.layoutFacebookLoggedIn);
            TextView txtFacebookLoggedInLabel = FindViewById<TextView>(Resource.Id.txtFacebookLoggedInLabel);
            TextView txtFacebookLoggedIn = FindViewById<TextView>(Resource.Id.txtFacebookLoggedIn);
            TextView txtFacebookLogout = FindViewById<TextView>(Resource.Id.txtFacebookLogout);
            

            txtFacebookHeading.Text = tFacebookHeading;
            txtFacebookLogin.Text = tFacebookLogin;
            txtFacebookLogout.Text = tFacebookLogout;
            txtFacebookLoggedInLabel.Text = tFacebookLoggedIn;

            // The name is filled in whether or not the account is valid; in the logged-out state
            // its row is hidden anyway.
            txtFacebookLoggedIn.Text = _appManager.FbAccountSummary().Name;



            // IsValid picks one of two view states. When valid, the name row, logout and spacer
            // show and login hides. Otherwise login shows, the other two hide, and the spacer
            // keeps the Gone set above.
            if (_appManager.FbAccountSummary().IsValid)
            {
                layoutFacebookLoggedIn.Visibility = txtFacebookLogout.Visibility = ViewStates.Visible;
                txtFacebookLogin.Visibility = ViewStates.Gone;
                facebookSpacer.Visibility = ViewStates.Visible;
            }
            else
            {
                layoutFacebookLoggedIn.Visibility = txtFacebookLogout.Visibility = ViewStates.Gone;
                txtFacebookLogin.Visibility = ViewStates.Visible;
            }

            // Misc
            TextView txtMiscHeading = FindViewById<TextView>(Resource.Id.txtMiscHeading);
            LinearLayout layoutMiscAbout = FindViewById<LinearLayout>(Resource.Id.layoutMiscAbout);
            TextView txtMiscAbout = FindViewById<TextView>(Resource.Id.txtMiscAbout);
            TextView txtMiscVersion = FindViewById<TextView>(Resource.Id.txtMiscVersion);
            TextView txtMiscAppVersion = FindViewById<TextView>(Resource.Id.txtMiscAppVersion);

            txtMiscHeading.Text = tMiscHeading;
            txtMiscAbout.Text = tMiscAbout;
            txtMiscVersion.Text = tMiscVersion;
            txtMiscAppVersion.Text = version;


            #region Events
            layoutMiscAbout.Click += delegate(object sender, System.EventArgs args) {
                StartActivity(typeof(SettingsAboutWebActivity));
            };

            // facebook
            txtFacebookLogin.Click += delegate(object sender, System.EventArgs args) {
                // Only an authenticated result changes anything; a cancelled or failed auth leaves
                // the screen as it was. The handler removes itself, so it serves this sign-in only.
                SocialAuth.OnNextAuthCompleted(async (sender2, eventArgs2) =>
                {
                    if (eventArgs2.IsAuthenticated)
                    {
                        // The account returned by the auth screen is stored under the Facebook
                        // service id before LoginFacebook is awaited.
                        AccountStore.Create(this).Save(eventArgs2.Account, AppSettings.AUTH_FACEBOOK_SERVICE_ID);

                        var loggedInSuccess = await _appManager.LoginFacebook();

                        if (loggedInSuccess)
                        {
                            // A fresh summary is read so the name reflects the account just signed
                            // in, then the same logged-in state as above is applied.
                            txtFacebookLoggedIn.Text = _appManager.FbAccountSummary().Name;
                            layoutFacebookLoggedIn.Visibility = txtFacebookLogout.Visibility = ViewStates.Visible;
                            txtFacebookLogin.Visibility = ViewStates.Gone;
                            facebookSpacer.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            await AppHelper.ShowError(this, tFailedToLogin);
                        }
                    }
                });

                // The completion handler is registered first, so it is already in place when the
                // auth screen reports back.
                this.StartActivity(SocialAuth.FacebookAuth.GetUI(this));
            };

            txtFacebookLogout.Click += async delegate(object sender, System.EventArgs args) {
                // Only a result of 1 goes ahead with logout; any other value leaves the screen
                // unchanged.
                int result = await AppHelper.ShowYesNoAlert(this, tAreYouSure);
                if (result == 1)
                {
                    // LogoutFacebook reports success as a bool. On true the logged-out state is
                    // restored, including hiding the spacer, and the stale name text stays in its
                    // hidden row.
                    if (_appManager.LogoutFacebook())
                    {
                        layoutFacebookLoggedIn.Visibility = txtFacebookLogout.Visibility = ViewStates.Gone;
                        txtFacebookLogin.Visibility = ViewStates.Visible;
                        facebookSpacer.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        await AppHelper.ShowError(this, tFailedToLogout);
                    }
                }
            };
            #endregion
        }
        #endregion
    }
}
