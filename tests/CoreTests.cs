/*
 * Unit checks on core helpers (query parsing, API URL building, picking the latest challenge,
 * stripping HTML) that run without the app host or the server.
 */
using System;
using System.Collections.Generic;
using TorroMex.Rentera.Rc.Core.Ext;
using TorroMex.Rentera.Rc.Core.Helpers;
using TorroMex.Rentera.Rc.Core.Model;
using Xunit;

namespace TorroMexRenteraRc.Tests
{
    public class CoreTests
    {
        [Fact]
        public void HybridQueryDecodesValuesAndGivesTheId()
        {
            // Percent escapes are decoded, and the lookup of id finds the Id key, so keys match
            // regardless of case; with no parameters, ParameterId is 0.
            var data = new HybridData { Parameters = HttpUtility.ParseQueryString("?Id=3&url=http%3A%2F%2Fx.example%2Fa%3Fb%3D1") };
            Assert.Equal(3, data.ParameterId);
            Assert.Equal("http://x.example/a?b=1", data.Parameters["url"]);
            Assert.Equal("3", data.Parameters["id"]);
            Assert.Equal(0, new HybridData().ParameterId);
        }

        [Fact]
        public void ApiUrlsFillPlaceholdersUnderTheBase()
        {
            var vote = ApiHelper.ApiVoteCastUrl(1001, "tok", 7);
            // The relative path with its filled placeholders is resolved against API_BASE_URL.
            Assert.Equal(new Uri(new Uri(AppSettings.API_BASE_URL), "vote/vote?facebookid=1001&accesstoken=tok&entryId=7"), vote);
            // Only the date is kept in lastSync: 23:00 on 4 March 2026 becomes 2026-03-04.
            Assert.EndsWith("/api/content/needsync?campaignId=1&lastSync=2026-03-04", ApiHelper.ApiContentSyncUrl(new DateTime(2026, 3, 4, 23, 0, 0)).ToString());
        }

        [Fact]
        public void LatestChallengeIsTheOneThatStartedLast()
        {
            var list = new List<Challenge>
            {
                new Challenge { Id = 1, StartDate = new DateTime(2026, 11, 1) },
                new Challenge { Id = 3, StartDate = new DateTime(2026, 12, 1) },
                new Challenge { Id = 2, StartDate = new DateTime(2026, 10, 1) },
            };
            // List order and Id do not matter; the latest StartDate, 1 December, picks Id 3.
            Assert.Equal(3, list.ToLatest().Id);
        }

        [Fact]
        public void StripHtmlLeavesPlainText()
        {
            // The tags are removed and &amp; is decoded to &.
            Assert.Equal("Bikes & more", "<p><b>Bikes</b> &amp; more</p>".StripHtml());
        }
    }
}
