// Stand-in for Outlook as the host program: loads the add-in by path as VSTO does, then reads commands, one a
// line, that stand for what an Outlook user does, and says what each did.
//   mono Outlook.exe <path to OutlookAddIn4.dll> <user email>
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace OutlookStandIn
{
    public class Host : IServiceProvider
    {
        public readonly OutlookSession Session;
        OutlookAddInBase addIn;
        AppointmentItemClass selected;

        public Host(string userEmail)
        {
            Session = new OutlookSession(userEmail);
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(Application) ? new ApplicationClass() : null;
        }

        public void Load(Assembly addInAssembly)
        {
            addIn = OutlookAddInBase.Load(addInAssembly, this);
        }

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Outlook.exe <path to OutlookAddIn4.dll> <user email>");
                return;
            }
            Host host = new Host(args[1]);
            host.Load(Assembly.LoadFrom(args[0]));
            Console.WriteLine("Outlook stand-in: " + args[1] + " is logged in; type commands (quit to end)");
            string line;
            while ((line = Console.ReadLine()) != null && host.Execute(line))
            {
            }
        }

        /// <summary>Runs one command line; false after quit.</summary>
        public bool Execute(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1] : "";
            try
            {
                switch (words[0])
                {
                    case "new":
                        DateTime start = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
                        AppointmentItemClass item = new AppointmentItemClass(Session, argument, start, 60);
                        Session.Calendar.Add(item);
                        Select(item);
                        Console.WriteLine("created and selected " + Describe(item));
                        break;
                    case "list":
                        for (int i = 0; i < Session.Calendar.List.Count; i++)
                        {
                            AppointmentItemClass appointment = Session.Calendar.List[i];
                            Console.WriteLine((i + 1) + " " + Describe(appointment));
                            for (int k = 0; appointment.Pattern != null && k < appointment.Pattern.Occurrences.Count; k++)
                            {
                                Console.WriteLine("  " + (i + 1) + "." + (k + 1) + " " + Describe(appointment.Pattern.Occurrences[k]));
                            }
                        }
                        break;
                    case "select":
                        int[] index = argument.Split('.').Select(int.Parse).ToArray();
                        AppointmentItemClass toSelect = Session.Calendar.List[index[0] - 1];
                        Select(index.Length > 1 ? toSelect.Pattern.Occurrences[index[1] - 1] : toSelect);
                        Console.WriteLine("selected " + Describe(selected));
                        break;
                    case "open":
                        Session.Open(selected);
                        Console.WriteLine("opened " + Describe(selected));
                        break;
                    case "set":
                        SetField(argument);
                        Console.WriteLine("set " + Describe(selected));
                        break;
                    case "save":
                        selected.Save();
                        Console.WriteLine("saved " + Describe(selected));
                        break;
                    case "delete":
                        Session.Delete(selected);
                        Console.WriteLine("deleted " + Describe(selected));
                        selected = null;
                        break;
                    case "show":
                        Console.WriteLine(Describe(selected));
                        Console.WriteLine("Location: " + selected.Location);
                        Console.WriteLine("Recipients: " + string.Join(";", selected.Recipients.Cast<Recipient>().Select(r => r.Address)));
                        Console.WriteLine("Hyperlinks: " + string.Join(" ", selected.Hyperlinks.Select(h => h.Address + "#" + h.SubAddress)));
                        Console.WriteLine("Body:");
                        Console.WriteLine(selected.Body);
                        break;
                    case "ribbon":
                        foreach (RibbonButton button in Buttons())
                        {
                            Console.WriteLine(button.Label + (button.Enabled ? " (enabled)" : " (disabled)"));
                        }
                        break;
                    case "click":
                        RibbonButton clicked = Buttons().First(b => b.Label == argument);
                        Console.WriteLine("clicking " + clicked.Label);
                        clicked.PerformClick();
                        break;
                    case "view":
                        Session.Explorer.Switch();
                        Console.WriteLine("switched to the " + Session.Explorer.Name + " view");
                        break;
                    case "quit":
                        // Raises the add-in's Shutdown event, whereas Outlook by default shuts
                        // down without raising it for add-ins.
                        addIn.Quit();
                        return false;
                    default:
                        Console.WriteLine("commands: new <subject>, list, select <n>[.<m>], open, set <subject|start|duration|location|body|recipients|recurrence> <value>, save, delete, show, ribbon, click <label>, view, quit");
                        break;
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
            }
            return true;
        }

        void Select(AppointmentItemClass item)
        {
            selected = item;
            Session.Explorer.Select(item);
        }

        void SetField(string argument)
        {
            string[] words = argument.Split(new[] { ' ' }, 2);
            string value = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "subject": selected.Subject = value; break;
                case "start": selected.Start = DateTime.ParseExact(value, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture); break;
                case "duration": selected.Duration = int.Parse(value); break;
                case "location": selected.Location = value; break;
                case "body": selected.Body = value.Replace("\\n", "\n"); break;
                case "recipients": selected.SetRecipients(value); break;
                case "recurrence":
                    if (value == "none") selected.ClearRecurrencePattern();
                    else selected.SetRecurrence(int.Parse(value.Replace("daily", "").Trim()));
                    break;
                default: throw new ArgumentException("unknown field " + words[0]);
            }
        }

        static System.Collections.Generic.IEnumerable<RibbonButton> Buttons()
        {
            return RibbonBase.Ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).SelectMany(g => g.Items);
        }

        static string Describe(AppointmentItemClass item)
        {
            return item == null ? "nothing" : "\"" + item.Subject + "\" " + item.Start.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture)
                + " " + item.Duration + " min" + (item.IsRecurring ? " (" + item.RecurrenceState + ")" : "");
        }
    }
}
