/*
 * Locks the screen to portrait, inflates a layout chosen by the subclass and, unless told not to,
 * wires a flyout navigation menu into that layout. The menu is wired only after SetContentView,
 * because its views are looked up by id in the inflated layout. Each menu row is a LinearLayout
 * whose Tag holds a string key. One shared click handler maps that key to a target activity and
 * starts it, unless the target matches the running activity. Menu labels come from the
 * ContentManager created in OnCreate.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using FlyOutMenu;
using TorroMex.Rentera.Rc.Core.Model;
using TorroMex.Rentera.Rc.Droid.Helpers;
using TorroMex.Rentera.Rc.Droid.Manager;
using Typeface = Android.Graphics.Typeface;
using View = Android.Views.View;

namespace TorroMex.Rentera.Rc.Droid
{
    public class BaseActivity : Activity
    {
        private ContentManager _contentManager;
        private FlyOutContainer _menu;
        /// <summary>
        /// Layout resource for SetContentView; when _wireMenu is true it must contain fc_base and
        /// all six menu row and label ids, or the lookups return null.
        /// </summary>
        private readonly int _layoutId;
        private readonly bool _wireMenu;

        public BaseActivity(int layoutId, bool wireMenu = true)
        {
            _layoutId = layoutId;
            _wireMenu = wireMenu;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set before the layout is inflated, so every subclass screen is portrait-only.
            RequestedOrientation = ScreenOrientation.Portrait;
            base.OnCreate(savedInstanceState);
            // Created before the menu is wired, since WireUpFlyoutMenu reads all its labels
            // through it.
            _contentManager = new ContentManager(this);
            SetContentView(_layoutId);
            if (_wireMenu)
                WireUpFlyoutMenu();
        }

        private void WireUpFlyoutMenu()
        {
            Typeface font = Typeface.CreateFromAsset(ApplicationContext.Assets, AppFonts.BaseFont);
            // The content key does not always match the row tag: the howToWin row reads GAME and
            // the theBike row reads BIKES.
            string menuChallenges = _contentManager.Get("CHALLENGES", "NAV", "MENU challenges");
            string menuProfile = _contentManager.Get("PROFILE", "NAV", "MENU profile");
            string menuSettings = _contentManager.Get("SETTINGS", "NAV", "MENU settings");
            string menuHowToWin = _contentManager.Get("GAME", "NAV", "MENU game");
            string menuStandings = _contentManager.Get("STANDINGS", "NAV", "MENU standings");
            string menuTheBike = _contentManager.Get("BIKES", "NAV", "MENU bike");
            _menu = FindViewById<FlyOutContainer>(Resource.Id.fc_base);//Menu

            // The string id becomes the row's Tag and must match a case in MenuItemOnClick,
            // otherwise a tap on that row starts nothing.
            WireUpMenuItem(Resource.Id.layout_menu_challenges, Resource.Id.txt_menu_challenges, "challenges", menuChallenges, font);
            WireUpMenuItem(Resource.Id.layout_menu_profile, Resource.Id.txt_menu_profile, "profile", menuProfile, font);
            WireUpMenuItem(Resource.Id.layout_menu_settings, Resource.Id.txt_menu_settings, "settings", menuSettings, font);
            WireUpMenuItem(Resource.Id.layout_menu_howtowin, Resource.Id.txt_menu_howtowin, "howToWin", menuHowToWin, font);
            WireUpMenuItem(Resource.Id.layout_menu_standings, Resource.Id.txt_menu_standings, "standings", menuStandings, font);
            WireUpMenuItem(Resource.Id.layout_menu_thebike, Resource.Id.txt_menu_thebike, "theBike", menuTheBike, font);
        }

        private void MenuItemOnClick(object sender, EventArgs eventArgs)
        {
            // A sender that is not a LinearLayout leaves intent null, so the click is ignored.
            var ll = sender as LinearLayout;
            Intent intent = null;
            if (ll!=null)
            switch (ll.Tag.ToString())
            {
                case "challenges":
                    intent = new Intent(this, typeof(ChallengesWebActivity));
                    break;
                case "enter":
                    intent = new Intent(this, typeof(EnterViewActivity));
                    break;
                case "profile":
                    intent = new Intent(this, typeof(UserProfileWebActivity));
                    break;
                case "settings":
                    intent = new Intent(this, typeof(SettingsActivity));
                    break;
                case "howToWin":
                    intent = new Intent(this, typeof(HowToWebActivity)); 
                    break;
                case "standings":
                    intent = new Intent(this, typeof(TheStandingsWebActivity));
                    break;
                case "theBike":
                    intent = new Intent(this, typeof(TheBikeWebActivity));
                    break;
            }
            // The intent is started only when the running activity's full type name, lowercased,
            // differs from the target component's class name, lowercased.
            if (intent != null && GetType().FullName.ToLower() != intent.Component.ClassName.ToLower())
            {
                // SetFlags replaces the flags, so both are set at once: ClearTop returns to the
                // screen when it is already in the back stack.
                intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
                StartActivity(intent);
            }
        }

        /// <summary>
        /// Styles one label and makes its row clickable, with the id string stored as the row's Tag
        /// for MenuItemOnClick to switch on.
        /// </summary>
        private void WireUpMenuItem(int layoutResId, int textResId, string id, string text, Typeface font)
        {
            var layout = FindViewById<LinearLayout>(layoutResId);
            var label = FindViewById<TextView>(textResId);

            // Arguments are RGBA, so this is half-transparent white.
            label.SetTextColor(new Color(255, 255, 255, 127));
            label.SetTypeface(font, TypefaceStyle.Bold);
            // The size is in scaled pixels, so it follows the user's font-size setting.
            label.SetTextSize(Android.Util.ComplexUnitType.Sp, 20);
            label.Text = text;

            layout.Tag = id;
            layout.Click += MenuItemOnClick;
        }
    }
}
