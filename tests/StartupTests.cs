/*
 * Checks how the add-in starts: with the saved token, with a wrong token, and with no explorer
 * window, and how selection and view switches set the current appointment. The first and last
 * tests use the add-in shared through TestOutlook. The others start a fresh host and add-in in a
 * separate AppDomain, where statics such as Globals.ThisAddIn and Settings.Default have their own
 * copies, and only a bool or a string crosses back.
 */
using System;
using System.Linq;
using OutlookAddIn4.Properties;
using OutlookStandIn;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace OutlookAddIn4.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartsLoggedInWithTheSavedTokenAndSavesANewOne()
        {
            // Reading TestOutlook.Host runs its static constructor, which starts the server and
            // loads the add-in.
            Assert.NotNull(TestOutlook.Host);

            Assert.True(TestOutlook.AddIn.isLoggedIn());
            // The add-in replaced the token it started with.
            Assert.NotEqual(TestOutlook.TokenBeforeStart, Settings.Default.token);
        }

        [Fact]
        public void StartsLoggedOutWithAWrongToken()
        {
            Assert.False(InSecondOutlook(outlook => outlook.StartsLoggedIn(TestOutlook.ServerUrl, "wrong token")));
        }

        [Fact]
        public void StartsWithoutAnOutlookWindowAndStillUpdatesLinkedAppointments()
        {
            Assert.Equal("Room 5", InSecondOutlook(outlook => outlook.UpdatesALinkedAppointmentWithoutAWindow(TestOutlook.ServerUrl)));
        }

        /// <summary>
        /// Creates a SecondOutlook in a new AppDomain that has this domain's setup, so the test
        /// assembly loads there; because it derives from MarshalByRefObject, run gets a proxy whose
        /// calls execute in the new domain, and the domain is unloaded even when run throws.
        /// </summary>
        static T InSecondOutlook<T>(Func<SecondOutlook, T> run)
        {
            AppDomain domain = AppDomain.CreateDomain("second Outlook", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                return run((SecondOutlook)domain.CreateInstanceAndUnwrap(typeof(SecondOutlook).Assembly.FullName, typeof(SecondOutlook).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class SecondOutlook : MarshalByRefObject
        {
            /// <summary>
            /// The server URL is passed in because reading TestOutlook.ServerUrl here would run
            /// TestOutlook's static constructor in this domain; TestOutlook.Alice is a const
            /// compiled to its value, so using it runs nothing.
            /// </summary>
            public bool StartsLoggedIn(string serverUrl, string token)
            {
                // Set before Load so that the add-in starts with this URL, user and token.
                Settings.Default.serverurl = serverUrl;
                Settings.Default.user = TestOutlook.Alice;
                Settings.Default.token = token;
                new Host(TestOutlook.Alice).Load(typeof(ThisAddIn).Assembly);
                return Globals.ThisAddIn.isLoggedIn();
            }

            public string UpdatesALinkedAppointmentWithoutAWindow(string serverUrl)
            {
                // As in TestOutlook's static constructor, the API client is created before Load,
                // so the login it leaves in the settings is what the add-in starts with.
                FenleZoAPI alice = new FenleZoAPI(TestOutlook.Alice, serverUrl, TestOutlook.Alice, "secret");
                Settings.Default.serverurl = serverUrl;
                Host host = new Host(TestOutlook.Alice);
                // No explorer, so the host starts without an Outlook window.
                host.Session.Explorer = null;
                host.Load(typeof(ThisAddIn).Assembly);

                long id = alice.PostMeeting(-1, null, "Without a window", "", DateTime.UtcNow, 60, "", "").id;
                AppointmentItemClass appointment = new AppointmentItemClass(host.Session, "Without a window", DateTime.Now, 60);
                host.Session.Calendar.Add(appointment);
                appointment.Body = Resources.Resources.LinkToMeeting + " " + serverUrl + "/MeetingApp.html#meeting;id=" + id;
                appointment.Location = "Room 5";
                // This save of a linked appointment must reach the server even though no window is
                // open.
                appointment.Save();
                return alice.GetMeeting(id).location;
            }
        }

        [Fact]
        public void SelectingOrSwitchingTheViewMakesTheSelectedAppointmentCurrent()
        {
            TestOutlook.Run("new First one", "new Second one");
            Assert.Equal("Second one", TestOutlook.AddIn.getCurrentAppointmentItem().Subject);

            // Selection counts from 1, so the list count minus one picks the first of the two new
            // appointments.
            TestOutlook.Run("select " + (TestOutlook.Host.Session.Calendar.List.Count - 1));
            Assert.Equal("First one", TestOutlook.AddIn.getCurrentAppointmentItem().Subject);
            // Selecting also makes the appointment's inspector the current one.
            Assert.Same(TestOutlook.AddIn.getCurrentAppointmentItem().GetInspector, TestOutlook.AddIn.currentInspector);

            // The selection is changed directly, and the view command that follows makes the
            // add-in read it.
            TestOutlook.Host.Session.Explorer.Selected[0] = TestOutlook.Host.Session.Calendar.List.Last();
            TestOutlook.Run("view");
            Assert.Equal("Second one", TestOutlook.AddIn.getCurrentAppointmentItem().Subject);
            Assert.Same(TestOutlook.AddIn.getCurrentAppointmentItem().GetInspector, TestOutlook.AddIn.currentInspector);
        }
    }
}
