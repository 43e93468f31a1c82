using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using OutlookAddIn4.Properties;
using OutlookStandIn;
using Xunit;

namespace OutlookAddIn4.Tests
{
    /// <summary>
    /// The FenleZo server stand-in on a free loopback port, and the Outlook stand-in with the add-in started once per
    /// process (Globals takes one ThisAddIn), logged in as alice with a saved token, as a user has it.
    /// </summary>
    static class TestOutlook
    {
        public const string Alice = "alice@example.org";
        public const string Bob = "bob@example.org";
        public static readonly string ServerUrl;
        public static readonly Host Host;
        public static readonly string TokenBeforeStart;
        /// <summary>
        /// Field initializers run before the static constructor logs in. Restoring these at process
        /// exit keeps the user's own settings.
        /// </summary>
        static readonly string[] savedSettings = { Settings.Default.user, Settings.Default.token, Settings.Default.serverurl };

        static TestOutlook()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped before the
            // server binds that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            ServerUrl = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            new FenleZoServer.Server(ServerUrl + "/", new[] { Alice + ":secret", Bob + ":pw" }).Start();

            // Logging in saves alice's token to Settings, and the add-in loaded below starts from
            // it.
            new FenleZoAPI(Alice, ServerUrl, Alice, "secret");
            Settings.Default.serverurl = ServerUrl;
            // Kept so a test can check that starting the add-in replaced the token.
            TokenBeforeStart = Settings.Default.token;
            Host = new Host(Alice);
            Host.Load(typeof(ThisAddIn).Assembly);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => RestoreSettings(savedSettings);
        }

        public static ThisAddIn AddIn { get { return Globals.ThisAddIn; } }

        public static string[] SaveSettings() { return new[] { Settings.Default.user, Settings.Default.token, Settings.Default.serverurl }; }

        public static void RestoreSettings(string[] settings)
        {
            Settings.Default.user = settings[0];
            Settings.Default.token = settings[1];
            Settings.Default.serverurl = settings[2];
            Settings.Default.Save();
        }

        /// <summary>Types the commands into the host and returns what it said.</summary>
        public static string Run(params string[] commands)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                foreach (string command in commands) Host.Execute(command);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        /// <summary>Runs the commands and answers the first message box they show; returns its text, null when none showed.</summary>
        public static string Answer(DialogResult result, params string[] commands)
        {
            return Answer(result, () => Run(commands));
        }

        public static string Answer(DialogResult result, Action action)
        {
            return Answer(new[] { result }, action).FirstOrDefault();
        }

        /// <summary>Answers the message boxes that the action shows, in turn, the last answer for any further; returns their texts.</summary>
        public static List<string> Answer(DialogResult[] results, Action action)
        {
            List<string> shown = new List<string>();
            OnDialog("MessageBoxForm", box =>
            {
                // The host's message box keeps its text in the private field msgbox_text, read
                // here by reflection.
                shown.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                // Answers follow results in order and then repeat the last one. For example, with
                // {Yes, OK}, box 1 gets Yes and boxes 2 and 3 get OK.
                box.DialogResult = results[Math.Min(shown.Count, results.Length) - 1];
            }, action);
            return shown;
        }

        /// <summary>Runs the action and hands each dialog of that type that it opens to the user.</summary>
        public static void OnDialog(string type, Action<Form> user, Action action)
        {
            List<Form> handled = new List<Form>();
            // A WinForms timer ticks on the UI thread, so it still fires while the action's modal
            // dialog pumps messages. Every 50 ms it looks for a new dialog of the type.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == type && !handled.Contains(f));
                if (dialog == null) return;
                // Recorded before handing over, so a dialog still open at the next tick is not
                // handled twice.
                handled.Add(dialog);
                user(dialog);
            };
            timer.Start();
            action();
            // Dialogs opened after the action returns are not handled.
            timer.Dispose();
        }

        /// <summary>Logs the add-in in as the given account, as the settings dialog does.</summary>
        public static void Login(string email, string password)
        {
            // Logs out first so the new account replaces the current one.
            if (AddIn.isLoggedIn()) AddIn.Logout();
            Assert.True(AddIn.Login(ServerUrl, email, password));
            Settings.Default.serverurl = ServerUrl;
        }

        public static FenleZoAPI Api(string email, string password)
        {
            // The FenleZoAPI constructor saves its login to Settings. Restoring afterwards leaves
            // the add-in's saved login as it was.
            string[] settings = SaveSettings();
            FenleZoAPI api = new FenleZoAPI(email, ServerUrl, email, password);
            RestoreSettings(settings);
            return api;
        }

        public static long LinkedMeetingId()
        {
            string body = AddIn.getCurrentAppointmentItem().Body;
            string marker = "MeetingApp.html#meeting;id=";
            int index = body.IndexOf(marker);
            // Reads the digits after the marker, and gives 0 when the body holds no link. For
            // example, "#meeting;id=42\nAgenda" gives 42.
            return index < 0 ? 0 : long.Parse(new string(body.Substring(index + marker.Length).TakeWhile(char.IsDigit).ToArray()));
        }
    }
}
