/*
 * Drives the add-in through the host's typed commands to check that saving, retiming or deleting
 * an appointment that carries a meeting link is mirrored on the FenleZo server. It also checks
 * that these changes are refused, or asked about, when the login differs from the sending account,
 * when the meeting belongs to another account, or when nobody is logged in. Each test creates an
 * appointment with "new", links it with the ribbon click and reads the meeting id back from the
 * body with TestOutlook.LinkedMeetingId. It then checks the server through a separate API client.
 * Tests that change the login log the shared add-in back in as TestOutlook.Alice in finally,
 * because the other tests expect that login.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OutlookAddIn4.Tests
{
    public class LinkedAppointmentTests
    {
        /// <summary>
        /// Server client used only for checking results; TestOutlook.Api restores the settings
        /// around its construction, so creating it leaves the add-in's login as it was.
        /// </summary>
        readonly FenleZoAPI alice = TestOutlook.Api(TestOutlook.Alice, "secret");

        [Fact]
        public void SavedChangesUpdateTheMeeting()
        {
            TestOutlook.Run("new Planning", "click Add to FenleZo");
            long id = TestOutlook.LinkedMeetingId();

            // Only the final save pushes the subject, location and recipients, and the assertions
            // expect the added address among the participants.
            TestOutlook.Run("set subject Planning again", "set location Room 7", "set recipients carol@example.org", "save");

            Meeting meeting = alice.GetMeeting(id);
            Assert.Equal("Planning again", meeting.title);
            Assert.Equal("Room 7", meeting.location);
            Assert.Contains(meeting.participants, p => p.email == "carol@example.org");
        }

        [Fact]
        public void SettingStartOrDurationUpdatesTheMeeting()
        {
            TestOutlook.Run("new Review", "click Add to FenleZo");
            long id = TestOutlook.LinkedMeetingId();

            // No save command follows, so changing the start and duration alone must reach the
            // server; the expected start is the local time converted to UTC, since getDateTime
            // returns UTC.
            TestOutlook.Run("set start 2026-12-24 09:00", "set duration 30");

            Meeting meeting = alice.GetMeeting(id);
            Assert.Equal(new DateTime(2026, 12, 24, 9, 0, 0).ToUniversalTime(), meeting.getDateTime());
            Assert.Equal(30, meeting.duration);
        }

        [Fact]
        public void NotUpdatedWhenTheSendingAccountIsNotTheLogin()
        {
            // The host's account stays TestOutlook.Alice while the add-in logs in as
            // TestOutlook.Bob, so the sending account and the login differ.
            TestOutlook.Login(TestOutlook.Bob, "pw");
            try
            {
                TestOutlook.Answer(DialogResult.OK, "new Bobs meeting", "click Add to FenleZo");
                long id = TestOutlook.LinkedMeetingId();

                // The warning names the host account first and the login second, and the server
                // meeting keeps its old title.
                string shown = TestOutlook.Answer(DialogResult.OK, "set subject Bobs meeting changed", "save");

                Assert.Equal(string.Format(Resources.Resources.SendAccountDifferentLogin, TestOutlook.Alice, TestOutlook.Bob), shown);
                Assert.Equal("Bobs meeting", TestOutlook.Api(TestOutlook.Bob, "pw").GetMeeting(id).title);
            }
            finally
            {
                TestOutlook.Login(TestOutlook.Alice, "secret");
            }
        }

        [Fact]
        public void NotUpdatedWhenTheMeetingIsSomeoneElses()
        {
            // A meeting owned by the other account; the appointment below only gets a link to it
            // in its body, built the same way the add-in writes links, and is never added by this
            // account.
            Meeting bobs = TestOutlook.Api(TestOutlook.Bob, "pw").PostMeeting(-1, null, "Bobs own", "", DateTime.UtcNow, 60, "", "");
            TestOutlook.Run("new Linked to Bob", "set body " + Resources.Resources.LinkToMeeting + " " + TestOutlook.ServerUrl + "/MeetingApp.html#meeting;id=" + bobs.id);

            TestOutlook.Run("set location Elsewhere", "save");

            Meeting meeting = alice.GetMeeting(bobs.id);
            Assert.Equal("Bobs own", meeting.title);
            Assert.Equal("", meeting.location);
        }

        [Fact]
        public void DeletingAsksThenDeletesTheMeetingAndClearsTheLink()
        {
            TestOutlook.Run("new Kept meeting", "click Add to FenleZo");
            long kept = TestOutlook.LinkedMeetingId();
            // Answering No keeps the server meeting.
            Assert.Equal(Resources.Resources.AlsoDeleteFenleZoMeeting, TestOutlook.Answer(DialogResult.No, "delete"));
            Assert.True(alice.ExistsMeeting(kept));

            TestOutlook.Run("new Deleted meeting", "click Add to FenleZo");
            long deleted = TestOutlook.LinkedMeetingId();
            // Held before the delete so that the body and hyperlinks of this very item can still
            // be checked once its link is cleared.
            Microsoft.Office.Interop.Outlook.AppointmentItem appointment = TestOutlook.AddIn.getCurrentAppointmentItem();
            TestOutlook.Answer(DialogResult.Yes, "delete");

            Assert.False(alice.ExistsMeeting(deleted));
            Assert.DoesNotContain("id=" + deleted, appointment.Body);
            Assert.Empty(((Microsoft.Office.Interop.Outlook.AppointmentItemClass)appointment).Hyperlinks);
        }

        [Fact]
        public void ChangingWhileLoggedOutAsksToLoginFirst()
        {
            TestOutlook.AddIn.Logout();
            try
            {
                // Even an unlinked appointment saved while logged out prompts for a login;
                // Contains allows other text around the prompt.
                string shown = TestOutlook.Answer(DialogResult.OK, "new Offline", "save");

                Assert.Contains(Resources.Resources.NeedToLoginFirst, shown);
            }
            finally
            {
                TestOutlook.Login(TestOutlook.Alice, "secret");
            }
        }

        [Fact]
        public void ChangingOrDeletingALinkedAppointmentWhileLoggedOutAsksToLoginFirst()
        {
            TestOutlook.Run("new Linked offline", "click Add to FenleZo");
            long id = TestOutlook.LinkedMeetingId();
            TestOutlook.AddIn.Logout();
            try
            {
                string changed = TestOutlook.Answer(DialogResult.OK, "set duration 30");
                // The delete shows two boxes in turn: the delete question, answered Yes, then the
                // login prompt, answered OK.
                var deleted = TestOutlook.Answer(new[] { DialogResult.Yes, DialogResult.OK }, () => TestOutlook.Run("delete"));

                Assert.Contains(Resources.Resources.NeedToLoginFirst, changed);
                Assert.Equal(Resources.Resources.AlsoDeleteFenleZoMeeting, deleted[0]);
                Assert.Contains(Resources.Resources.NeedToLoginFirst, deleted[1]);
                // The meeting keeps its 60-minute duration, so the change to 30 made while logged
                // out was not sent.
                Assert.Equal(60, alice.GetMeeting(id).duration);
            }
            finally
            {
                TestOutlook.Login(TestOutlook.Alice, "secret");
            }
        }
    }
}
