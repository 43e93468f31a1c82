/*
 * Checks how the add-in treats occurrences of recurring appointments: linking one occurrence,
 * posting a later one as a follow-up of an earlier linked one, saving changes, refusing to make a
 * linked appointment recurring, and deleting a series together with the meetings of its linked
 * occurrences. Occurrences are chosen with host commands of the form "select N.k", where N is the
 * series' position in the calendar and k is the occurrence.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace OutlookAddIn4.Tests
{
    public class RecurrenceTests
    {
        readonly FenleZoAPI alice = TestOutlook.Api(TestOutlook.Alice, "secret");
        /// <summary>
        /// The ribbon click command, built from the same resource label that the ribbon shows.
        /// </summary>
        static readonly string add = "click " + Resources.Resources.RibbonBtnAddFenleZo;

        /// <summary>
        /// Creates a daily series of count occurrences and returns the select command for it; the
        /// new series is the last calendar entry, and selection counts from 1, so its position
        /// equals the list count.
        /// </summary>
        static string NewSeries(string subject, int count)
        {
            TestOutlook.Run("new " + subject, "set recurrence daily " + count);
            return "select " + TestOutlook.Host.Session.Calendar.List.Count;
        }

        [Fact]
        public void AddOnAnOccurrenceFollowsUpTheLinkedEarlierOne()
        {
            string series = NewSeries("Standup", 3);

            string first = TestOutlook.Run(series + ".2", add);
            long firstId = TestOutlook.LinkedMeetingId();
            string second = TestOutlook.Run(series + ".3", add);

            // The first linked occurrence is a plain POST, while the later one is posted as a
            // follow-up of the first one's meeting id, as seen in the host's request output.
            Assert.Contains("POST /api/meeting -> 200", first);
            Assert.DoesNotContain("follow-up", first);
            Assert.Contains("POST /api/meeting/" + firstId + "/follow-up -> 200", second);
            long secondId = TestOutlook.LinkedMeetingId();
            Assert.NotEqual(firstId, secondId);
            // Linking changed the occurrence, so it is now an exception within its series.
            Assert.Equal(OlRecurrenceState.olApptException, TestOutlook.AddIn.getCurrentAppointmentItem().RecurrenceState);
            Assert.Equal("Standup", alice.GetMeeting(secondId).title);
        }

        [Fact]
        public void ALinkedOccurrenceChangedAndSavedUpdatesItsMeeting()
        {
            string series = NewSeries("Weekly sync", 2);
            TestOutlook.Run(series + ".2", add);
            long id = TestOutlook.LinkedMeetingId();

            TestOutlook.Run("set location Room 12", "save");

            Assert.Equal("Room 12", alice.GetMeeting(id).location);
        }

        [Fact]
        public void MakingALinkedAppointmentRecurringIsRefused()
        {
            TestOutlook.Run("new Not a series", add);

            // The change is refused with a message and the appointment stays a single one.
            string shown = TestOutlook.Answer(DialogResult.OK, "set recurrence daily 3");

            Assert.Equal(Resources.Resources.CannotConvertFenleZoMeetingToRecurring, shown);
            Assert.False(TestOutlook.AddIn.getCurrentAppointmentItem().IsRecurring);
        }

        [Fact]
        public void DeletingASeriesDeletesTheMeetingOfEachLinkedOccurrence()
        {
            string series = NewSeries("Series to delete", 3);
            TestOutlook.Run(series + ".1", add);
            long first = TestOutlook.LinkedMeetingId();
            TestOutlook.Run(series + ".3", add);
            long third = TestOutlook.LinkedMeetingId();

            TestOutlook.Run(series);
            // One question covers the whole series; answering Yes deletes the meetings of both
            // linked occurrences.
            var shown = TestOutlook.Answer(new[] { DialogResult.Yes }, () => TestOutlook.Run("delete"));

            Assert.Equal(new[] { Resources.Resources.DeleteAllFenleZoMeetingsInSeries }, shown);
            Assert.False(alice.ExistsMeeting(first));
            Assert.False(alice.ExistsMeeting(third));
        }

        [Fact]
        public void DeletingASeriesSaysSoWhenAMeetingCouldNotBeDeleted()
        {
            string series = NewSeries("Half deleted", 2);
            TestOutlook.Run(series + ".2", add);
            long second = TestOutlook.LinkedMeetingId();
            TestOutlook.Run(series + ".1", add);
            // Deleting occurrence 1's meeting directly on the server makes one of the series
            // deletions fail.
            alice.DeleteMeeting(TestOutlook.LinkedMeetingId());

            TestOutlook.Run(series);
            var shown = TestOutlook.Answer(new[] { DialogResult.Yes, DialogResult.OK }, () => TestOutlook.Run("delete"));

            // The failure is reported in a second box, yet the meeting of occurrence 2 is still
            // deleted.
            Assert.Equal(new[] { Resources.Resources.DeleteAllFenleZoMeetingsInSeries, Resources.Resources.NotAllDeletionsSuccessfull }, shown);
            // LinkedMeetingId gives 0 when no link is found, so this confirms that occurrence 2
            // had really been linked.
            Assert.True(second > 0);
            Assert.False(alice.ExistsMeeting(second));
        }
    }
}
