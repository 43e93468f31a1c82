/*
 * Keeps Outlook calendar appointments in step with meetings on a FenleZo server, reached through
 * the FenleZoAPI object held in myFenleZoAPI. The only tie between an appointment and a meeting is
 * a link in the appointment body: addFenleZoMeeting writes serverurl +
 * "/MeetingApp.html#meeting;id=N" into the body, and every other path recovers N through
 * getMeetingIdFromAppointment. Outlook events for selection, property changes, calendar item
 * changes and items arriving in Deleted Items lead to updateFenleZoMeeting or deleteAppointment,
 * mostly through the shared currentAppointmentItem. Updates and deletions first require a
 * logged-in API and a sending account equal to the login, and show a warning box when a check
 * fails.
 */
using System;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using log4net;
using Microsoft.CSharp;
using Microsoft.Office.Interop.Outlook;
using System.Reflection;
using Exception = System.Exception;


namespace OutlookAddIn4
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// This method is catching changes to the outlook Appointments but is not catching changes
        /// in the fenlezo parameters
        /// </summary>
        /// <param name="Item">the item that changed</param>
        private void ItemChange(object Item)
        {
            log.Info("ItemChange");
            // Sets the changed appointment as the current item, which detaches the property
            // handler from the previous one, then sends it to the server through the parameterless
            // updateFenleZoMeeting; null and other item kinds are ignored.
            if (Item == null)
            {
            }
            else if (Item is Microsoft.Office.Interop.Outlook.AppointmentItem)
            {
                log.Info("ItemChange: AppointmentItem identified");
                this.setCurrentAppointmentItem((Microsoft.Office.Interop.Outlook.AppointmentItem)Item);
                this.updateFenleZoMeeting();
            }
        }
        /// <summary>
        /// This method is catching switches from Calendar to Mail or other views.
        /// </summary>
        private void ViewSwitch()
        {
            log.Info("ViewSwitch");
            // Reuses the selection logic, so the current appointment and its property handler
            // follow the view change as if the selection had changed.
            Selection_Change();
        }

        /// <summary>
        /// This method determines if an appointment is in the selection of the current explorer
        /// </summary>
        private void Selection_Change()
        {
            log.Info("Selection_Change");
            // currentExplorer is taken from ActiveExplorer at startup; when there was no explorer
            // then, selection tracking does nothing but log.
            if (currentExplorer == null)
            {
                log.Info("Selection_Change: currentExplorer is null");
            }
            else
            {
                try
                {
                    // Only the first selected item is used; Outlook's Selection is a 1-based COM
                    // collection, so index 1 is the first entry and any further selected items are
                    // ignored.
                    if (currentExplorer.Selection.Count > 0)
                    {
                        Object selObject = currentExplorer.Selection[1];

                        if (selObject is AppointmentItem)
                        {
                            // Passing the item's inspector to Inspectors_NewInspector reuses the
                            // open-window path: it records currentInspector, sets the item as
                            // current again, attaches AppPropertyChanged and refreshes the ribbon
                            // buttons.
                            this.setCurrentAppointmentItem((AppointmentItem)selObject);
                            this.Inspectors_NewInspector(currentAppointmentItem.GetInspector);
                        }
                        else
                        {
                            // Selecting anything other than an appointment detaches the handler
                            // and clears currentAppointmentItem, so later property and ribbon
                            // logic sees no current appointment.
                            unregisterCurrentAppointmentItem();
                        }
                    }
                    else
                    {
                        log.Info("Selection_Change: Selection.Count=0");
                    }
                }
                catch (Exception ex)
                {
                    // COM failures while reading the selection are only logged, so the Outlook
                    // event is not interrupted.
                    log.Error(ex.Message);
                }
            }
        }

        private void setCurrentAppointmentItem(Microsoft.Office.Interop.Outlook.AppointmentItem newAppointment)
        {
            // Detaching from the previous item first means a property change on an appointment
            // that is no longer current no longer triggers updates.
            if (currentAppointmentItem != null)
            {
                unregisterCurrentAppointmentItem();
            }
            // The new item is stored without a handler; Inspectors_NewInspector attaches
            // AppPropertyChanged after calling this method.
            currentAppointmentItem = newAppointment;
        }

        private void unregisterCurrentAppointmentItem()
        {
            // Errors while detaching are logged and swallowed; in that case currentAppointmentItem
            // stays set, because the assignment after the detach is skipped.
            try
            {
                log.Info("unregisterCurrentAppointmentItem");
                if (currentAppointmentItem != null)
                {
                    currentAppointmentItem.PropertyChange -= new ItemEvents_10_PropertyChangeEventHandler(AppPropertyChanged);
                    currentAppointmentItem = null;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        private void AppPropertyChanged(string name)
        {
            // Receives the name of each changed property of the appointment that
            // Inspectors_NewInspector hooked.
            log.Info("AppPropertyChanged");
            if(name != null) { log.Info("AppPropertyChanged: " + name); }
            // Only Start and Duration trigger a resend of the current appointment here; Subject,
            // Location and other names fall through without an update.
            if (name.Equals("Start") || name.Equals("Duration"))
            {
                this.updateFenleZoMeeting();
            }
            // When a linked appointment (meeting id > 0) becomes recurring, the user is warned and
            // the recurrence pattern is cleared again, so a linked appointment stays a single
            // appointment; unlinked appointments may become recurring freely.
            if (name == "IsRecurring")
            {
                long meetingId = this.getMeetingIdFromAppointment(this.getCurrentAppointmentItem());
                if (meetingId > 0)
                {
                    if (this.getCurrentAppointmentItem().RecurrenceState != Microsoft.Office.Interop.Outlook.OlRecurrenceState.olApptNotRecurring)
                    {
                        MessageBox.Show(
                            Resources.Resources.CannotConvertFenleZoMeetingToRecurring,
                            Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.getCurrentAppointmentItem().ClearRecurrencePattern();
                    }
                }
            }
            // Body changes are only logged; the meeting link in the body is not re-checked here.
            if(name == "Body")
            {
                log.Info("Body changed");
            }
        }

        /// <summary>
        /// This method parses the meetingId and returns -1 if no appointment is given
        /// </summary>
        /// <param name="appointmentItem">the outlook appointment item that should be checked for including the link with the meetingId</param>
        /// <returns>meetingId, 0 if not given or if there was an error and -1 if the appointment is null</returns>
        private long getMeetingIdFromAppointment(Microsoft.Office.Interop.Outlook.AppointmentItem appointmentItem)
        {
            log.Info("getMeetingIdFromAppointment");
            // Callers act only on results > 0, so -1 and 0 both mean not linked.
            if (appointmentItem == null) { return -1; }

            try
            {
                // Exceptions from reading EntryID or Body are caught below and turned into 0.
                log.Info("getMeetingIdFromAppointment: " + appointmentItem.EntryID);

                if (appointmentItem.Body != null)
                {
                    return this.parseMeetingIdFromBody(appointmentItem.Body);
                }
                return 0;
            }
            catch (System.Exception ex)
            {
                log.Info(ex.Message);
                return 0;
            }
            
        }

        private long parseMeetingIdFromBody(String body)
        {
            // Finds the configured server URL in the body, then the first "id=" after it, and
            // takes the first run of digits after that. Example: a body containing serverurl +
            // "/MeetingApp.html#meeting;id=123456" yields 123456. A body without the URL, or
            // without "id=" after it, gives 0.
            log.Info("parseMeetingIdFromBody");
            long myMeetingId = 0;

            int index = body.IndexOf(Properties.Settings.Default.serverurl);
            log.Info("parseMeetingIdFromBody called with body: " + body);
            if (index >= 0)
            {
                try
                {
                    // The search for "id=" starts at the URL's position, so an "id=" earlier in
                    // the body is not used.
                    int indexStart = body.IndexOf("id=", index);
                    if (indexStart < 0)
                    {
                        return 0;
                    }
                    indexStart = indexStart + 3;

                    // The pattern is not anchored, so the digits need not follow "id=" directly:
                    // for "id=abc77777" the match is 77777.
                    string myPattern = @"\d+";
                    System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(myPattern);
                    string strToParse = body.Substring(indexStart);
                    string theInt = "";
                    // When no digit follows, Matches(...)[0] throws; the catch below logs it and
                    // the method returns 0, because myMeetingId is still 0.
                    System.Text.RegularExpressions.Match match = rgx.Matches(strToParse)[0];

                    theInt = match.Value;

                    if (theInt.Length > 0)
                    {
                        // Digit runs shorter than five characters are rejected: "id=42" is logged
                        // as an error and gives 0.
                        if (theInt.Length < 5)
                        {
                            log.Error("failed to parse the meeting id from body:" + body + " parsed meeting id: " + Int64.Parse(theInt));
                            return 0;
                        }

                        log.Info("parseMeetingIdFromBody parsed: " + Int64.Parse(theInt));
                        // Int64.Parse throws OverflowException for values above long.MaxValue;
                        // that is caught as well and gives 0.
                        myMeetingId = Int64.Parse(theInt);
                    }
                    else
                    {
                        return 0;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex.Message);
                }
            }
            log.Info("parseMeetingIdFromBody returned: " + myMeetingId);
            return myMeetingId;
        }

        public string convertHex(String hexString)
        {
            // Turns a hex string into text, two hex digits per character: "4142" becomes "AB"
            // (0x41 is 65, 0x42 is 66). The input is read in pairs, so an odd length makes the
            // last Substring(i, 2) throw; null yields an empty string.
            log.Info("convertHex");
            StringBuilder sb = new StringBuilder();
            if (hexString != null)
            {
                log.Info("convertHex called with: " + hexString);
                for (int i = 0; i < hexString.Length; i = i + 2)
                {
                    string hs = hexString.Substring(i, 2);
                    sb.Append(Convert.ToChar(Convert.ToUInt32(hs, 16)));
                }
            }
            log.Info("convertHex returned: " + sb.ToString());
            return sb.ToString();
        }

        public void Logout()
        {
            // Ends the server session and drops the API object; afterwards isLoggedIn returns
            // false, and the add, update and delete paths show their need-to-login messages.
            log.Info("Logout");

            myFenleZoAPI.Logout();
            myFenleZoAPI = null;
        }

        public Boolean isLoggedIn()
        {
            log.Info("isLoggedIn");
            // A null API counts as logged out; otherwise the API's own IsLoggedIn answers, so an
            // API object can exist while not logged in.
            if (myFenleZoAPI != null)
            {
                Boolean result = myFenleZoAPI.IsLoggedIn();
                log.Info("isLoggedIn returns: " + result);
                return result;
            }
            else
            {
                log.Info("isLoggedIn returns false");
                return false;
            }
        }

        public Boolean Login(String serverurl, String login, String password)
        {
            log.Info("Login");
            try
            {
                // The login identity combines the SMTP address of the current Outlook session user
                // with the given server URL and credentials. Any exception from the constructor is
                // logged and reported as false, and the previous myFenleZoAPI stays in place.
                myFenleZoAPI = new FenleZoAPI(GetSmtpAddress(Globals.ThisAddIn.Application.Session.CurrentUser.AddressEntry), serverurl, login, password);
                return true;
            }
            catch (Exception e)
            {
                log.Error("login failed: " + e.Message);
                return false;
            }
        }

        private void Item_Change(object item)
        {
            // Runs for each change in the default Calendar folder. It works on the item Outlook
            // reports rather than on the selection, and it warns on every appointment change while
            // no API object exists, linked or not.
            log.Info("Item_Change");
            if (item != null && item is Microsoft.Office.Interop.Outlook.AppointmentItem)
            {
                if (myFenleZoAPI == null)
                {
                    MessageBox.Show(Resources.Resources.ItemChange_CannotUpdate + " " + Resources.Resources.FenleZoAPINotInitialized + " " + Resources.Resources.NeedToLoginFirst,
                        Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    Microsoft.Office.Interop.Outlook.AppointmentItem appointmentItem = item as Microsoft.Office.Interop.Outlook.AppointmentItem;

                    // A series master is replaced by the occurrence selected in the calendar view;
                    // when none can be determined the result is null and nothing is sent.
                    if (appointmentItem.RecurrenceState == Microsoft.Office.Interop.Outlook.OlRecurrenceState.olApptMaster)
                    {
                        appointmentItem = this.getAppointmentFromRecurringMaster(appointmentItem);
                    }

                    if (appointmentItem != null)
                    {
                        this.updateFenleZoMeeting(appointmentItem);
                    }
                }
            }
        }

        private AppointmentItem getAppointmentFromRecurringMaster(AppointmentItem appointmentItem)
        {
            // Maps a series master to the one occurrence the user has selected, using the active
            // calendar view's SelectedStartTime. Non-master items are returned unchanged. The
            // result is null when the active view is not a calendar view, when the pattern or its
            // Exceptions is null, or when GetOccurrence fails.
            log.Info("getAppointmentFromRecurringMaster");
            Microsoft.Office.Interop.Outlook.AppointmentItem myAppointment;
            if (appointmentItem.RecurrenceState == Microsoft.Office.Interop.Outlook.OlRecurrenceState.olApptMaster)
            {
                Microsoft.Office.Interop.Outlook.Application currentApp = new Microsoft.Office.Interop.Outlook.Application();
                // This local currentExplorer comes from a separately created Application object
                // and hides the field of the same name; the field is not changed.
                Microsoft.Office.Interop.Outlook.Explorer currentExplorer = currentApp.ActiveExplorer();
                Microsoft.Office.Interop.Outlook.View currentView = currentExplorer.CurrentView as Microsoft.Office.Interop.Outlook.View;
                if (currentView.ViewType == Microsoft.Office.Interop.Outlook.OlViewType.olCalendarView)
                {
                    Microsoft.Office.Interop.Outlook.CalendarView calView = currentView as Microsoft.Office.Interop.Outlook.CalendarView;

                    Microsoft.Office.Interop.Outlook.RecurrencePattern pattern = appointmentItem.GetRecurrencePattern();


                    if (pattern != null)
                    {
                        if (pattern.Exceptions != null)
                        {
                            try
                            {
                                // GetOccurrence needs the start of an actual occurrence; a
                                // selected time with no occurrence makes it throw, which is caught
                                // and gives null.
                                myAppointment = pattern.GetOccurrence(calView.SelectedStartTime);
                            }
                            catch (System.Exception ex)
                            {
                                log.Info("Catching COM Exceptions:" + ex.Message);
                                myAppointment = null;
                            }
                        }
                        else
                        {
                            myAppointment = null;
                        }
                    }
                    else
                    {
                        myAppointment = null;
                    }
                }
                else
                {
                    myAppointment = null;
                }
            }
            else
            {
                // Single appointments and occurrences pass through unchanged.
                myAppointment = appointmentItem;
            }
            return myAppointment;
        }

        public Boolean isSentByFenleZo(AppointmentItem appointmentItem)
        {
            // convertHex turns the hex GlobalAppointmentID into characters so the UID can be
            // searched as text; updateFenleZoMeeting sends nothing for appointments where this
            // returns true.
            log.Info("isSentByFenleZo");
            String uid = convertHex(appointmentItem.GlobalAppointmentID);
            Boolean result = uid.Contains("@fenlezo.com");
            log.Info("isSentByFenleZo returns: " + result);
            return result;
        }

        private String calculateNewParticipantsList(AppointmentItem appointmentItem)
        {
            log.Info("calculateNewParticipantsList");
            String newParticipants = "";
            foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in appointmentItem.Recipients)
            {
                // Resolve is called on each recipient before its address is read, so unresolved
                // entries are skipped.
                if (recipient.Resolve())
                {
                    if (!recipient.Address.Equals("Unknown"))
                    {
                        if (recipient.Type != (int)Microsoft.Office.Interop.Outlook.OlMeetingRecipientType.olResource)
                        {
                            String address = GetSmtpAddress(recipient);
                            // Putting ';' in front of the list makes every entry, including the
                            // first, look like ";addr;", so only whole entries match: with the
                            // list "ab@x;" the address "b@x" is not found and is added.
                            if (!(";" + newParticipants).Contains(";" + address + ";") && address != "fenlezo@fenlezo.com")
                            {
                                newParticipants = newParticipants + address + ";";
                            }
                        }
                    }
                }
            }
            return newParticipants;
        }

        private void updateFenleZoMeeting()
        {
            // Syncs whatever currentAppointmentItem holds; a null current item is only logged by
            // the overload.
            log.Info("updateFenleZoMeeting 1");
            this.updateFenleZoMeeting(this.getCurrentAppointmentItem());
        }

        /// <summary>
        /// Update the FenleZo meeting upon changes with item_change and appointmentProperty changes of the outlook meeting
        /// </summary>
        /// <param name="myAppointment">the outlook meeting</param>
        private void updateFenleZoMeeting(AppointmentItem myAppointment)
        {
            // Sends the appointment only when every check passes: a meeting id > 0 in the body, a
            // logged-in API, an appointment not sent by FenleZo, a sending account equal to the
            // login, a meeting the server returns, and an owner e-mail equal to the login. A
            // failed check shows a warning, writes a log entry or returns quietly, and nothing is
            // posted.
            log.Info("updateFenleZoMeeting 2");
            if (myAppointment == null)
            {
                log.Error("updateFenleZoMeeting 2 called with null");
            }
            else
            {
            // A series master is narrowed to the occurrence selected in the calendar; if that
            // fails, the null result makes getMeetingIdFromAppointment return -1 and nothing
            // happens.
            if (myAppointment.RecurrenceState == Microsoft.Office.Interop.Outlook.OlRecurrenceState.olApptMaster)
            {
                myAppointment = this.getAppointmentFromRecurringMaster(myAppointment);
            }
            
            
            long meetingId = getMeetingIdFromAppointment(myAppointment);

            if (meetingId > 0)
            {
                if (myFenleZoAPI == null || !myFenleZoAPI.IsLoggedIn())
                {
                    // The warning names the appointment's subject and start, so the user knows
                    // which change was not sent.
                    MessageBox.Show(Resources.Resources.RegardingMeeting + myAppointment.Subject + ", " + myAppointment.Start + Resources.Resources.ItemChange_CannotUpdate + "\n" + Resources.Resources.NeedToLoginFirst,
                        Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (!isSentByFenleZo(myAppointment))
                    { 
                            // SendUsingAccount.CurrentUser is the account's owner; its SMTP
                            // address must equal the API login exactly, because string != compares
                            // case-sensitively. Otherwise both addresses are shown in a warning.
                            String smtpAddressSendUsingAccount = GetSmtpAddress(myAppointment.SendUsingAccount.CurrentUser);
                            String smtpAddressLogin = myFenleZoAPI.getLogin();

                            if (smtpAddressSendUsingAccount != smtpAddressLogin)
                            {
                                MessageBox.Show(String.Format(Resources.Resources.SendAccountDifferentLogin, smtpAddressSendUsingAccount, smtpAddressLogin),
                                        Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                Meeting meeting = null;
                                try
                                {
                                    // Any failure to fetch the meeting is logged as a warning and
                                    // handled like a missing meeting.
                                    meeting = myFenleZoAPI.GetMeeting(meetingId);
                                }
                                catch (Exception ex)
                                {
                                    log.Warn("GetMeeting in updateFenleZoMeeting threw an exception: " + ex.Message);
                                }

                                if (meeting == null)
                                {
                                    // it might happen that there is a meetingId in the appointment but we can not update the meeting in FenleZo
                                    // e.g. because it cant be found
                                    log.Error("could not find FenleZo meeting although there is a meetingId for it. Strange!");
                                }
                                else
                                {
                                    // Only the meeting's owner changes it: when the logged-in user
                                    // is not the owner, the method returns without a message.
                                    if (meeting.owner.email != myFenleZoAPI._login)
                                    {
                                        return;
                                    }

                                    // One- or two-character subjects only draw a warning, and the
                                    // update still goes on with that subject; addFenleZoMeeting
                                    // requires more than three characters.
                                    if ( myAppointment.Subject != null && myAppointment.Subject.Length < 3)
                                    {
                                        MessageBox.Show(Resources.Resources.AppointmentTitleTooShort, Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }

                                    // The login and the syncing Outlook user are appended below
                                    // when missing, so the server always receives both in the
                                    // participant list.
                                    String newParticipants = this.calculateNewParticipantsList(myAppointment);

                                    // add ourselves as a participants if we are not already in the list of participants...
                                    if (!(";" + newParticipants).Contains(";" + myFenleZoAPI._login + ";"))
                                    {
                                        newParticipants = newParticipants + myFenleZoAPI._login + ";";
                                    }

                                    // add the user that syncs the OL calendar if we are not already in the list of participants...
                                    if (!(";" + newParticipants).Contains(";" + myFenleZoAPI._emailOutlookUser + ";"))
                                    {
                                        newParticipants = newParticipants + myFenleZoAPI._emailOutlookUser + ";";
                                    }

                                    try
                                    {
                                        // The Outlook subject replaces the server title unless it
                                        // is null, starts with "[FenleZo" or already equals the
                                        // title; in those cases the server title is sent back
                                        // unchanged. Example: subject "Weekly sync" with title
                                        // "Sync" posts "Weekly sync".
                                        if (myAppointment.Subject != null && !myAppointment.Subject.StartsWith("[FenleZo") && myAppointment.Subject != meeting.title)
                                        {
                                            myFenleZoAPI.PostMeeting(meetingId,
                                                myAppointment.GlobalAppointmentID, myAppointment.Subject,
                                                myAppointment.Body, myAppointment.StartUTC,
                                                myAppointment.Duration, myAppointment.Location,
                                                newParticipants);
                                        }
                                        else
                                        {
                                            myFenleZoAPI.PostMeeting(meetingId, myAppointment.GlobalAppointmentID, 
                                                meeting.title,
                                                myAppointment.Body, myAppointment.StartUTC,
                                                myAppointment.Duration, myAppointment.Location,
                                                newParticipants);
                                        }
                                    }
                                    catch (ApplicationException ae)
                                    {
                                        // Only ApplicationException is caught and shown through
                                        // handleException; other exception types from PostMeeting
                                        // leave this method.
                                        handleException(ae);
                                    }
                                }
                            }
                    }
                }
            }
        }
        }

        private void handleException(Exception exception)
        {
            // Shows the exception message in a warning box. A RestException inner exception with
            // status 403 Forbidden and a null message shows the could-not-login text instead.
            // Outside the RestException branch a null message shows nothing.
            log.Info("handleException ");
            log.Warn(exception.Message);

            if (exception.InnerException is RestException)
            {
                // The RestSharp response carried by the inner exception supplies the HTTP status
                // used to pick the message.
                RestSharp.RestResponse response = ((RestException)exception.InnerException).Response;

                if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
                {
                    if (exception.Message != null)
                    {
                        MessageBox.Show(exception.Message, Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show(Resources.Resources.CouldNotLogin, Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(exception.Message, Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                if (exception.Message != null)
                {
                    MessageBox.Show(exception.Message, Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        /// <summary>
        /// Compares two String that are a list of Addresses separated by semicolon.
        /// returns true if the two Strings contain the same list of addresses even if the order is different
        /// </summary>
        /// <param name="participantsList1">first address list</param>
        /// <param name="participantsList2">first address list2</param>
        /// <returns>true if both strings contain the same enties</returns>
        private Boolean sameParticipants(String participantsList1, String participantsList2)
        {
            // Removes each entry of the first list, together with its trailing ';', from copies of
            // both lists; both copies must end up empty. Example: "a;b;" and "b;a;" both shrink to
            // "" and give true, while "a;" and "a;c;" leave "c;" and give false. Entries are
            // expected to end with ';', as calculateNewParticipantsList produces them.
            log.Info("sameParticipants");
            String p2 = participantsList2;
            String p1 = participantsList1;
            String[] participantsAr = participantsList1.Split(';');
            foreach (String entry in participantsAr)
            {
                // Split leaves an empty last element after the final ';'; it is skipped so Replace
                // is never called with a lone ";".
                if (entry.Length > 0)
                {
                    p2 = p2.Replace(entry + ";", "");
                    p1 = p1.Replace(entry + ";", "");
                }
            }
            return p2.Length == 0 && p1.Length == 0;

        }

        /// <summary>
        /// This method catches delete events in outlook. In case of a delete it asks the user if he would like to delete the coresponding
        /// FenleZo meeting as well. In case of a RecurrenceMaster all Exceptions (the recurring appointments) are checked.
        /// </summary>
        /// <param name="item">the possible appointment that has been deleted</param>
        public void Item_Delete_Add(Object item)
        {
            // Runs when an item arrives in the Deleted Items folder, which startup wires to this
            // method.
            log.Info("Item_Delete_Add");
            if(item == null)
            {
                log.Warn("Item_Delete_Add was called with null item");
                return;
            }
            
            if (item is Microsoft.Office.Interop.Outlook.AppointmentItem)
            {
                Boolean allSuccessful = true;
                AppointmentItem myAppointment = item as AppointmentItem;

                // For a series master the user confirms once for the whole series; for a single
                // appointment the question is asked only when its body holds a meeting id.
                if (myAppointment.RecurrenceState == Microsoft.Office.Interop.Outlook.OlRecurrenceState.olApptMaster)
                {
                    DialogResult result = MessageBox.Show(Resources.Resources.DeleteAllFenleZoMeetingsInSeries,
                        Resources.Resources.AlsoDeleteFenleZoMeeting_DialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        Microsoft.Office.Interop.Outlook.RecurrencePattern pattern = myAppointment.GetRecurrencePattern();

                        // Walks the pattern's Exceptions from last to first; the collection is
                        // 1-based, so indices run from Count down to 1. Only exceptions not marked
                        // Deleted are passed on, each with silentDelete true, so no per-item
                        // warning boxes appear.
                        for (int i = pattern.Exceptions.Count; i > 0; i--)
                        {
                            Microsoft.Office.Interop.Outlook.Exception exception = pattern.Exceptions[i];
                            if (!exception.Deleted)
                            {
                                if (!deleteAppointment(exception.AppointmentItem, true))
                                {
                                    allSuccessful = false;
                                }
                            }
                            else
                            {
                                log.Info("Item_Delete_Add: exception: " + exception.OriginalDate + " already deleted");
                            }
                        }
                    }
                }
                else
                {
                    long meetingId = this.getMeetingIdFromAppointment(myAppointment);
                    if (meetingId > 0)
                    {
                        DialogResult result = MessageBox.Show(Resources.Resources.AlsoDeleteFenleZoMeeting,
                            Resources.Resources.AlsoDeleteFenleZoMeeting_DialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (result == DialogResult.Yes)
                        {
                            // A declined dialog or an unlinked appointment leaves allSuccessful
                            // true, so no summary warning appears.
                            allSuccessful = deleteAppointment(myAppointment, false);
                        }
                    }
                }
                if (!allSuccessful)
                {
                    // Shown once after all attempts, whichever path reported a failure.
                    MessageBox.Show(Resources.Resources.NotAllDeletionsSuccessfull,
                        Resources.Resources.AlsoDeleteFenleZoMeeting_DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        private Boolean deleteAppointment(AppointmentItem myAppointment, Boolean silentDelete)
        {
            // Returns true when there is nothing to delete (no meeting id > 0), or when the server
            // meeting was deleted and the link removed from the body. Returns false when the API
            // is missing or logged out, the sending account differs from the login, the meeting
            // does not exist on the server, or DeleteMeeting reports failure. silentDelete
            // suppresses only the warning boxes, not the checks.
            log.Info("deleteAppointment");
            long meetingId = this.getMeetingIdFromAppointment(myAppointment);
            if (meetingId > 0)
            {
                if (myFenleZoAPI == null)
                {
                    if (!silentDelete)
                    {
                        MessageBox.Show(Resources.Resources.ItemDelete_CannotDelete + " " + Resources.Resources.FenleZoAPINotInitialized + " " + Resources.Resources.NeedToLoginFirst, Resources.Resources.Error , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return false;
                }
                else if (!myFenleZoAPI.IsLoggedIn())
                {
                    if (!silentDelete)
                    {
                        MessageBox.Show(Resources.Resources.ItemDelete_CannotDelete + "\n" + Resources.Resources.NeedToLoginFirst, Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return false;
                }
                else
                {
                    // The same account check as in updateFenleZoMeeting: the SMTP address of the
                    // sending account's owner must equal the login exactly.
                    String smtpAddressSendUsingAccount = GetSmtpAddress(myAppointment.SendUsingAccount.CurrentUser);
                    String smtpAddressLogin = myFenleZoAPI.getLogin();

                    if (smtpAddressSendUsingAccount != smtpAddressLogin)
                    {
                        if (!silentDelete)
                        {
                            MessageBox.Show(String.Format(Resources.Resources.SendAccountDifferentLogin, smtpAddressSendUsingAccount, smtpAddressLogin), 
                                Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return false;
                    }
                    else
                    {
                        Boolean resultOfDelete = true;
                        // When ExistsMeeting answers false, the code falls through to the return
                        // false below, so that appointment counts as not successfully deleted.
                        if (myFenleZoAPI.ExistsMeeting(meetingId))
                        {
                            resultOfDelete = myFenleZoAPI.DeleteMeeting(meetingId);

                            if (!resultOfDelete)
                            {
                                log.Info("deleteAppointment: deletion of: " + meetingId + " not successfull");
                                return false;
                            }
                            else
                            {
                                log.Info("deleteAppointment: deletion of: " + meetingId + " successfull");
                                // The link text is removed only after the server confirms the
                                // deletion; when DeleteMeeting fails, the body keeps the link and
                                // the appointment stays linked.
                                clearBody(meetingId, myAppointment);

                                return true;
                            }

                        }
                        return false;
                    }
                }

            }
            return true;
        }

        private void clearBody(long meetingId, Microsoft.Office.Interop.Outlook.AppointmentItem myAppointment)
        {
            // Removes the meeting link that addFenleZoMeeting and updateBody insert. Rich bodies
            // are edited through an inspector's Word editor: hyperlinks whose Address + "#" +
            // SubAddress equals the meeting URL are deleted, then every occurrence of label plus
            // URL is replaced with nothing. Plain bodies use a string Replace. Errors are logged
            // and ignored.
            log.Info("clearBody");

            if (myAppointment == null) {return;}
            
            // first we need the string again as otherwise we can not use replace

            String meetingLink = Properties.Settings.Default.serverurl + "/MeetingApp.html#meeting;id=" + meetingId.ToString();
            // Ids of 0 or less skip all editing.
            if (meetingId > 0)
            {
                String linkToMeeting = Resources.Resources.LinkToMeeting + " " + meetingLink;

                try
                {
                    if ( myAppointment.RTFBody.Length > 0 )
                    {
                        Microsoft.Office.Interop.Outlook.Inspector currentInspectorInner = null;

                        // Uses the inspector last recorded by Inspectors_NewInspector and falls
                        // back to the item's own inspector only when none has been recorded.
                        if (currentInspector == null)
                        {
                            currentInspectorInner = myAppointment.GetInspector;
                            log.Warn("clearBody: currentInspector is null in clearBody. " +
                                "Now a new Inspector is created by getting Inspector from AppointmentItem.");
                        }
                        else
                        {
                            currentInspectorInner = currentInspector;
                        }

                        Microsoft.Office.Interop.Word.Document doc = currentInspectorInner.WordEditor;
                        Microsoft.Office.Interop.Word.Hyperlinks links = doc.Hyperlinks;

                        foreach (Microsoft.Office.Interop.Word.Hyperlink hlink in links)
                        {
                            // Word stores the part of a URL after '#' in SubAddress, so both parts
                            // are joined again before comparing with meetingLink, which contains
                            // "#meeting;id=".
                            String fullAddress = hlink.Address + "#" + hlink.SubAddress;
                            if (fullAddress != null)
                            {
                                if (fullAddress.Equals(meetingLink))
                                {
                                    hlink.Delete();
                                }
                            }
                        }

                        Microsoft.Office.Interop.Word.Find findObject = doc.Content.Find;
                        findObject.ClearFormatting();
                        findObject.Text = linkToMeeting;
                        findObject.Replacement.ClearFormatting();
                        findObject.Replacement.Text = "";

                        log.Info("clearBody: trying to find: " + linkToMeeting);
                        // Find.Execute takes 15 optional by-ref arguments; every one except
                        // Replace, the eleventh, is passed as missing, so only wdReplaceAll is
                        // set.
                        object replaceAllobj = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;

                        findObject.Execute(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                            ref replaceAllobj, ref missing, ref missing, ref missing, ref missing);
                    }
                    else
                    {
                        if (myAppointment.Body.Contains(linkToMeeting))
                        {
                            // In plain bodies every occurrence of the label plus URL is removed,
                            // not only the first.
                            myAppointment.Body = myAppointment.Body.Replace(linkToMeeting, "");
                        }
                    }
                }
                catch (Exception ee)
                {
                    log.Info(ee.Message);
                }
            }
        }

        private void updateBody(String meetingLink, Microsoft.Office.Interop.Outlook.AppointmentItem myAppointment)
        {
            // Inserts the link label and the meeting URL at the top of the appointment body.
            // Errors are logged, and edits made before the error stay in place.
            log.Info("updateBody");
            if (myAppointment == null) {return;}
            
            try
            {
                if (myAppointment.RTFBody.Length > 0)
                {
                    Microsoft.Office.Interop.Outlook.Inspector currentInspectorInner = null;

                    // Same inspector choice as in clearBody: the recorded one first, otherwise the
                    // item's own.
                    if (currentInspector == null)
                    {
                        currentInspectorInner = myAppointment.GetInspector;
                    }
                    else
                    {
                        currentInspectorInner = currentInspector;
                    }

                    Microsoft.Office.Interop.Word.Document doc = currentInspectorInner.WordEditor;

                    // With L = linkText.Length and M = meetingLink.Length, a newline is written at
                    // offset 0, the label at 1, the URL at L+1 and made a hyperlink over the range
                    // that now holds it, and another newline is written at offset L+M+1.
                    Microsoft.Office.Interop.Word.Range range = doc.Range(0, 0);
                    String linkText = Resources.Resources.LinkToMeeting + " ";

                    range.Text = "\n";

                    doc.Range(1,1).Text = linkText;

                    range = doc.Range(linkText.Length+1, linkText.Length+1);
                    range.Text = meetingLink;
                    Microsoft.Office.Interop.Word.Hyperlinks links = range.Hyperlinks;
                    links.Add(range, meetingLink);

                    doc.Range(linkText.Length + meetingLink.Length + 1, linkText.Length + meetingLink.Length + 1).Text = "\n";
                }
                else
                {
                    // Plain bodies become label + " " + link + newline + the old body.
                    myAppointment.Body = Resources.Resources.LinkToMeeting + " " + meetingLink + "\n" + myAppointment.Body;
                }
            }
            catch (Exception e)
            {
                log.Info("updateBody: Exception while adding to rtfbody: " + e.Message);
            }
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            // Only logs the shutdown.
            log.Info("ThisAddIn_Shutdown");
        }

        public Boolean equalsFenleZoUserAppointmentOwner(Microsoft.Office.Interop.Outlook.AppointmentItem appointmentItem)
        {
            log.Info("equalsFenleZoUserAppointmentOwner");
            log.Info("equalsFenleZoUserAppointmentOwner: comparing SendUsingAccount.SmtpAddress: " + appointmentItem.SendUsingAccount.SmtpAddress + " with: " + myFenleZoAPI.getLogin());
            Boolean result = appointmentItem.SendUsingAccount.SmtpAddress.Equals(myFenleZoAPI.getLogin());
            log.Info("equalsFenleZoUserAppointmentOwner: returning: " + result);
            return result;
        }

        public static String GetSmtpAddress(Microsoft.Office.Interop.Outlook.Recipient recipient)
        {
            // Tries the recipient's PR_SMTP_ADDRESS MAPI property first. If that gives null,
            // PR_ADDRTYPE is read: for type "SMTP", Recipient.Address is already the SMTP address,
            // and any other type is resolved through the AddressEntry overload.
            log.Info("GetSmtpAddress with Outlook.Recipient");
                const String PR_SMTP_ADDRESS = "http://schemas.microsoft.com/mapi/proptag/0x39FE001F";
                const String PR_ADDRTYPE = "http://schemas.microsoft.com/mapi/proptag/0x3002001F";

                String address = recipient.PropertyAccessor.GetProperty(PR_SMTP_ADDRESS);
                if (address == null)
                {
                    address = recipient.PropertyAccessor.GetProperty(PR_ADDRTYPE);

                    if (address == "SMTP")
                    {
                        return recipient.Address;
                    }
                    else
                    {
                        return GetSmtpAddress(recipient.AddressEntry);
                    }
                }
                return address;
        }

        public static String GetSmtpAddress(Microsoft.Office.Interop.Outlook.AddressEntry addressEntry)
        {
            // For entries of type "EX", Exchange users and remote users give their
            // PrimarySmtpAddress, or null when GetExchangeUser returns null, Outlook contacts give
            // one of their three e-mail slots, and other user types give "". Entries of type
            // "SMTP" give Address, and all other types give "".
            log.Info("GetSmtpAddress with Outlook.AddressEntry");

            String result;
            if (addressEntry.Type == "EX")
            {
                if (addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olExchangeRemoteUserAddressEntry ||
                    addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olExchangeUserAddressEntry)
                {
                    Microsoft.Office.Interop.Outlook.ExchangeUser exchangeUser = addressEntry.GetExchangeUser();
                    result = exchangeUser != null ? exchangeUser.PrimarySmtpAddress : null;
                }
                else if (addressEntry.AddressEntryUserType == Microsoft.Office.Interop.Outlook.OlAddressEntryUserType.olOutlookContactAddressEntry)
                {
                    Microsoft.Office.Interop.Outlook.ContactItem contactItem = addressEntry.GetContact();

                    String id = addressEntry.ID;
                    // Two characters at offset 58 of the entry ID pick the contact's e-mail slot:
                    // "00" selects Email1Address, "01" Email2Address and any other value
                    // Email3Address. IDs shorter than 60 characters make Substring throw.
                    String substr = id.Substring(58, 2);
                    if (substr.Equals("00"))
                    {
                        result = contactItem.Email1Address;
                    }
                    else if (substr.Equals("01"))
                    {
                        result = contactItem.Email2Address;
                    } else
                    {
                        result = contactItem.Email3Address;
                    }
                }
                else
                {
                    result = "";
                }
            }
            else if (addressEntry.Type == "SMTP")
            {
                result = addressEntry.Address;
            }
            else
            {
                result = "";
            }
            return result;
        }

        public void viewFenleZoMeeting(Microsoft.Office.Interop.Outlook.AppointmentItem myAppointment)
        {
            // Opens the meeting page in the default browser only when the body holds a meeting id
            // > 0, an API object exists and the server confirms the meeting exists; otherwise only
            // a log entry may be written. The URL has the same form as the link addFenleZoMeeting
            // writes into the body.
            log.Info("viewFenleZoMeeting");
            long meetingId = this.getMeetingIdFromAppointment(myAppointment);
            if (meetingId > 0)
            {
                if (myFenleZoAPI == null)
                {
                    log.Warn("viewFenleZoMeeting: FenleZo API not initialized");
                }
                else if ( !myFenleZoAPI.ExistsMeeting(meetingId) )
                {
                    // we should not do anything
                }
                else
                {
                    System.Diagnostics.Process.Start(Properties.Settings.Default.serverurl + "/MeetingApp.html#meeting;id=" + meetingId.ToString());
                }
            }
        }

        private bool bodyContains(Microsoft.Office.Interop.Outlook.AppointmentItem myAppointment, String text)
        {
            // Checks the plain Body first; when the text is not there, it searches a binary MAPI
            // property read through PropertyAccessor. The result is false when the accessor or
            // that value is null.
            log.Info("bodyContains");
            if (myAppointment.Body.Contains(text))
            {
                return true;
            }
            else
            {
                Microsoft.Office.Interop.Outlook.PropertyAccessor pa = myAppointment.PropertyAccessor;
                if (pa != null)
                {
                    String s = pa.GetProperties("http://schemas.microsoft.com/mapi/proptag/0x10130102");
                    if (s != null)
                    {
                        return s.Contains(text);
                    }
                    else
                    {
                        return false;
                    }
                }
                else return false;
            }
        }

        public bool isLinkedToFenleZoMeeting(Microsoft.Office.Interop.Outlook.AppointmentItem appointmentItem)
        {
            // A missing API, a null item, an id of 0 or less, or an exception from ExistsMeeting
            // all give false, so the server call never throws out of this method.
            log.Info("isLinkedToFenleZoMeeting");

            if (myFenleZoAPI == null)
            {
                return false ;
            } 
            
            if (appointmentItem == null)
            {
                return false;
            }
            
            long meetingId = this.getMeetingIdFromAppointment(appointmentItem);
            if (meetingId <= 0)
            {
                return false;
            }
            
            Boolean result = false;
            try
            {
                result = myFenleZoAPI.ExistsMeeting(meetingId);
            }
            catch (Exception e)
            {
                log.Warn("isLinkedToFenleZoMeeting throws exception: " + e.Message);
                result = false;
            }
            return result;
        }

        public void addFenleZoMeeting(Object item)
        {
            // Creates or updates a server meeting from the given appointment. A body that already
            // holds an id is re-posted to that meeting. Otherwise a new meeting is created, the
            // link is written into the body, the item is saved and the meeting page opens.
            // Subjects of three characters or fewer raise ThreeLettersAtMinimumException after a
            // warning.
            log.Info("addFenleZoMeeting");
            if (myFenleZoAPI == null)
            {
                MessageBox.Show(Resources.Resources.NeedToLoginFirst, Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (item == null)
            {
                log.Error("addFenleZo with null called. Obviously no AppointmentItem was selected when the user hit add");
            }
            else if (!(item is Microsoft.Office.Interop.Outlook.AppointmentItem))
            {
                log.Error("addFenleZoMeeting called not with an AppointmentItem");
            }
            else
            {
                Microsoft.Office.Interop.Outlook.AppointmentItem myAppointment = item as Microsoft.Office.Interop.Outlook.AppointmentItem;

                // IsRecurring is true for occurrences as well as masters;
                // getAppointmentFromRecurringMaster returns occurrences unchanged and maps a
                // master to the occurrence selected in the calendar.
                if (myAppointment.IsRecurring)
                {
                    myAppointment = getAppointmentFromRecurringMaster(myAppointment);
                }

                if (myAppointment == null)
                {
                    log.Warn("we need to improve getAppointmentFromRecurringMaster as it delivered null although there needs to be an appointment.");
                }
                else if (myAppointment.Subject != null && myAppointment.Subject.Length > 3)
                {
                    Meeting theCreatedMeeting;
                    long meetingId = getMeetingIdFromAppointment(myAppointment);
                    // An appointment that is already linked is only re-posted: the body is not
                    // touched, the item is not saved and no browser opens.
                    if (meetingId > 0)
                    {
                            theCreatedMeeting = myFenleZoAPI.PostMeeting(meetingId, myAppointment.GlobalAppointmentID, myAppointment.Subject,
                                myAppointment.Body, myAppointment.StartUTC, myAppointment.Duration, myAppointment.Location, myAppointment.Recipients);
                    }

                    else
                    {
                        if (myAppointment.IsRecurring)
                        {
                            // check if a previous occurrence is already linked to a meeting
                            Microsoft.Office.Interop.Outlook.AppointmentItem anotherAppointmentItem = findPreviousRecurringAppointmentItem(myAppointment);
                            // A nearest earlier occurrence that holds an id is posted with that id
                            // and true as the last argument; with no earlier occurrence, or one
                            // without an id, the new meeting is created with id -1 and false.
                            if (anotherAppointmentItem != null)
                            {
                                long beforeMeetingId = getMeetingIdFromAppointment(anotherAppointmentItem);
                                if (beforeMeetingId > 0)
                                {
                                    theCreatedMeeting = myFenleZoAPI.PostMeeting(beforeMeetingId, myAppointment.GlobalAppointmentID, myAppointment.Subject,
                                        myAppointment.Body, myAppointment.StartUTC, myAppointment.Duration, myAppointment.Location, myAppointment.Recipients, true);
                                }
                                else
                                {
                                    theCreatedMeeting = myFenleZoAPI.PostMeeting(-1, myAppointment.GlobalAppointmentID, myAppointment.Subject,
                                        myAppointment.Body, myAppointment.StartUTC, myAppointment.Duration, myAppointment.Location, myAppointment.Recipients, false);
                                }
                            }
                            else
                            {
                                theCreatedMeeting = myFenleZoAPI.PostMeeting(-1, myAppointment.GlobalAppointmentID, myAppointment.Subject,
                                    myAppointment.Body, myAppointment.StartUTC, myAppointment.Duration, myAppointment.Location, myAppointment.Recipients, false);
                            }
                        }
                        else
                        {
                            theCreatedMeeting = myFenleZoAPI.PostMeeting(-1, myAppointment.GlobalAppointmentID, myAppointment.Subject,
                                myAppointment.Body, myAppointment.StartUTC, myAppointment.Duration, myAppointment.Location, myAppointment.Recipients);
                        }

                        // The id from the server's reply becomes the link target that later calls
                        // parse back out of the body.
                        meetingId = theCreatedMeeting.id;

                        String meetingLink = Properties.Settings.Default.serverurl + "/MeetingApp.html#meeting;id=" + meetingId.ToString();

                        // do not overwrite the cut and paste parts of the message, when adding a meeting
                        if (myAppointment.Body != null && !myAppointment.Body.Contains(meetingLink))
                        {
                            updateBody(meetingLink, myAppointment);
                        }
                        else if(myAppointment.Body == null)
                        {
                            // A null body gets only the label and link; a body that already holds
                            // this exact link is left unchanged.
                            myAppointment.Body = Resources.Resources.LinkToMeeting + " " + meetingLink;
                        }

                        // Saving stores the new body, so later calls to
                        // getMeetingIdFromAppointment find the id; the meeting page opens only
                        // after that.
                        myAppointment.Save();
                        System.Diagnostics.Process.Start(Properties.Settings.Default.serverurl + "/MeetingApp.html#meeting;id=" + meetingId.ToString());
                    }
                }
                else
                {
                    MessageBox.Show(Resources.Resources.AppointmentTitleTooShort,
                        Resources.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The exception leaves this method after the warning, so the caller's flow
                    // stops here.
                    throw new ThreeLettersAtMinimumException();
                }
            }
        }

        private AppointmentItem findPreviousRecurringAppointmentItem(AppointmentItem appointmentItem)
        {
            // Steps back one day at a time from the item's start, keeping its time of day, and
            // asks the pattern for an occurrence on each date. It stops at the first occurrence
            // found, or with null once the date is before PatternStartDate. Example: for a weekly
            // Monday series and an item on the 14th, it checks the 13th, 12th and so on down to
            // the 7th.
            log.Info("findPreviousRecurringAppointmentItem");
            RecurrencePattern pattern = appointmentItem.GetRecurrencePattern();
            Boolean continuefinding = true;
            AppointmentItem appItemResult = null;
            int incremental = -1;
            while (continuefinding)
            {
                try
                {
                    DateTime currentDate = appointmentItem.Start.AddDays(incremental);

                    log.Info("findPreviousRecurringAppointmentItem currentDate:" + currentDate.ToString());
                    log.Info("findPreviousRecurringAppointmentItem appointmentItem.Start:" + appointmentItem.Start.ToString());

                    if (currentDate < pattern.PatternStartDate)
                    {
                        continuefinding = false;
                        appItemResult = null;
                    }
                    else
                    {
                        appItemResult = pattern.GetOccurrence(currentDate);
                        if (appItemResult != null)
                        {
                            continuefinding = false;
                        }
                        else
                        {
                            incremental = incremental - 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // GetOccurrence throws for dates without an occurrence; the catch moves one
                    // more day back and the loop goes on.
                    incremental = incremental - 1;
                    log.Info(ex.ToString());
                }
            }
            return appItemResult;
        }

        public Microsoft.Office.Interop.Outlook.AppointmentItem getCurrentAppointmentItem()
        {
            // Returns the appointment set by selection, inspector or ItemChange handling; it is
            // null when the last selection held no appointment.
            log.Info("getCurrentAppointmentItem");
            return currentAppointmentItem;
        }
    }
}
