/*
 * Tests the ribbon buttons and the settings dialog against the server: logging in and out from the
 * dialog, opening the log file, adding, re-adding, viewing and removing a meeting, and enabling
 * the buttons by login and link state. Dialogs are driven by TestOutlook.OnDialog, whose timer
 * finds the open form by its type name and runs the given code on it while the modal dialog holds
 * up the click command. Tests that log out or switch accounts log the add-in back in as
 * TestOutlook.Alice in finally, since every test shares one add-in.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OutlookAddIn4.Properties;
using Xunit;

namespace OutlookAddIn4.Tests
{
    public class RibbonTests
    {
        readonly FenleZoAPI alice = TestOutlook.Api(TestOutlook.Alice, "secret");

        /// <summary>
        /// Looks up a dialog control by its Name; the ControlCollection indexer gives null when no
        /// control has that name.
        /// </summary>
        static Control Field(Form form, string name) { return form.Controls[name]; }

        [Fact]
        public void SettingsDialogLogsInAndOut()
        {
            TestOutlook.AddIn.Logout();
            string failed = null, succeeded = null, afterLogout = null;
            try
            {
                // Every step runs inside the open dialog, and the texts are kept in locals that
                // are asserted after the click command returns.
                TestOutlook.OnDialog("SettingsForm", form =>
                {
                    Field(form, "login").Text = TestOutlook.Alice;
                    Field(form, "serverurl").Text = TestOutlook.ServerUrl;
                    Field(form, "password").Text = "wrong";
                    ((Button)Field(form, "loginButton")).PerformClick();
                    // Read right after the failed attempt, before the correct password is tried.
                    failed = Field(form, "testresult").Text;
                    Field(form, "password").Text = "secret";
                    ((Button)Field(form, "loginButton")).PerformClick();
                    // After a successful login the button turns into a logout button, the password
                    // field is disabled, the add-in is logged in and the user setting holds the
                    // address.
                    succeeded = Field(form, "testresult").Text + " " + Field(form, "loginButton").Text + " " + Field(form, "password").Enabled;
                    succeeded += " " + TestOutlook.AddIn.isLoggedIn() + " " + Settings.Default.user;
                    ((Button)Field(form, "loginButton")).PerformClick();
                    afterLogout = Field(form, "loginButton").Text + " " + Field(form, "password").Enabled;
                    form.Close();
                }, () => TestOutlook.Run("click Settings"));

                Assert.Equal(Resources.Resources.SettingsUnsuccessfulLogin, failed);
                Assert.Equal(Resources.Resources.SettingsSuccessfulLogin + " " + Resources.Resources.LogoutButton + " False True " + TestOutlook.Alice, succeeded);
                Assert.Equal(Resources.Resources.LoginButton + " True", afterLogout);
                Assert.False(TestOutlook.AddIn.isLoggedIn());
                // Logging out also empties the saved token.
                Assert.Equal("", Settings.Default.token);
            }
            finally
            {
                TestOutlook.Login(TestOutlook.Alice, "secret");
            }
        }

        [Fact]
        public void ShowLogfileOpensTheLogInNotepad()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Writes a shell script named notepad.exe that puts its first argument into a file
            // next to itself with ".opened" appended; chmod then makes it runnable.
            File.WriteAllText(Path.Combine(folder, "notepad.exe"), "#!/bin/sh\necho \"$1\" > \"$0.opened\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "notepad.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder goes first on PATH, with ':' as the separator, so launching notepad finds
            // this script before any other program.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                TestOutlook.OnDialog("SettingsForm", form =>
                {
                    ((Button)Field(form, "showLogFile")).PerformClick();
                    form.Close();
                }, () => TestOutlook.Run("click Settings"));

                string opened = Path.Combine(folder, "notepad.exe.opened");
                // The script runs in its own process, so this polls up to 50 times at 100 ms,
                // about five seconds, for the file it writes.
                for (int i = 0; i < 50 && !File.Exists(opened); i++) Thread.Sleep(100);
                string logFile = File.ReadAllText(opened).Trim();
                Assert.EndsWith("OutlookAddIn4.log", logFile);
                // The log file handed to notepad must already hold an entry from the click
                // handler.
                Assert.Contains("showLogFile_Click", File.ReadAllText(logFile));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void AddPostsTheAppointmentLinksItSavesItAndOpensTheMeeting()
        {
            bool saved = false;
            // Set when the calendar reports a changed item, which shows that the add-in saved the
            // appointment.
            TestOutlook.Host.Session.Calendar.ItemChange += item => saved = true;
            TestOutlook.Run("new Sprint review", "set start 2026-12-14 15:00", "set duration 45", "set location Room 3", "set recipients bob@example.org;carol@example.org", "set body Agenda");

            string output = TestOutlook.Run("click " + Resources.Resources.RibbonBtnAddFenleZo);

            long id = TestOutlook.LinkedMeetingId();
            Meeting meeting = alice.GetMeeting(id);
            Assert.Equal("Sprint review", meeting.title);
            Assert.Equal(new DateTime(2026, 12, 14, 15, 0, 0).ToUniversalTime(), meeting.getDateTime());
            Assert.Equal(45, meeting.duration);
            Assert.Equal("Room 3", meeting.location);
            // Participants are the recipients in their given order, followed by the logged-in
            // account.
            Assert.Equal(new[] { "bob@example.org", "carol@example.org", TestOutlook.Alice }, meeting.participants.Select(p => p.email));
            string link = TestOutlook.ServerUrl + "/MeetingApp.html#meeting;id=" + id;
            // The link line goes in front of the original body, with a newline before it and
            // another between it and the old text.
            Assert.Equal("\n" + Resources.Resources.LinkToMeeting + " " + link + "\nAgenda", TestOutlook.AddIn.getCurrentAppointmentItem().Body);
            Assert.True(saved);
            // Opening the meeting ends here in a Win32Exception that shows up in the captured
            // output instead of escaping Run.
            Assert.Contains("Win32Exception", output);
        }

        [Fact]
        public void AddOnALinkedAppointmentPostsItAgain()
        {
            TestOutlook.Run("new Retro", "click " + Resources.Resources.RibbonBtnAddFenleZo, "set subject Retro renamed");
            long id = TestOutlook.LinkedMeetingId();

            // Called directly to post an already linked appointment again after its subject
            // changed.
            TestOutlook.AddIn.addFenleZoMeeting(TestOutlook.AddIn.getCurrentAppointmentItem());

            Assert.Equal("Retro renamed", alice.GetMeeting(id).title);
            // The second post updated the existing meeting instead of creating another one.
            Assert.Equal(1, alice.GetMeetings().Count(m => m.title.StartsWith("Retro")));
        }

        [Fact]
        public void AddIsRefusedForShortTitlesAndWhenLoggedOut()
        {
            int meetings = alice.GetMeetings().Count;

            // A three-letter subject is refused with a message and gets no link, so
            // LinkedMeetingId gives 0.
            Assert.Equal(Resources.Resources.AppointmentTitleTooShort, TestOutlook.Answer(DialogResult.OK, "new Abc", "click " + Resources.Resources.RibbonBtnAddFenleZo));
            Assert.Equal(0, TestOutlook.LinkedMeetingId());

            TestOutlook.AddIn.Logout();
            try
            {
                // Called directly because the Add button is disabled while logged out, as
                // ButtonsFollowTheLoginAndTheAppointment shows.
                Assert.Equal(Resources.Resources.NeedToLoginFirst, TestOutlook.Answer(DialogResult.OK, () => TestOutlook.AddIn.addFenleZoMeeting(TestOutlook.AddIn.getCurrentAppointmentItem())));
            }
            finally
            {
                TestOutlook.Login(TestOutlook.Alice, "secret");
            }
            // Neither refusal created a meeting on the server.
            Assert.Equal(meetings, alice.GetMeetings().Count);
        }

        [Fact]
        public void ViewOpensALinkedMeetingAndNotADeletedOne()
        {
            TestOutlook.Run("new Viewed meeting", "click " + Resources.Resources.RibbonBtnAddFenleZo);

            // Viewing tries to open the meeting and ends in the same Win32Exception in the output.
            Assert.Contains("Win32Exception", TestOutlook.Run("click " + Resources.Resources.RibbonBtnViewInFenleZo));

            long id = TestOutlook.LinkedMeetingId();
            alice.DeleteMeeting(id);
            // After the server meeting is gone, viewing must not throw.
            Assert.Null(Record.Exception(() => TestOutlook.AddIn.viewFenleZoMeeting(TestOutlook.AddIn.getCurrentAppointmentItem())));
        }

        [Fact]
        public void RemoveAsksThenDeletesTheMeetingAndClearsTheLink()
        {
            TestOutlook.Run("new Removed meeting", "click " + Resources.Resources.RibbonBtnAddFenleZo);
            long id = TestOutlook.LinkedMeetingId();

            // Removing asks the same question as deleting; answering Yes deletes the meeting and
            // drops the body link, so LinkedMeetingId falls back to 0.
            Assert.Equal(Resources.Resources.AlsoDeleteFenleZoMeeting, TestOutlook.Answer(DialogResult.Yes, "click " + Resources.Resources.RibbonBtnRemoveFromFenleZo));

            Assert.False(alice.ExistsMeeting(id));
            Assert.Equal(0, TestOutlook.LinkedMeetingId());
        }

        [Fact]
        public void ButtonsFollowTheLoginAndTheAppointment()
        {
            TestOutlook.Run("new Buttons");
            // An unlinked appointment only allows Add.
            Assert.Equal(Buttons(true, false, false), TestOutlook.Run("ribbon"));

            TestOutlook.Run("click " + Resources.Resources.RibbonBtnAddFenleZo);
            Assert.Equal(Buttons(false, true, true), TestOutlook.Run("ribbon"));

            // Under the other account, the linked meeting can still be viewed but not removed.
            TestOutlook.Login(TestOutlook.Bob, "pw");
            try
            {
                // The view command makes the add-in pick up the current appointment again, so the
                // buttons reflect the new login.
                TestOutlook.Run("view");
                Assert.Equal(Buttons(false, true, false), TestOutlook.Run("ribbon"));

                TestOutlook.AddIn.Logout();
                TestOutlook.Run("new Logged out");
                Assert.Equal(Buttons(false, false, false), TestOutlook.Run("ribbon"));
            }
            finally
            {
                TestOutlook.Login(TestOutlook.Alice, "secret");
            }
        }

        /// <summary>
        /// Builds the expected ribbon output with one line per button in the order Add, View,
        /// Remove, Settings, each label followed by its state; Settings is always expected enabled.
        /// </summary>
        static string Buttons(bool add, bool view, bool remove)
        {
            Func<string, bool, string> state = (label, enabled) => label + (enabled ? " (enabled)" : " (disabled)") + Environment.NewLine;
            return state(Resources.Resources.RibbonBtnAddFenleZo, add) + state(Resources.Resources.RibbonBtnViewInFenleZo, view)
                + state(Resources.Resources.RibbonBtnRemoveFromFenleZo, remove) + state(Resources.Resources.RibbonBtnSettings, true);
        }
    }
}
