/*
 * End-to-end account checks that drive a fresh app through AppDriver with text commands (page,
 * signin, tap, dialog), then read back the top screen, the last script sent to the web view, the
 * newest dialog, the intent of any outside screen and the replacement server's stored data.
 * Sign-in tokens are resolved by that server: tok-ana and tok-ben are accepted users, and
 * tok-nobody is not known to it. Several tests assert what a pending action does once sign-in
 * completes, so the order of commands within a test matters.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using TorroMex.Rentera.Rc.Core.Helpers;
using Xunit;

namespace TorroMexRenteraRc.Tests
{
    public class AccountTests
    {
        [Fact]
        public void VoteWithNoAccountSignsInLogsInThenVotesOnce()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:EntryVote?Id=2");
            // With no account, the vote page first hands off to an outside sign-in screen; the
            // vote only runs after the signin command completes.
            Assert.Equal("signin", app.Host.Outside.Intent.Action);
            app.Do("signin tok-ana");
            Assert.Equal("voteCast(true);", app.Scripts.Last());
            var vote = Assert.Single(app.Server.Data["votes"]);
            Assert.Equal("1001", (string)vote["user"]);
            // The server keeps one vote for user 1001, and voting on the same entry again is
            // answered with voteCast(false).
            app.Do("page hybrid:EntryVote?Id=2");
            Assert.Equal("voteCast(false);", app.Scripts.Last());
        }

        [Fact]
        public void SignInWithAnUnknownTokenShowsTheError()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:EntryVote?Id=2", "signin tok-nobody");
            // The expected text is the newest dialog as the host renders it, and a failed sign-in
            // must leave the votes untouched.
            Assert.Equal("Error: Failed to login, sorry [Close]", app.Dialog);
            Assert.Empty(app.Server.Data["votes"]);
        }

        [Fact]
        public void ShareSignsInFirstThenOpensTheShareScreen()
        {
            using var app = new AppDriver();
            // The url parameter arrives percent-encoded, and the share intent must carry it
            // decoded.
            app.Do("page hybrid:ShareEntry?url=http%3A%2F%2Fwww.campaign.example%2Fentry%2F1", "signin tok-ben");
            Assert.Equal("share", app.Host.Outside.Intent.Action);
            Assert.Equal("http://www.campaign.example/entry/1", app.Host.Outside.Intent.Data.ToString());
            // Finishing the outside share screen clears Host.Outside.
            app.Do("share done");
            Assert.Null(app.Host.Outside);
        }

        [Fact]
        public void ProfileSignInInitialisesThePageWithTheUser()
        {
            using var app = new AppDriver();
            app.Do("tap layout_menu_profile", "signin tok-ana");
            Assert.Equal("UserProfileWebActivity", app.Screen);
            // Arguments are the name, the user id, the token, the page kind, the id again and the
            // language, as sent by the profile screen.
            Assert.Equal("pageInit('Ana Torres','1001', 'tok-ana', 'profile', '1001','English');", app.Scripts.Last());
        }

        [Fact]
        public void ProfileSignInRefusedByFacebookShowsTheErrorText()
        {
            using var app = new AppDriver();
            app.Do("tap layout_menu_profile", "signin tok-nobody");
            Assert.Equal("Error: Something went wrong, please try again [Close]", app.Dialog);
        }

        [Fact]
        public void SettingsLogsInShowingTheNameAndLogsOutAfterYes()
        {
            using var app = new AppDriver();
            app.Do("tap layout_menu_settings", "tap txtFacebookLogin", "signin tok-ben");
            Assert.Equal("Ben O'Hara", app.Text("txtFacebookLoggedIn"));
            app.Do("tap txtFacebookLogout");
            // Logging out asks for confirmation before anything changes.
            Assert.Equal("Are you sure?:  [Yes] [No]", app.Dialog);
            app.Do("dialog Yes");
            Assert.Equal(Android.Views.ViewStates.Visible, app.Host.View("txtFacebookLogin").Visibility);
            Assert.Equal(Android.Views.ViewStates.Gone, app.Host.View("txtFacebookLogout").Visibility);
            // After logout, a new page is initialised with an empty name and user id 0.
            app.Do("tap layout_menu_challenges", "page hybrid:PageInit");
            Assert.StartsWith("pageInit('','0'", app.Scripts.Last());
        }

        [Fact]
        public void SettingsSignInAfterAnEntryRunsOnlyItsOwnHandler()
        {
            using var app = new AppDriver();
            // Submits an entry with sign-in, logs out in settings, then starts a new login there.
            // The second signin must run only the settings handler: no dialog, no outside screen,
            // the settings screen stays on top, and no second upload is made.
            app.Do("page hybrid:Play", "tap btnPicture", "media " + app.Photo("a.jpg", 50, 50), "tap btn_submit", "tap ButtonLogin",
                "tap ImageLogoBadge", "signin tok-ana", "tap layout_menu_settings", "tap txtFacebookLogout", "dialog Yes", "tap txtFacebookLogin");
            Assert.Null(app.Dialog);
            app.Do("signin tok-ana");
            Assert.Equal("SettingsActivity", app.Screen);
            Assert.Equal("Ana Torres", app.Text("txtFacebookLoggedIn"));
            Assert.Null(app.Host.Outside);
            Assert.Single(app.Server.Data["uploads"]);
        }

        [Fact]
        public void LaunchSyncSavesTheNewerBundleAndMovesLastSynced()
        {
            using var app = new AppDriver();
            Assert.Equal("Leaderboard", app.Text("txt_menu_standings"));
            // The server bundle (2026-12-01) is newer than the seeded LastSynced (2026-01-01), so
            // launch saves it, its menu text replaces the seed's, and LastSynced moves.
            Assert.Contains("2026-12-01", File.ReadAllText(app.AppFile("Content.json")));
            Assert.DoesNotContain("2026-01-01", File.ReadAllText(app.AppFile("Settings.json")));
        }

        [Fact]
        public void LaunchSyncDoesNothingWhenTheServerHasNoChange()
        {
            // Server content dated before the seeded LastSynced means launch sync saves nothing
            // and leaves the seed's texts in place.
            using var app = new AppDriver(data => data["content"]["LastUpdated"] = "2025-06-01T00:00:00");
            Assert.Equal("Standings", app.Text("txt_menu_standings"));
            Assert.Contains("<LastSynced>2026-01-01T00:00:00</LastSynced>", File.ReadAllText(app.AppFile("Settings.json")));
        }

        [Fact]
        public void ErrorsTheManagersCatchAreReportedUnlessTurnedOff()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:EntryVote?Id=3", "signin tok-ana");
            // Disposing the server makes the next request fail with HttpRequestException, which
            // the manager catches and reports to standard error.
            app.Server.Dispose();
            var errors = new StringWriter();
            var stderr = Console.Error;
            Console.SetError(errors);
            try
            {
                app.Do("page hybrid:EntryVote?Id=4");
                Assert.Equal("voteCast(false);", app.Scripts.Last());
                Assert.Contains("Raygun report: System.Net.Http.HttpRequestException", errors.ToString());
                // AppSettings is static and shared by every test, so the flag and Console.Error
                // are restored in finally even when an assertion fails.
                AppSettings.RAYGUN_ENABLED = false;
                errors.GetStringBuilder().Clear();
                app.Do("page hybrid:EntryVote?Id=5");
                Assert.Equal("", errors.ToString());
            }
            finally
            {
                AppSettings.RAYGUN_ENABLED = true;
                Console.SetError(stderr);
            }
        }
    }
}
