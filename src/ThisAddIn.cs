/*
 * Holds the add-in's shared state and connects it to Outlook at startup. ThisAddIn_Startup reads
 * the log4net configuration from the assembly's folder, rebuilds the FenleZo API when a token is
 * saved, and subscribes the handlers to selection and view switches, new inspectors, calendar item
 * changes and items arriving in Deleted Items.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using log4net;
using System.Security;

namespace OutlookAddIn4
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// The Items and Inspectors collections are kept in fields so their COM event subscriptions
        /// stay alive as long as the add-in.
        /// </summary>
        private Outlook.Items _CalendarItems = null;
        private Outlook.Items _DeletedItems = null;
        private Outlook.Inspectors _Inspectors = null;

        public FenleZoAPI myFenleZoAPI = null;

        public Microsoft.Office.Interop.Outlook.Explorer currentExplorer = null;

        public Microsoft.Office.Interop.Outlook.AppointmentItem currentAppointmentItem = null;

        public Microsoft.Office.Interop.Outlook.Explorers currentExplorers = null;

        public Microsoft.Office.Interop.Outlook.Inspector currentInspector = null;

        /// <summary>
        /// Passed by reference for each omitted optional argument of Word's Find.Execute in
        /// clearBody.
        /// </summary>
        object missing = System.Type.Missing;

        static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            log4net.Config.XmlConfigurator.Configure(new System.IO.FileInfo(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "log4net.config")));
            log.Info("ThisAddIn_Startup");
            // Only a non-empty saved token recreates the API; if the constructor fails,
            // myFenleZoAPI stays null and the user has to log in again.
            if (Properties.Settings.Default.token != "")
            {
                try
                {
                    myFenleZoAPI = new FenleZoAPI();
                }
                catch (System.Exception ex)
                {
                    log.Error("ThisAddIn_Startup: login with the saved token failed: " + ex.Message);
                }
            }

            currentExplorers = this.Application.Explorers;
            currentExplorer = this.Application.ActiveExplorer();
            // Only the explorer active at startup is hooked, so explorers opened later report no
            // selection changes.
            if (currentExplorer != null)
            {
                currentExplorer.SelectionChange += new Outlook.ExplorerEvents_10_SelectionChangeEventHandler(Selection_Change);
                currentExplorer.ViewSwitch += new Outlook.ExplorerEvents_10_ViewSwitchEventHandler(ViewSwitch);
            }
            _Inspectors = this.Application.Inspectors;
            _Inspectors.NewInspector += new Outlook.InspectorsEvents_NewInspectorEventHandler(Inspectors_NewInspector);

            _CalendarItems = this.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Items;
            _CalendarItems.ItemChange += new Outlook.ItemsEvents_ItemChangeEventHandler(Item_Change);
            _DeletedItems = this.Application.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems).Items;
            _DeletedItems.ItemAdd += new Outlook.ItemsEvents_ItemAddEventHandler(Item_Delete_Add);
        }

        private void Inspectors_NewInspector(Outlook.Inspector Inspector)
        {
            log.Info("Inspectors_NewInspector");
            // Recorded even for non-appointment items; clearBody and updateBody edit bodies
            // through this inspector's Word editor.
            currentInspector = Inspector;
            if (Inspector.CurrentItem is Outlook.AppointmentItem)
            {
                setCurrentAppointmentItem((Outlook.AppointmentItem)Inspector.CurrentItem);
                // setCurrentAppointmentItem has just detached the handler from the previous item,
                // so the newly opened appointment is now the one that reports property changes.
                currentAppointmentItem.PropertyChange += new Outlook.ItemEvents_10_PropertyChangeEventHandler(AppPropertyChanged);
                Globals.Ribbons.FenleZoRibbon.UpdateButtonState();
            }
        }
    }
}
