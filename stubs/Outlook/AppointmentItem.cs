// Stand-in for Outlook's appointments: an item of the Calendar that raises PropertyChange on each property set
// and the Calendar's ItemChange on Save, with its recipients, its body as Word edits it, and its recurrence.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public class AppointmentItemClass : AppointmentItem, PropertyAccessor
    {
        public FolderClass Folder;
        public AppointmentItemClass Master;
        public RecurrencePatternClass Pattern;
        public readonly List<Word.HyperlinkClass> Hyperlinks = new List<Word.HyperlinkClass>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly RecipientsClass recipients = new RecipientsClass();
        readonly OutlookSession session;
        InspectorClass inspector;

        public AppointmentItemClass(OutlookSession session, string subject, DateTime start, int duration)
        {
            this.session = session;
            values["Subject"] = subject;
            values["Start"] = start;
            values["Duration"] = duration;
            EntryID = Guid.NewGuid().ToString("N").ToUpper();
            GlobalAppointmentID = "040000008200E00074C5B7101A82E008" + Guid.NewGuid().ToString("N").ToUpper();
        }

        object Get(string name) { object value; return values.TryGetValue(name, out value) ? value : null; }

        public void Set(string name, object value)
        {
            values[name] = value;
            if (PropertyChange != null) PropertyChange(name);
        }

        public string EntryID { get; private set; }
        public string GlobalAppointmentID { get; private set; }
        public string Subject { get { return (string)Get("Subject"); } set { Set("Subject", value); } }
        public string Body { get { return (string)Get("Body") ?? ""; } set { Set("Body", value); } }
        /// <summary>
        /// Built from Body on each read, with only line breaks turned into \par, whereas Outlook
        /// returns the RTF the item holds and also lets it be set.
        /// </summary>
        public dynamic RTFBody { get { return Encoding.ASCII.GetBytes("{\\rtf1\\ansi " + Body.Replace("\n", "\\par ") + "}"); } }
        public DateTime Start { get { return (DateTime)Get("Start"); } set { Set("Start", value); } }
        public DateTime StartUTC { get { return Start.ToUniversalTime(); } }
        public int Duration { get { return (int)Get("Duration"); } set { Set("Duration", value); } }
        public string Location { get { return (string)Get("Location"); } set { Set("Location", value); } }
        public Recipients Recipients { get { return recipients; } }
        public Account SendUsingAccount { get { return session.Account; } }
        public PropertyAccessor PropertyAccessor { get { return this; } }
        /// <summary>
        /// Gives the Body whatever schema name is asked, whereas Outlook returns the value of the
        /// named property.
        /// </summary>
        public dynamic GetProperty(string SchemaName) { return Body; }
        /// <summary>
        /// Also gives the Body as a single value, where Outlook returns an array with one value for
        /// each name asked.
        /// </summary>
        public dynamic GetProperties(object SchemaNames) { return Body; }
        public Inspector GetInspector { get { return inspector ?? (inspector = new InspectorClass(this)); } }
        public event ItemEvents_10_PropertyChangeEventHandler PropertyChange;

        public void SetRecipients(string addresses)
        {
            recipients.List.Clear();
            recipients.List.AddRange(addresses.Split(new[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(a => new RecipientClass(a)));
            Set("Recipients", addresses);
        }

        /// <summary>
        /// An item with neither Master nor Folder raises nothing here, whereas Outlook adds a new
        /// item to a folder on Save and raises ItemAdd.
        /// </summary>
        public void Save()
        {
            if (Master != null)
            {
                Master.Pattern.MakeException(this);
                session.Calendar.RaiseItemChange(Master);
            }
            else if (Folder != null)
            {
                Folder.RaiseItemChange(this);
            }
        }

        public bool IsRecurring { get { return RecurrenceState != OlRecurrenceState.olApptNotRecurring; } }

        public OlRecurrenceState RecurrenceState
        {
            get
            {
                if (Master == null) return Pattern == null ? OlRecurrenceState.olApptNotRecurring : OlRecurrenceState.olApptMaster;
                return Master.Pattern.Exceptions.Cast<Exception>().Any(e => e.AppointmentItem == this) ? OlRecurrenceState.olApptException : OlRecurrenceState.olApptOccurrence;
            }
        }

        /// <summary>
        /// Gives null for an item that is not recurring, whereas Outlook creates a pattern and
        /// makes the item recurring.
        /// </summary>
        public RecurrencePattern GetRecurrencePattern() { return Master != null ? Master.Pattern : Pattern; }

        public void SetRecurrence(int count)
        {
            Pattern = new RecurrencePatternClass(this, count);
            Set("IsRecurring", true);
        }

        public void ClearRecurrencePattern()
        {
            Pattern = null;
            Set("IsRecurring", false);
        }

        public AppointmentItemClass CopyAt(DateTime start)
        {
            AppointmentItemClass copy = new AppointmentItemClass(session, Subject, start, Duration);
            copy.Master = this;
            copy.GlobalAppointmentID = GlobalAppointmentID;
            copy.Body = Body;
            copy.Location = Location;
            copy.recipients.List.AddRange(recipients.List);
            return copy;
        }
    }

    public class RecurrencePatternClass : RecurrencePattern, Exceptions
    {
        public readonly List<AppointmentItemClass> Occurrences;
        readonly List<ExceptionClass> exceptions = new List<ExceptionClass>();

        public RecurrencePatternClass(AppointmentItemClass master, int count)
        {
            PatternStartDate = master.Start.Date;
            Occurrences = Enumerable.Range(0, count).Select(i => master.CopyAt(master.Start.AddDays(i))).ToList();
        }

        public DateTime PatternStartDate { get; set; }
        public Exceptions Exceptions { get { return this; } }

        public AppointmentItem GetOccurrence(DateTime StartDate)
        {
            AppointmentItemClass occurrence = Occurrences.FirstOrDefault(o => o.Start == StartDate && !exceptions.Any(e => e.Deleted && e.AppointmentItem == o));
            if (occurrence == null)
            {
                throw new COMException("You changed one of the recurrences of this item, and this instance no longer exists. Close any open items and try again.");
            }
            return occurrence;
        }

        public void MakeException(AppointmentItemClass occurrence)
        {
            if (!exceptions.Any(e => e.AppointmentItem == occurrence))
            {
                exceptions.Add(new ExceptionClass(occurrence, false));
            }
        }

        public void Delete(AppointmentItemClass occurrence)
        {
            exceptions.RemoveAll(e => e.AppointmentItem == occurrence);
            exceptions.Add(new ExceptionClass(occurrence, true));
        }

        public int Count { get { return exceptions.Count; } }
        public Exception this[object Index] { get { return exceptions[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { return exceptions.GetEnumerator(); }
    }

    public class ExceptionClass : Exception
    {
        public ExceptionClass(AppointmentItemClass item, bool deleted)
        {
            AppointmentItem = item;
            Deleted = deleted;
            // Taken from Start when the exception is made, so an occurrence whose start was
            // changed before Save records the new start, whereas Outlook keeps the occurrence's
            // original start.
            OriginalDate = item.Start;
        }

        public AppointmentItem AppointmentItem { get; private set; }
        public bool Deleted { get; private set; }
        public DateTime OriginalDate { get; private set; }
    }
}
