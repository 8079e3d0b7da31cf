/*
 * Tests the entry flow: the enter screen built from the latest challenge, capture through an
 * outside media intent, review, legal, sign-in, upload and thank-you screens, checked against the
 * server's uploads and the files the app saves. The seed's latest challenge is 3, a photo
 * challenge; a stale list downloads the server's challenges, where challenge 4, a video challenge,
 * is latest.
 */
using System.IO;
using System.Linq;
using Android.Widget;
using Newtonsoft.Json.Linq;
using TorroMex.Rentera.Rc.Core.Helpers;
using Xunit;

namespace TorroMexRenteraRc.Tests
{
    public class EntryTests
    {
        /// <summary>The server's content is older than the seed's last sync, so the list stays stale.</summary>
        static AppDriver WithStaleList() => new AppDriver(data => data["content"]["LastUpdated"] = "2025-06-01T00:00:00");

        [Fact]
        public void EnterScreenShowsTheLatestChallengeOfTheSeed()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:Play");
            // Title, number, date range, description and capture button all come from challenge 3
            // of the seed.
            Assert.Equal("DRESSED UP ORANGE", app.Text("template_title"));
            Assert.Equal("3", app.Text("lbl_number"));
            Assert.Equal("DECEMBER 01 - DECEMBER 31", app.Text("lbl_subtitle"));
            Assert.Equal("Dress your bike in orange for the holidays.", app.Text("hButton"));
            Assert.Equal("TAKE PICTURE", app.Text("btn1_text"));
        }

        [Fact]
        public void StaleListIsDownloadedAndSavedAndReadOfflineFromTheFile()
        {
            using var app = WithStaleList();
            app.Do("page hybrid:Play");
            Assert.Equal("WINTER RIDE", app.Text("template_title"));
            Assert.Equal("TAKE VIDEO", app.Text("btn1_text"));
            // The downloaded list is saved to Challenges.json.
            Assert.Contains("\"Id\": 4", File.ReadAllText(app.AppFile("Challenges.json")));
            // The last challenge is removed on the server and the app goes offline, so still
            // seeing WINTER RIDE proves the screen was read from the saved file.
            app.ChangeServer(data => ((JArray)data["challenges"]).Last.Remove());
            app.Do("back", "offline", "page hybrid:Play");
            Assert.Equal("WINTER RIDE", app.Text("template_title"));
        }

        [Fact]
        public void DownloadedListWithNoChallengeShowsTheCommonError()
        {
            // An empty downloaded list leaves no latest challenge, which shows the common error
            // dialog.
            using var app = new AppDriver(data => { data["content"]["LastUpdated"] = "2025-06-01T00:00:00"; data["challenges"] = new JArray(); });
            app.Do("page hybrid:Play");
            Assert.Equal("Error: Something went wrong, please try again [Close]", app.Dialog);
        }

