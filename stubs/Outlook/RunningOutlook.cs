// Stand-in for the running Outlook: one session in memory, with its user, a Calendar and a Deleted Items
// folder, one explorer, inspectors and appointments, behind the interfaces of Outlook's type library.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    public class ApplicationClass : Application
    {
        public static OutlookSession Running;

        public NameSpace Session { get { return Running; } }
        public Explorer ActiveExplorer() { return Running.Explorer; }
        public Inspector ActiveInspector() { return Running.ActiveInspector; }
        public Explorers Explorers { get { return Running; } }
        public Inspectors Inspectors { get { return Running; } }
    }

    public class OutlookSession : NameSpace, Explorers, Inspectors
    {
        public readonly RecipientClass User;
        public readonly AccountClass Account;
        public readonly FolderClass Calendar = new FolderClass();
        public readonly FolderClass DeletedItems = new FolderClass();
        public ExplorerClass Explorer;
        public InspectorClass ActiveInspector;

        public OutlookSession(string userEmail)
        {
            User = new RecipientClass(userEmail);
            Account = new AccountClass(User);
            Explorer = new ExplorerClass(Calendar);
            ApplicationClass.Running = this;
        }

        public Recipient CurrentUser { get { return User; } }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            // Any folder type other than the calendar gives Deleted Items in this stub, unlike
            // Outlook, which returns the folder asked for.
            return FolderType == OlDefaultFolders.olFolderCalendar ? Calendar : DeletedItems;
        }

        public event InspectorsEvents_NewInspectorEventHandler NewInspector;

        public void Open(AppointmentItemClass item)
        {
            ActiveInspector = (InspectorClass)item.GetInspector;
            if (NewInspector != null) NewInspector(ActiveInspector);
        }

        public void Delete(AppointmentItemClass item)
        {
            if (item.Master != null)
            {
                item.Master.Pattern.Delete(item);
                Calendar.RaiseItemChange(item.Master);
                return;
            }
            Calendar.List.Remove(item);
            DeletedItems.Add(item);
        }
    }

    public class FolderClass : Folder, Items
    {
        public readonly List<AppointmentItemClass> List = new List<AppointmentItemClass>();

        public Items Items { get { return this; } }
        public event ItemsEvents_ItemAddEventHandler ItemAdd;
        public event ItemsEvents_ItemChangeEventHandler ItemChange;

        public void Add(AppointmentItemClass item)
        {
            List.Add(item);
            item.Folder = this;
            if (ItemAdd != null) ItemAdd(item);
        }

        public void RaiseItemChange(AppointmentItemClass item)
        {
            if (ItemChange != null) ItemChange(item);
        }

        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    public class ExplorerClass : Explorer, Selection, CalendarView
    {
        public readonly List<object> Selected = new List<object>();

        public ExplorerClass(FolderClass folder)
        {
            CurrentFolder = folder;
            Name = "Day";
        }

        public Selection Selection { get { return this; } }
        public MAPIFolder CurrentFolder { get; private set; }
        public object CurrentView { get { return this; } }
        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
        public event ExplorerEvents_10_ViewSwitchEventHandler ViewSwitch;

        public int Count { get { return Selected.Count; } }
        public object this[object Index] { get { return Selected[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { return Selected.GetEnumerator(); }

        public string Name { get; set; }
        public OlViewType ViewType { get { return OlViewType.olCalendarView; } }
        /// <summary>
        /// This is the Start of the first selected appointment, or DateTime's default when none is
        /// selected, unlike Outlook, which gives the start of the selected time slot.
        /// </summary>
        public DateTime SelectedStartTime { get { return Selected.OfType<AppointmentItem>().Select(a => a.Start).FirstOrDefault(); } }

        public void Select(AppointmentItemClass item)
        {
            Selected.Clear();
            Selected.Add(item);
            if (SelectionChange != null) SelectionChange();
        }

        public void Switch()
        {
            Name = Name == "Day" ? "Week" : "Day";
            if (ViewSwitch != null) ViewSwitch();
        }
    }

    public class InspectorClass : Inspector
    {
        readonly AppointmentItemClass item;

        public InspectorClass(AppointmentItemClass item) { this.item = item; }

        public object CurrentItem { get { return item; } }
        public dynamic WordEditor { get { return new Word.DocumentClass(item); } }
    }

    public class AccountClass : Account
    {
        readonly RecipientClass user;

        public AccountClass(RecipientClass user) { this.user = user; }

        public string SmtpAddress { get { return user.Address; } }
        public Recipient CurrentUser { get { return user; } }
    }

    public class RecipientClass : Recipient, AddressEntry, PropertyAccessor
    {
        public RecipientClass(string address)
        {
            Address = address;
            Type = (int)OlMeetingRecipientType.olRequired;
        }

        public string Address { get; set; }
        public AddressEntry AddressEntry { get { return this; } set { Address = value.Address; } }
        public int Type { get; set; }
        /// <summary>
        /// This only checks for an '@', unlike Outlook, which resolves the name against the address
        /// book.
        /// </summary>
        public bool Resolve() { return Address.Contains("@"); }
        public PropertyAccessor PropertyAccessor { get { return this; } }

        public dynamic GetProperty(string SchemaName)
        {
            return SchemaName.EndsWith("0x39FE001F") ? (Resolve() ? Address : null) : (Resolve() ? "SMTP" : "EX");
        }

        /// <summary>
        /// This takes a single schema name and returns a single value, unlike Outlook, which takes
        /// an array of names and returns an array.
        /// </summary>
        public dynamic GetProperties(object SchemaNames) { return GetProperty((string)SchemaNames); }

        string AddressEntry.ID { get { return Convert.ToBase64String(Encoding.UTF8.GetBytes(Address)); } }
        /// <summary>
        /// Setting the type is ignored here, though Outlook's AddressEntry.Type can be written.
        /// </summary>
        string AddressEntry.Type { get { return Resolve() ? "SMTP" : "EX"; } set { } }
        public ContactItem GetContact() { return null; }
        public ExchangeUser GetExchangeUser() { return null; }
        public OlAddressEntryUserType AddressEntryUserType { get { return OlAddressEntryUserType.olSmtpAddressEntry; } }
    }

    public class RecipientsClass : Recipients
    {
        public readonly List<Recipient> List = new List<Recipient>();

        public int Count { get { return List.Count; } }
        public Recipient this[object Index] { get { return List[(int)Index - 1]; } }
        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }
}
