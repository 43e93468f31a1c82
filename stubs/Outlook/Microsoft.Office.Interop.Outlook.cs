/*
 * Declares COM interfaces, event delegates and enums shaped after part of the Outlook interop
 * library, so that code using these names compiles against this stub. The interfaces carry GUIDs
 * and dispatch IDs but no bodies, so every value comes from whatever COM object stands behind a
 * reference. Each interface declares only a few of the members the library gives it; in
 * particular, none of them has the Application, Class, Session and Parent properties that every
 * Outlook object type has in the library.
 */
namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Declaration for interface AddressEntry
    /// </summary>
   
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0006304B-0000-0000-C000-000000000046")]
    public interface AddressEntry
    {
        /// <summary>
        /// Wrapper for property Address 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12291)]
        string Address
        {
            // The library's AddressEntry also declares Name, Details, Delete, Update and
            // GetExchangeDistributionList. These are absent from this stub, so code compiled here
            // can reach an entry only through Address, ID, Type, GetContact, GetExchangeUser and
            // AddressEntryUserType.
            [System.Runtime.InteropServices.DispIdAttribute(12291)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12291)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    
    
        /// <summary>
        /// Wrapper for property ID 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61470)]
        string ID
        {
            [System.Runtime.InteropServices.DispIdAttribute(61470)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    
    
        /// <summary>
        /// Wrapper for property Type 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12290)]
        string Type
        {
            [System.Runtime.InteropServices.DispIdAttribute(12290)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12290)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    
        [System.Runtime.InteropServices.DispIdAttribute(64240)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ContactItem GetContact();
    
        [System.Runtime.InteropServices.DispIdAttribute(64241)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ExchangeUser GetExchangeUser();
    
        /// <summary>
        /// Wrapper for property AddressEntryUserType 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64242)]
        OlAddressEntryUserType AddressEntryUserType
        {
            [System.Runtime.InteropServices.DispIdAttribute(64242)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Declaration for interface Exception
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0006304D-0000-0000-C000-000000000046")]
    public interface Exception
    {
        /// <summary>
        /// Wrapper for property AppointmentItem 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8193)]
        AppointmentItem AppointmentItem
        {
            [System.Runtime.InteropServices.DispIdAttribute(8193)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    
        /// <summary>
        /// Wrapper for property Deleted 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8194)]
        bool Deleted
        {
            [System.Runtime.InteropServices.DispIdAttribute(8194)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    
        /// <summary>
        /// Wrapper for property OriginalDate 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8192)]
        System.DateTime OriginalDate
        {
            [System.Runtime.InteropServices.DispIdAttribute(8192)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Declaration for interface Exceptions
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0006304C-0000-0000-C000-000000000046")]
    public interface Exceptions : System.Collections.IEnumerable
    {
        /// <summary>
        /// Wrapper for property Count 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(80)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    
        /// <summary>
        /// Wrapper for property this[] 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Exception this[
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    object Index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Declaration for delegate ExplorerEvents_10_ActivateEventHandler
    /// </summary>
    public delegate void ExplorerEvents_10_ActivateEventHandler();
    /// <summary>
    /// ExplorerEvents_10_DeactivateEventHandler 
    /// </summary>
    public delegate void ExplorerEvents_10_DeactivateEventHandler();
    /// <summary>
    /// Declaration for delegate InspectorEvents_10_CloseEventHandler 
    /// </summary>
    public delegate void InspectorEvents_10_CloseEventHandler();
    
    /// <summary>
    /// Declaration for delegate InspectorsEvents_NewInspectorEventHandler
    /// </summary>
    public delegate void InspectorsEvents_NewInspectorEventHandler(
                                [System.Runtime.InteropServices.In]
                                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] 
                                Inspector Inspector);
    
    /// <summary>
    /// Declaration for delegate ItemsEvents_ItemAddEventHandler
    /// </summary>
    public delegate void ItemsEvents_ItemAddEventHandler(
                                [System.Runtime.InteropServices.In]
                                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] 
                                object Item);
    
    /// <summary>
    /// Declaration for delegate ItemsEvents_ItemChangeEventHandler 
    /// </summary>
    public delegate void ItemsEvents_ItemChangeEventHandler(
                                [System.Runtime.InteropServices.In]
                                [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] 
                                object Item);
    /// <summary>
    /// Declaration for enumeration OlRecurrenceState 
    /// </summary>
    public enum OlRecurrenceState
    {
        olApptNotRecurring = 0,
        olApptMaster = 1,
        olApptOccurrence = 2,
        olApptException = 3,
    }
    
    /// <summary>
    /// Declaration for enumeration OlViewType 
    /// </summary>
    public enum OlViewType
    {
        olTableView = 0,

        olCardView = 1,

        olCalendarView = 2,

        olIconView = 3,

        olTimelineView = 4,

        olBusinessCardView = 5,

        olDailyTaskListView = 6,

        olPeopleView = 7,
    }
    
    /// <summary>
    /// Declaration for interface Recipient 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00063045-0000-0000-C000-000000000046")]
    public interface Recipient
    {
        /// <summary>
        /// Wrapper for property Address 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12291)]
        string Address
        {
            [System.Runtime.InteropServices.DispIdAttribute(12291)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    
        /// <summary>
        /// Wrapper for property AddressEntry 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        AddressEntry AddressEntry
        {
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(121)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    
        /// <summary>
        /// Wrapper for property Type 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3093)]
        int Type
        {
            [System.Runtime.InteropServices.DispIdAttribute(3093)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3093)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Resolve();
    
        /// <summary>
        /// Wrapper for property PropertyAccessor 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64253)]
        PropertyAccessor PropertyAccessor
        {
            [System.Runtime.InteropServices.DispIdAttribute(64253)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Declaration for interface Recipients 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("0006303B-0000-0000-C000-000000000046")]
    public interface Recipients : System.Collections.IEnumerable
    {
        /// <summary>
        /// Wrapper for property Count 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        int Count
        {
            // In the library, Recipients also has Add, Remove and ResolveAll, and this stub leaves
            // all three out. It offers only Count, the indexer and enumeration, so code written
            // against it can read recipients but not add, remove or resolve them as a group.
            [System.Runtime.InteropServices.DispIdAttribute(80)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    
        /// <summary>
        /// Wrapper for property this[] 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        Recipient this[
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    object Index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Declaration for interface RecurrencePattern 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00063044-0000-0000-C000-000000000046")]
    public interface RecurrencePattern
    {
        /// <summary>
        /// Wrapper for property Exceptions 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4110)]
        Exceptions Exceptions
        {
            // The library's RecurrencePattern also has properties such as RecurrenceType,
            // Interval, PatternEndDate and Occurrences. This stub keeps only Exceptions,
            // PatternStartDate and GetOccurrence.
            [System.Runtime.InteropServices.DispIdAttribute(4110)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Wrapper for property PatternStartDate 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4104)]
        System.DateTime PatternStartDate
        {
            [System.Runtime.InteropServices.DispIdAttribute(4104)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4104)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    
        [System.Runtime.InteropServices.DispIdAttribute(4111)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        AppointmentItem GetOccurrence(
                                [System.Runtime.InteropServices.InAttribute()]
                                System.DateTime StartDate);
    }
    
    /// <summary>
    /// Declaration for interface Selection 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00063087-0000-0000-C000-000000000046")]
    public interface Selection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Wrapper for property Count 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(80)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Wrapper for property this[] 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        object this[
                    [System.Runtime.InteropServices.InAttribute()]
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] 
                    object Index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Declaration for interface View 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00063095-0000-0000-C000-000000000046")]
    [System.Reflection.DefaultMemberAttribute("Name")]
    public interface View
    {
        /// <summary>
        /// Wrapper for property Name 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string Name
        {
            // The library's View also has Apply, Save, Reset and the XML property. This stub keeps
            // only Name and ViewType, so a view can be named and its kind checked, but nothing
            // else about it can be read or changed.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    
        /// <summary>
        /// Wrapper for property ViewType 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(404)]
        OlViewType ViewType
        {
            [System.Runtime.InteropServices.DispIdAttribute(404)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Declaration for interface _Application 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("00063001-0000-0000-C000-000000000046")]
    public interface _Application
    {
        /// <summary>
        /// Wrapper for property Session 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61451)]
        NameSpace Session
        {
            // The library's _Application also has members such as GetNamespace, CreateItem and
            // Quit. In this stub the session can be reached only through Session, and windows only
            // through ActiveExplorer, ActiveInspector, Explorers and Inspectors.
            [System.Runtime.InteropServices.DispIdAttribute(61451)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    
        [System.Runtime.InteropServices.DispIdAttribute(273)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Explorer ActiveExplorer();
    
        [System.Runtime.InteropServices.DispIdAttribute(274)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Inspector ActiveInspector();
    
        /// <summary>
        /// Wrapper for property Explorers 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(281)]
        Explorers Explorers
        {
            [System.Runtime.InteropServices.DispIdAttribute(281)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    
        /// <summary>
        /// Wrapper for property Inspectors 
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(282)]
        Inspectors Inspectors
        {
            [System.Runtime.InteropServices.DispIdAttribute(282)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
}