        [Fact]
        public void TakenPhotoBecomesAnUprightThumbnailAndAcceptGoesToLegal()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:Play", "tap btnPicture");
            Assert.Equal("media camera photo", app.Host.Outside.Intent.Action);
            // The EXIF orientation turns the 400x200 photo upright, so the preview is 200x400.
            app.Do("media " + app.Photo("wide.jpg", 400, 200, orientation: 6));
            Assert.Equal("EnterReviewActivity", app.Screen);
            Assert.Equal("bitmap 200x400", ((ImageView)app.Host.View("preview_image")).Image);
            Assert.Empty(app.Host.Dialogs);
            // Submitting offline gives the connection error; after closing it and going online,
            // the same tap reaches the legal screen.
            app.Do("offline", "tap btn_submit");
            Assert.Equal("Error: No access to facebook.com, please check your internet connection [Close]", app.Dialog);
            app.Do("dialog Close", "online", "tap btn_submit");
            Assert.Equal("EnterLegalActivity", app.Screen);
        }

        [Fact]
        public void FileOverTheLimitShowsTheNoticeThenTheEnterScreen()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:Play", "tap btnLibrary", "media " + app.Photo("big.jpg", 300, 300));
            // A limit of -1 makes any file too big; it is static, so it is set back to 20 in
            // finally.
            AppSettings.CAMERA_VIDEO_UPLOAD_LIMIT = -1;
            try { app.Do("tap btn_submit"); }
            finally { AppSettings.CAMERA_VIDEO_UPLOAD_LIMIT = 20; }
            Assert.Equal("Too big: The file can not exceed the -1mb limit [Close]", app.Dialog);
            app.Do("dialog Close");
            // Closing the notice leaves the challenge list with the enter screen on top of it.
            Assert.Equal(new[] { "ChallengesWebActivity", "EnterViewActivity" }, app.Host.Stack.Select(a => a.GetType().Name));
        }

        [Fact]
        public void RejectGoesBackToTheEnterScreen()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:Play", "tap btnPicture", "media " + app.Photo("a.jpg", 50, 50), "tap btn_cancel");
            Assert.Equal("EnterViewActivity", app.Screen);
        }

        [Fact]
        public void LegalWithNoAccountGoesToSignInWhoseBadgeLeadsToUploadAndThankYou()
        {
            using var app = new AppDriver();
            var photo = app.Photo("entry.jpg", 120, 80);
            // ButtonLogin on the legal screen, with no account, opens the sign-in screen instead
            // of uploading.
            app.Do("page hybrid:Play", "tap btnPicture", "media " + photo, "tap btn_submit", "tap ButtonLogin");
            Assert.Equal("EnterAuthActivity", app.Screen);
            app.Do("tap ImageLogoBadge", "signin tok-ana");
            Assert.Equal("EnterThankyouActivity", app.Screen);
            var upload = Assert.Single(app.Server.Data["uploads"]);
            // A photo upload is sent as a message built from the challenge number and title, and
            // the file on the server must equal the original bytes, not the thumbnail.
            Assert.Equal("photo", (string)upload["kind"]);
            Assert.Equal("My entry for challenge 3: Dressed up orange", (string)upload["message"]);
            Assert.Equal(File.ReadAllBytes(photo), File.ReadAllBytes((string)upload["file"]));
            app.Do("tap ButtonLogin");
            // Tapping on the thank-you screen clears the stack down to the challenge list alone.
            Assert.Equal("ChallengesWebActivity", Assert.Single(app.Host.Stack).GetType().Name);
        }

        [Fact]
        public void CancelledSignInToEnterShowsTheError()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:Play", "tap btnPicture", "media " + app.Photo("a.jpg", 50, 50), "tap btn_submit", "tap ButtonLogin",
                "tap ImageLogoBadge", "signin cancel");
            Assert.Equal("Error: Failed to login [Close]", app.Dialog);
        }

        [Fact]
        public void SignedInVideoEntryIsPostedToTheVideos()
        {
            using var app = WithStaleList();
            var video = Path.Combine(app.Dir, "clip.mp4");
            File.WriteAllBytes(video, new byte[] { 0, 0, 0, 24, 0x66, 0x74, 0x79, 0x70 });
            // Voting first signs in, so the later submit uploads with no sign-in step; the stale
            // list makes challenge 4 latest, so the capture button asks for a video.
            app.Do("page hybrid:EntryVote?Id=1", "signin tok-ben", "page hybrid:Play", "tap btnPicture");
            Assert.Equal("media camera video", app.Host.Outside.Intent.Action);
            app.Do("media " + video);
            Assert.Equal("bitmap 512x384", ((ImageView)app.Host.View("preview_image")).Image);
            app.Do("tap btn_submit", "tap ButtonLogin");
            Assert.Equal("EnterThankyouActivity", app.Screen);
            var upload = Assert.Single(app.Server.Data["uploads"]);
            Assert.Equal("video", (string)upload["kind"]);
            // A video upload is sent with a description rather than a message.
            Assert.Equal("My entry for challenge 4: Winter ride", (string)upload["description"]);
            Assert.Equal(File.ReadAllBytes(video), File.ReadAllBytes((string)upload["file"]));
        }

        [Fact]
        public void RefusedUploadShowsTheErrorThenTheEnterScreen()
        {
            using var app = new AppDriver();
            app.Do("page hybrid:EntryVote?Id=1", "signin tok-ana", "page hybrid:Play", "tap btnPicture", "media " + app.Photo("a.jpg", 50, 50), "tap btn_submit");
            // The token is changed on the server after sign-in, so the upload is refused.
            app.ChangeServer(data => data["users"][0]["token"] = "tok-expired");
            app.Do("tap ButtonLogin");
            Assert.Equal("Error: Upload failed, try again later [Close]", app.Dialog);
            app.Do("dialog Close");
            Assert.Equal("EnterViewActivity", app.Screen);
            Assert.Empty(app.Server.Data["uploads"]);
        }

        [Fact]
        public void CancelledUploadGoesBackToTheEnterScreen()
        {
            using var app = new AppDriver();
            // The listener accepts connections but never answers, so the upload pointed at it
            // stays pending.
            using var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            silent.Start();
            app.Do("page hybrid:EntryVote?Id=1", "signin tok-ana", "page hybrid:Play", "tap btnPicture", "media " + app.Photo("a.jpg", 50, 50), "tap btn_submit");
            AppSettings.FACEBOOK_BASE_URL = $"http://127.0.0.1:{((System.Net.IPEndPoint)silent.LocalEndpoint).Port}/";
            // Sent without Do, so there is no wait for idle; WaitFor polls until the upload screen
            // shows.
            app.Host.Command("tap ButtonLogin");
            app.WaitFor(() => app.Screen == "EnterUploadActivity");
            // Tapping on the upload screen while the upload is pending returns to the enter
            // screen.
            app.Do("tap ButtonLogin");
            Assert.Equal("EnterViewActivity", app.Screen);
        }
    }
}
