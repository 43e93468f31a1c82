/*
 * Tests FenleZoAPI against the FenleZo server at TestOutlook.ServerUrl: login by password and by
 * saved token, refusal of a wrong password, creating, updating and following up meetings, and
 * deleting them. xUnit builds a new instance for each test, so every test saves the user settings
 * first and restores them in Dispose. That matters because logging in, logging out and the tests
 * themselves write Settings.Default.
 */
using System;
using System.Linq;
using System.Net;
using OutlookAddIn4.Properties;
using Xunit;

namespace OutlookAddIn4.Tests
{
    public class FenleZoApiTests : IDisposable
    {
        readonly string[] settings = TestOutlook.SaveSettings();
        readonly string url = TestOutlook.ServerUrl;

        public void Dispose()
        {
            TestOutlook.RestoreSettings(settings);
        }

        [Fact]
        public void LogsInWithAPasswordThenWithTheSavedToken()
        {
            FenleZoAPI byPassword = new FenleZoAPI(TestOutlook.Alice, url, TestOutlook.Alice, "secret");
            // This is the token saved by the password login; the token login must replace it with
            // a new one, which the check at 788 confirms.
            string token = Settings.Default.token;
            Assert.True(byPassword.IsLoggedIn());
            Assert.Equal(TestOutlook.Alice, Settings.Default.user);

            // The parameterless constructor gets no URL, so the server address must come from the
            // settings, together with the saved token.
            Settings.Default.serverurl = url;
            FenleZoAPI byToken = new FenleZoAPI();

            Assert.True(byToken.IsLoggedIn());
            Assert.NotEqual(token, Settings.Default.token);
            // Creating a meeting through the token login shows that its session works for later
            // calls.
            Assert.True(byToken.ExistsMeeting(byToken.PostMeeting(-1, null, "By token", "", DateTime.UtcNow, 30, "", "").id));

            // Logout empties the saved user and token, so a fresh parameterless API is no longer
            // logged in.
            byToken.Logout();
            Assert.Equal("", Settings.Default.user);
            Assert.Equal("", Settings.Default.token);
            Assert.False(new FenleZoAPI().IsLoggedIn());
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithForbidden()
        {
            // A failed login surfaces as an ApplicationException from the constructor, with a
            // RestException inside that carries the server's 403 response.
            ApplicationException refused = Assert.Throws<ApplicationException>(() => new FenleZoAPI(TestOutlook.Alice, url, TestOutlook.Alice, "wrong"));

            Assert.Equal(HttpStatusCode.Forbidden, ((RestException)refused.InnerException).Response.StatusCode);
        }

        [Fact]
        public void PostMeetingCreatesUpdatesAndFollowsUp()
        {
            FenleZoAPI api = TestOutlook.Api(TestOutlook.Bob, "pw");
            api._emailOutlookUser = "outlook@example.org";
            DateTime date = new DateTime(2026, 12, 11, 10, 30, 0, DateTimeKind.Utc);

            // Participants are passed as a ';'-separated string. The check at 816 expects carol
            // first, then the owner bob, then the Outlook user address set above.
            Meeting created = api.PostMeeting(-1, "0400AB", "Kick-off", "Welcome", date, 90, "Hall", "carol@example.org;");
            // Passing the created id updates that meeting in place, keeping its id while changing
            // its title, date and location.
            Meeting updated = api.PostMeeting(created.id, "0400AB", "Kick-off moved", "Welcome", date.AddHours(2), 60, "Hall B", "carol@example.org;");
            // The trailing true asks for a follow-up, which is a new meeting with its own id. Here
            // the participants come as an empty Recipients collection instead of a string.
            Meeting followUp = api.PostMeeting(created.id, "0400AB", "Kick-off, part 2", null, date.AddDays(7), 60, null, new Microsoft.Office.Interop.Outlook.RecipientsClass(), true);

            Assert.Equal(new[] { "carol@example.org", TestOutlook.Bob, "outlook@example.org" }, created.participants.Select(p => p.email));
            Assert.Equal(TestOutlook.Bob, created.owner.email);
            Assert.Equal(created.id, updated.id);
            Assert.Equal("Kick-off moved", api.GetMeeting(created.id).title);
            Assert.Equal(date.AddHours(2), api.GetMeeting(created.id).getDateTime());
            Assert.Equal("Hall B", updated.location);
            Assert.NotEqual(created.id, followUp.id);
            Assert.Equal("Kick-off, part 2", followUp.title);
            Assert.Equal(date.AddDays(7), followUp.getDateTime());
        }

        [Fact]
        public void DeleteMeetingRemovesItFromGetMeetingsAndExistsMeeting()
        {
            FenleZoAPI api = TestOutlook.Api(TestOutlook.Bob, "pw");
            long kept = api.PostMeeting(-1, null, "Kept", "", DateTime.UtcNow, 30, "", "").id;
            long deleted = api.PostMeeting(-1, null, "Deleted", "", DateTime.UtcNow, 30, "", "").id;

            Assert.True(api.DeleteMeeting(deleted));

            Assert.True(api.ExistsMeeting(kept));
            Assert.False(api.ExistsMeeting(deleted));
            // A deleted id makes GetMeeting throw instead of returning null.
            Assert.Throws<ApplicationException>(() => api.GetMeeting(deleted));
            Assert.Contains(api.GetMeetings(), m => m.id == kept);
            Assert.DoesNotContain(api.GetMeetings(), m => m.id == deleted);
            // Alice does not own the meeting, so DeleteMeeting returns false instead of throwing.
            Assert.False(TestOutlook.Api(TestOutlook.Alice, "secret").DeleteMeeting(kept));
        }
    }
}
