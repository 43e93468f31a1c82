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
        private Outlook.Items _CalendarItems = null;
        private Outlook.Items _DeletedItems = null;

        public FenleZoAPI myFenleZoAPI = null;

        public Microsoft.Office.Interop.Outlook.Explorer currentExplorer = null;

        public Microsoft.Office.Interop.Outlook.AppointmentItem currentAppointmentItem = null;

        public Microsoft.Office.Interop.Outlook.Explorers currentExplorers = null;

        public Microsoft.Office.Interop.Outlook.Inspector currentInspector = null;

        object missing = System.Type.Missing;

        static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
