using System;
using System.Linq;
using OutlookAddIn4.Properties;
using OutlookStandIn;
using Xunit;

namespace OutlookAddIn4.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartsLoggedInWithTheSavedTokenAndSavesANewOne()
        {
            Assert.NotNull(TestOutlook.Host);

            Assert.True(TestOutlook.AddIn.isLoggedIn());
            Assert.NotEqual(TestOutlook.TokenBeforeStart, Settings.Default.token);
        }

        [Fact]
        public void StartsLoggedOutWithAWrongToken()
        {
            AppDomain domain = AppDomain.CreateDomain("second Outlook", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                SecondOutlook outlook = (SecondOutlook)domain.CreateInstanceAndUnwrap(typeof(SecondOutlook).Assembly.FullName, typeof(SecondOutlook).FullName);

                Assert.False(outlook.StartsLoggedIn(TestOutlook.ServerUrl, "wrong token"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public class SecondOutlook : MarshalByRefObject
        {
            public bool StartsLoggedIn(string serverUrl, string token)
            {
                Settings.Default.serverurl = serverUrl;
                Settings.Default.user = TestOutlook.Alice;
                Settings.Default.token = token;
                new Host(TestOutlook.Alice).Load(typeof(ThisAddIn).Assembly);
                return Globals.ThisAddIn.isLoggedIn();
            }
        }

        [Fact]
        public void SelectingOrSwitchingTheViewMakesTheSelectedAppointmentCurrent()
        {
            TestOutlook.Run("new First one", "new Second one");
            Assert.Equal("Second one", TestOutlook.AddIn.getCurrentAppointmentItem().Subject);

            TestOutlook.Run("select " + (TestOutlook.Host.Session.Calendar.List.Count - 1));
            Assert.Equal("First one", TestOutlook.AddIn.getCurrentAppointmentItem().Subject);
            Assert.Same(TestOutlook.AddIn.getCurrentAppointmentItem().GetInspector, TestOutlook.AddIn.currentInspector);

            TestOutlook.Host.Session.Explorer.Selected[0] = TestOutlook.Host.Session.Calendar.List.Last();
            TestOutlook.Run("view");
            Assert.Equal("Second one", TestOutlook.AddIn.getCurrentAppointmentItem().Subject);
            Assert.Same(TestOutlook.AddIn.getCurrentAppointmentItem().GetInspector, TestOutlook.AddIn.currentInspector);
        }
    }
}
