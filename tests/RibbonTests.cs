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

        static Control Field(Form form, string name) { return form.Controls[name]; }

        [Fact]
        public void SettingsDialogLogsInAndOut()
        {
            TestOutlook.AddIn.Logout();
            string failed = null, succeeded = null, afterLogout = null;
            try
            {
                TestOutlook.OnDialog("SettingsForm", form =>
                {
                    Field(form, "login").Text = TestOutlook.Alice;
                    Field(form, "serverurl").Text = TestOutlook.ServerUrl;
                    Field(form, "password").Text = "wrong";
                    ((Button)Field(form, "loginButton")).PerformClick();
                    failed = Field(form, "testresult").Text;
                    Field(form, "password").Text = "secret";
                    ((Button)Field(form, "loginButton")).PerformClick();
                    succeeded = Field(form, "testresult").Text + " " + Field(form, "loginButton").Text + " " + Field(form, "password").Enabled;
                    succeeded += " " + TestOutlook.AddIn.isLoggedIn() + " " + Settings.Default.user;
                    ((Button)Field(form, "loginButton")).PerformClick();
                    afterLogout = Field(form, "loginButton").Text + " " + Field(form, "password").Enabled;
                    form.Close();
                }, "click Settings");

                Assert.Equal(Resources.Resources.SettingsUnsuccessfulLogin, failed);
                Assert.Equal(Resources.Resources.SettingsSuccessfulLogin + " " + Resources.Resources.LogoutButton + " False True " + TestOutlook.Alice, succeeded);
                Assert.Equal(Resources.Resources.LoginButton + " True", afterLogout);
                Assert.False(TestOutlook.AddIn.isLoggedIn());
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
            File.WriteAllText(Path.Combine(folder, "notepad.exe"), "#!/bin/sh\necho \"$1\" > \"$0.opened\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "notepad.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                TestOutlook.OnDialog("SettingsForm", form =>
                {
                    ((Button)Field(form, "showLogFile")).PerformClick();
                    form.Close();
                }, "click Settings");

                string opened = Path.Combine(folder, "notepad.exe.opened");
                for (int i = 0; i < 50 && !File.Exists(opened); i++) Thread.Sleep(100);
                string logFile = File.ReadAllText(opened).Trim();
                Assert.EndsWith("OutlookAddIn4.log", logFile);
                Assert.Contains("showLogFile_Click", File.ReadAllText(logFile));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
