/*
 * Tests drive the app through AppDriver by passing text commands to Do, such as "tap <view id>",
 * "page hybrid:<command>", "back", "link <url>", "select <spinner> <index>" and "dialog <button>".
 * After each step they check the current screen name, the host's screen stack, view texts, scripts
 * sent to the web view and files in the app data folder. Each test builds its own driver with a
 * using declaration, so it is disposed when the test ends.
 */
using System.IO;
using Android.Widget;
using TorroMex.Rentera.Rc.Droid.Business.Manager;
using TorroMex.Rentera.Rc.Droid.Manager;
using Xunit;

namespace TorroMexRenteraRc.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void LaunchSeedsTheDataFolderAndOpensChallenges()
        {
            using var app = new AppDriver();
            Assert.Equal("ChallengesWebActivity", app.Screen);
            Assert.Single(app.Host.Stack);
            Assert.Equal("Challenges", app.Text("txt_menu_challenges"));
            Assert.True(File.Exists(app.AppFile("Settings.json")));
            Assert.Equal("file:///android_asset/Web/index.html", app.Host.Web.Url);
        }

        [Fact]
        public void WebScreenAnswersPageInitWithItsPageName()
        {
            using var app = new AppDriver();
            app.Do("tap layout_menu_standings", "page hybrid:PageInit");
            Assert.Equal("TheStandingsWebActivity", app.Screen);
            // Assert.Single also proves that PageInit produced exactly one script, and the page
            // name it passes is 'rankings'.
            Assert.Equal("pageInit('','0', '', 'rankings', '','English');", Assert.Single(app.Scripts));
        }

        [Fact]
        public void PageCommandsOpenTheirScreens()
        {
            using var app = new AppDriver();
            app.Do("tap layout_menu_thebike", "page hybrid:Explore");
            Assert.Equal("ChallengesWebActivity", app.Screen);
            app.Do("page hybrid:Play");
            Assert.Equal("EnterViewActivity", app.Screen);
            // Back first leaves EnterViewActivity; the percent-encoded url must arrive decoded in
            // the VIEW intent, so %3A%2F%2F becomes ://.
            app.Do("back", "page hybrid:OpenUrl?url=http%3A%2F%2Fwww.brand.example%2Fbike%3Fa%3D1");
            Assert.Equal("android.intent.action.VIEW", app.Host.Outside.Intent.Action);
            Assert.Equal("http://www.brand.example/bike?a=1", app.Host.Outside.Intent.Data.ToString());
        }

        [Fact]
        public void MenuOpensEachScreenButNotTheCurrentOne()
        {
            using var app = new AppDriver();
            // Tapping the menu entry for the screen already shown must not push a second copy.
            app.Do("tap txt_menu_challenges");
            Assert.Single(app.Host.Stack);
            app.Do("tap layout_menu_howtowin");
            Assert.Equal("HowToWebActivity", app.Screen);
            // Going back to Challenges from HowTo leaves one screen on the stack rather than two.
            app.Do("tap layout_menu_challenges");
            Assert.Single(app.Host.Stack);
            app.Do("tap layout_menu_settings");
            Assert.Equal("SettingsActivity", app.Screen);
        }

        [Fact]
        public void SettingsChangesTheLanguageForNewScreensAndOpensAbout()
        {
            using var app = new AppDriver();
            app.Do("tap layout_menu_settings");
            Assert.Equal("1.0.3", app.Text("txtMiscAppVersion"));
            Assert.Equal(0, ((Spinner)app.Host.View("languageSpinner")).SelectedItemPosition);
            // Position 2 maps to Spanish; the dialog stays in English and only the next screen
            // opened shows Desafíos.
            app.Do("select languageSpinner 2");
            Assert.StartsWith("Restart the app to change the language", app.Dialog);
            app.Do("dialog Close", "tap layout_menu_challenges");
            Assert.Equal("Desafíos", app.Text("txt_menu_challenges"));
            Assert.Contains("<SelectedLanguage>Spanish</SelectedLanguage>", File.ReadAllText(app.AppFile("Settings.json")));
            app.Do("tap layout_menu_settings", "tap txtMiscAbout");
            Assert.Equal("SettingsAboutWebActivity", app.Screen);
            Assert.Equal("http://www.brand.example", app.Host.Web.Url);
        }

        [Fact]
        public void BackGoesThroughThePageHistoryThenToThePreviousScreen()
        {
            using var app = new AppDriver();
            // The link adds an entry to the web view's history, so the first back stays on the
            // screen and reloads index.html.
            app.Do("tap layout_menu_standings", "link http://www.campaign.example/standings/2", "back");
            Assert.Equal("TheStandingsWebActivity", app.Screen);
            Assert.Equal("file:///android_asset/Web/index.html", app.Host.Web.Url);
            app.Do("back");
            Assert.Equal("ChallengesWebActivity", app.Screen);
        }

        [Fact]
        public void TextsFallBackToTheDefaultLanguageThenTheKeyAndABrokenFileIsRestored()
        {
            using var app = new AppDriver();
            var settings = new SettingsManager(app.Host.Top);
            settings.Config.SelectedLanguage = "Spanish";
            // Saving before ContentManager is built makes it read Spanish.
            settings.Save();
            var content = new ContentManager(app.Host.Top);
            Assert.Equal("Desafíos", content.Get("CHALLENGES", "NAV"));
            // The key has no Spanish text, so the default-language text is returned.
            Assert.Equal("Facebook", content.Get("FACEBOOK-HEADING", "SETTINGS"));
            Assert.Equal("MISSING", content.Get("MISSING", "NAV"));
            // Corrupting the content file checks that a new ContentManager rewrites it and still
            // resolves keys.
            File.WriteAllText(app.AppFile("Content.json"), "{ broken");
            Assert.Equal("Ajustes", new ContentManager(app.Host.Top).Get("SETTINGS", "NAV"));
            Assert.Contains("NAV.SETTINGS", File.ReadAllText(app.AppFile("Content.json")));
        }
    }
}
