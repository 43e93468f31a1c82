// Stand-in for the parts of Outlook's type library (Microsoft.Office.Interop.Outlook) that the add-in uses
// and Microsoft.Office.Interop.Outlook.cs does not hold: only the members the add-in calls.
namespace Microsoft.Office.Interop.Outlook
{
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00063001-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    public interface NameSpace
    {
        Recipient CurrentUser { get; }
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
    }

    public interface MAPIFolder
    {
        Items Items { get; }
    }

    public interface Folder : MAPIFolder
    {
    }

    public interface Items : System.Collections.IEnumerable
    {
        event ItemsEvents_ItemAddEventHandler ItemAdd;
        event ItemsEvents_ItemChangeEventHandler ItemChange;
    }

    public interface Explorers
    {
    }

    public interface Explorer
    {
        Selection Selection { get; }
        MAPIFolder CurrentFolder { get; }
        object CurrentView { get; }
        event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
        event ExplorerEvents_10_ViewSwitchEventHandler ViewSwitch;
    }

    public interface CalendarView : View
    {
        System.DateTime SelectedStartTime { get; }
    }

    public interface Inspectors
    {
        event InspectorsEvents_NewInspectorEventHandler NewInspector;
    }

    public interface Inspector
    {
        object CurrentItem { get; }
        dynamic WordEditor { get; }
    }

    public interface AppointmentItem
    {
        string EntryID { get; }
        string GlobalAppointmentID { get; }
        string Subject { get; set; }
        string Body { get; set; }
        /// <summary>
        /// Read-only here, whereas Outlook's RTFBody can also be set.
        /// </summary>
        dynamic RTFBody { get; }
        System.DateTime Start { get; set; }
        System.DateTime StartUTC { get; }
        int Duration { get; set; }
        string Location { get; set; }
        Recipients Recipients { get; }
        Account SendUsingAccount { get; }
        PropertyAccessor PropertyAccessor { get; }
        Inspector GetInspector { get; }
        bool IsRecurring { get; }
        OlRecurrenceState RecurrenceState { get; }
        RecurrencePattern GetRecurrencePattern();
        void ClearRecurrencePattern();
        void Save();
        event ItemEvents_10_PropertyChangeEventHandler PropertyChange;
    }

    public interface Account
    {
        string SmtpAddress { get; }
        Recipient CurrentUser { get; }
    }

    public interface PropertyAccessor
    {
        dynamic GetProperty(string SchemaName);
        dynamic GetProperties(object SchemaNames);
    }

    public interface ContactItem
    {
        string Email1Address { get; }
        string Email2Address { get; }
        string Email3Address { get; }
    }

    public interface ExchangeUser
    {
        string PrimarySmtpAddress { get; }
    }

    public enum OlDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderCalendar = 9,
    }

    public enum OlAddressEntryUserType
    {
        olExchangeUserAddressEntry = 0,
        olExchangeRemoteUserAddressEntry = 5,
        olOutlookContactAddressEntry = 10,
        olSmtpAddressEntry = 30,
    }

    public enum OlMeetingRecipientType
    {
        olOrganizer = 0,
        olRequired = 1,
        olOptional = 2,
        olResource = 3,
    }

    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
    public delegate void ExplorerEvents_10_ViewSwitchEventHandler();
    public delegate void ItemEvents_10_PropertyChangeEventHandler(string Name);
}
