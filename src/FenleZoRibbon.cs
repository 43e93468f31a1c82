/*
 * Connects the Outlook explorer ribbon's buttons to the add-in. Add, view and remove pass the
 * current appointment to Globals.ThisAddIn, and settings opens a modal form. UpdateButtonState
 * runs on load and after add, view and remove, and sets each button's enabled state from the login
 * state, the current appointment and that appointment's link to a FenleZo meeting. It is public,
 * as RibbonInterface requires, so code outside the ribbon can call it.
 */
using System;
using log4net;
using Microsoft.Office.Tools.Ribbon;

namespace OutlookAddIn4
{
    public partial class FenleZoRibbon : RibbonInterface
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private void FenleZoRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            log.Info("FenleZoRibbon_Load");
            UpdateButtonState();
        }

        private void addButton_Click(object sender, RibbonControlEventArgs e)
        {
            log.Info("addButton_Click");
            // Only ThreeLettersAtMinimumException, raised for a too-short title, is caught and
            // logged here; any other exception still propagates once the finally block has run.
            try
            {
                Globals.ThisAddIn.addFenleZoMeeting(Globals.ThisAddIn.getCurrentAppointmentItem());
            }
            catch (ThreeLettersAtMinimumException)
            {
                log.Info("addButton_Click: the title is too short, the message has been shown");
            }
            finally
            {
                // This runs whether or not adding succeeded, so the buttons always reflect the
                // appointment's new linked state.
                UpdateButtonState();
            }
        }

        private void viewButton_Click(object sender, RibbonControlEventArgs e)
        {
            log.Info("viewButton_Click");
            try
            {
                Globals.ThisAddIn.viewFenleZoMeeting(Globals.ThisAddIn.getCurrentAppointmentItem());
            }
            finally
            {
                UpdateButtonState();
            }
        }

        private void removeButton_Click(object sender, RibbonControlEventArgs e)
        {
            log.Info("removeButton_Click");
            Globals.ThisAddIn.Item_Delete_Add(Globals.ThisAddIn.getCurrentAppointmentItem());
            UpdateButtonState();
        }

        private void settingsButton_Click(object sender, RibbonControlEventArgs e)
        {
            log.Info("settingsButton_Click");
            new SettingsForm(this).ShowDialog();
        }

        public void UpdateButtonState()
        {
            log.Info("UpdateButtonState");
            Microsoft.Office.Interop.Outlook.AppointmentItem appointmentItem = Globals.ThisAddIn.getCurrentAppointmentItem();
            Boolean linked = Globals.ThisAddIn.isLinkedToFenleZoMeeting(appointmentItem);
            // Add needs a login, a current appointment and no existing link; view needs only the
            // link; remove also needs the FenleZo user to be the appointment's owner. For example,
            // a linked appointment owned by someone else gives add off, view on and remove off.
            addButton.Enabled = Globals.ThisAddIn.isLoggedIn() && appointmentItem != null && !linked;
            viewButton.Enabled = linked;
            removeButton.Enabled = linked && Globals.ThisAddIn.equalsFenleZoUserAppointmentOwner(appointmentItem);
            settingsButton.Enabled = true;
        }
    }
}
