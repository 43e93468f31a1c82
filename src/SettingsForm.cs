/*
 * Settings window that logs the add-in in or out, shows the installed version and opens the log
 * file. The constructor fills the login field from the saved user or the Outlook SMTP address.
 * Init wires the button handlers and sets which controls are enabled from the add-in's login
 * state. The login button toggles: it logs in through Globals.ThisAddIn and saves user and URL on
 * success, or it logs out and reloads the fields from settings. Afterwards both this form and the
 * ribbon refresh their buttons.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Windows.Forms;

using log4net.Appender;
using log4net.Repository.Hierarchy;
using log4net;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using OutlookAddIn4.Properties;


namespace OutlookAddIn4
{
    public partial class SettingsForm : Form
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Ribbon whose buttons are refreshed after a login, a logout or closing this form.
        /// </summary>
        private RibbonInterface _fenlezoRibbon;

        public SettingsForm(RibbonInterface fenlezoRibbon)
        {
            log.Info("SettingsForm");
            // InitializeComponent must run first, because Init sets text on the controls it
            // creates.
            InitializeComponent();
            Init();
            _fenlezoRibbon = fenlezoRibbon;
            Microsoft.Office.Interop.Outlook.Application oApp = Globals.ThisAddIn.Application;
            // An empty saved user is replaced with the current Outlook user's SMTP address and
            // saved, so the field is prefilled on first use.
            if (Settings.Default.user.Length == 0)
            {
                Settings.Default.user = ThisAddIn.GetSmtpAddress(oApp.Session.CurrentUser.AddressEntry);
            }
            login.Text = Settings.Default.user;
            Settings.Default.Save();
            // The password is never prefilled and must be typed for every login.
            password.Text = "";
            serverurl.Text = Settings.Default.serverurl;

            // A ClickOnce network-deployed install shows the deployment version; otherwise the
            // assembly version is shown.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                Version ver = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion;
                version.Text = string.Format("{0}.{1}.{2}.{3}", ver.Major, ver.Minor, ver.Build, ver.Revision);
            }
            else
            {
                version.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        private void Init()
        {
            log.Info("Init");
            LoginLabel.Text = Resources.Resources.LoginLabel;
            PasswordLabel.Text = Resources.Resources.PasswordLabel;
            ServerLabel.Text = Resources.Resources.ServerLabel;
            // Handlers are attached here, once per form instance.
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            testresult.Text = Resources.Resources.LoginDefaultText;
            showLogFile.Click += new System.EventHandler(this.showLogFile_Click);
            showLogFile.Text = Resources.Resources.ShowLoginText;

            UpdateButtonState();
        }
        private void UpdateButtonState()
        {
            log.Info("UpdateButtonState");
            // Logged out, the fields are editable and the button reads login. Logged in, the
            // fields are locked and the button reads logout.
            if (!Globals.ThisAddIn.isLoggedIn())
            {
                loginButton.Text = Resources.Resources.LoginButton;
                login.Enabled = true;
                password.Enabled = true;
                serverurl.Enabled = true;
            }

            else
            {
                loginButton.Text = Resources.Resources.LogoutButton;
                login.Enabled = false;
                password.Enabled = false;
                serverurl.Enabled = false;
            }
        }
        private void loginButton_Click(object sender, EventArgs e)
        {
            log.Info("loginButton_Click");
            if (!Globals.ThisAddIn.isLoggedIn())
            {

                try
                {
                    // A false return and a thrown exception are reported differently; for an
                    // exception, its message is appended to the result text.
                    if (Globals.ThisAddIn.Login(serverurl.Text, login.Text, password.Text))
                    {
                        testresult.Text = Resources.Resources.SettingsSuccessfulLogin;

                        // User and server URL are saved only after a successful login, so a failed
                        // attempt leaves the stored values unchanged.
                        Settings.Default.user = login.Text;
                        Settings.Default.serverurl = serverurl.Text;
                        Settings.Default.Save();

                    }
                    else
                    {
                        testresult.Text = Resources.Resources.SettingsUnsuccessfulLogin;
                    }
                }
                catch (System.Exception exc)
                {
                    testresult.Text = Resources.Resources.SettingsUnsuccessfulLoginWithException + exc.Message;
                }
            }

            else
            {
                Globals.ThisAddIn.Logout();
                // The fields are reloaded from settings rather than kept as typed.
                login.Text = Settings.Default.user;
                password.Text = "";
                serverurl.Text = Settings.Default.serverurl;
            }

            // Both this form and the ribbon refresh whichever branch ran, including after a failed
            // login.
            UpdateButtonState();
            _fenlezoRibbon.UpdateButtonState();

        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            log.Info("Cancel_Click");
            _fenlezoRibbon.UpdateButtonState();
            this.Close();
        }

        private void SettingsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.Info("SettingsForm_FormClosed");
            // Closing the form by any means refreshes the ribbon, so its buttons match the state
            // this form left.
            _fenlezoRibbon.UpdateButtonState();
        }


        private void showLogFile_Click(object sender, EventArgs e)
        {
            log.Info("showLogFile_Click");
            // Get the file name of the first file appender from this ILog instance:
            FileAppender fileAppender = ((Hierarchy)LogManager.GetRepository()).Root.Appenders.OfType<FileAppender>().FirstOrDefault();
            // With no file appender the name is empty, and Notepad opens without a file.
            string filename = (fileAppender != null) ? fileAppender.File : string.Empty;
            log.Info("showLogFile_Click: using file: " + filename);

            Process.Start("notepad.exe", filename);
        }
    }
}
