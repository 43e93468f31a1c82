/*
 * Checks that Meeting.getDateTime turns the server's date string with a +0000 offset into the same
 * instant with DateTimeKind.Utc rather than a local time.
 */
using System;
using OutlookAddIn4;
using Xunit;

namespace OutlookAddIn4.Tests
{
    public class MeetingTests
    {
        [Fact]
        public void GetDateTimeReadsTheServersUtcDate()
        {
            Meeting meeting = new Meeting { date = "2026-12-11T10:30:00+0000" };

            DateTime date = meeting.getDateTime();

            Assert.Equal(new DateTime(2026, 12, 11, 10, 30, 0, DateTimeKind.Utc), date);
            Assert.Equal(DateTimeKind.Utc, date.Kind);
        }
    }
}
