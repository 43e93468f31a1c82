/*
 * Meeting record deserialized from the server's meeting endpoints, with its participants and
 * owner. The date stays a string until getDateTime parses it.
 */
namespace OutlookAddIn4
{
    using System;
    using System.Collections.Generic;

    using log4net;
    using System.Reflection;

    public class Meeting
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public long id { get; set; }
        public String title { get; set; }
        public String invitationText { get; set; }
        public string date { get; set; }
        public int duration { get; set; }
        public String location { get; set; }
        public List<Participant> participants { get; set; }
        public DateTime getDateTime()
        {
            log.Info("getDateTime");
            // Parses with the invariant culture and one fixed pattern and returns a UTC DateTime.
            // A string in any other shape throws FormatException.
            return DateTime.ParseExact(date, "yyyy-MM-dd'T'HH:mm:ss+ffff", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
        }
        public Participant owner { get; set; }
    }
}
