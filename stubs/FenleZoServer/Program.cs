// Stand-in for the FenleZo server: its REST API (/api/login, /api/meeting..., /api/meetings) on HttpListener,
// with the accounts given on the command line and the meetings in memory.
//   mono FenleZoServer.exe <url prefix, such as http://127.0.0.1:5000/> <email:password> [<email:password> ...]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;

namespace FenleZoServer
{
    public class Server
    {
        readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
        readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
        readonly Dictionary<long, Dictionary<string, object>> meetings = new Dictionary<long, Dictionary<string, object>>();
        readonly HttpListener listener = new HttpListener();
        long nextId = 10001;

        public Server(string prefix, IEnumerable<string> accounts)
        {
            foreach (string account in accounts)
            {
                int colon = account.IndexOf(':');
                passwords[account.Substring(0, colon)] = account.Substring(colon + 1);
            }
            listener.Prefixes.Add(prefix);
        }

        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: FenleZoServer.exe <url prefix> <email:password> [<email:password> ...]");
                return;
            }
            Server server = new Server(args[0], args.Skip(1));
            server.listener.Start();
            Console.WriteLine("FenleZo server stand-in listening on " + args[0]);
            server.Serve();
        }

        public void Start()
        {
            listener.Start();
            new System.Threading.Thread(Serve) { IsBackground = true }.Start();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                object answer = null;
                try
                {
                    status = Handle(context, out answer);
                }
                catch (Exception ex)
                {
                    status = 400;
                    answer = new Dictionary<string, object> { { "error", ex.Message } };
                }
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + status);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                using (StreamWriter writer = new StreamWriter(context.Response.OutputStream))
                {
                    writer.Write(new JavaScriptSerializer().Serialize(answer ?? new Dictionary<string, object>()));
                }
            }
        }

        int Handle(HttpListenerContext context, out object answer)
        {
            answer = null;
            string method = context.Request.HttpMethod;
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            NameValueCollection form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());

            if (method == "POST" && path == "/api/login")
            {
                string email = form["email"] ?? "";
                string token;
                bool byPassword = form["password"] != null && passwords.ContainsKey(email) && passwords[email] == form["password"];
                bool byToken = form["token"] != null && tokens.TryGetValue(form["token"], out token) && token == email;
                if (!byPassword && !byToken) return 403;
                string newToken = Guid.NewGuid().ToString("N");
                string session = Guid.NewGuid().ToString("N");
                tokens[newToken] = email;
                sessions[session] = email;
                context.Response.Headers.Add("Set-Cookie", "JSESSIONID=" + session + "; Path=/");
                answer = new Dictionary<string, object> { { "loginToken", newToken } };
                return 200;
            }

            Cookie cookie = context.Request.Cookies["JSESSIONID"];
            string user;
            if (cookie == null || !sessions.TryGetValue(cookie.Value, out user)) return 401;

            if (method == "GET" && path == "/api/meetings")
            {
                answer = meetings.Values.Where(m => Owner(m) == user || ((List<object>)m["participants"]).Any(p => Email(p) == user)).ToList();
                return 200;
            }

            Match match = Regex.Match(path, @"^/api/meeting(?:/(\d+))?(/follow-up)?$");
            if (!match.Success) return 404;
            if (!match.Groups[1].Success)
            {
                if (method != "POST") return 405;
                answer = Save(new Dictionary<string, object> { { "id", nextId++ }, { "owner", Person(user) } }, form);
                return 200;
            }

            Dictionary<string, object> meeting;
            if (!meetings.TryGetValue(long.Parse(match.Groups[1].Value), out meeting)) return 404;
            if (match.Groups[2].Success)
            {
                Dictionary<string, object> followUp = Save(new Dictionary<string, object> { { "id", nextId++ }, { "owner", Person(user) }, { "followUpOf", meeting["id"] } }, form);
                foreach (string key in new[] { "title", "invitationText", "date", "duration", "location", "participants" })
                {
                    if (form[key] == null) followUp[key] = meeting[key];
                }
                answer = followUp;
                return 200;
            }
            if (method == "GET")
            {
                answer = meeting;
                return 200;
            }
            if (Owner(meeting) != user) return 403;
            if (method == "DELETE")
            {
                meetings.Remove((long)meeting["id"]);
                return 200;
            }
            answer = Save(meeting, form);
            return 200;
        }

        Dictionary<string, object> Save(Dictionary<string, object> meeting, NameValueCollection form)
        {
            foreach (string key in new[] { "title", "invitationText", "location", "globalAppointmentId" })
            {
                if (form[key] != null || !meeting.ContainsKey(key)) meeting[key] = form[key];
            }
            if (form["duration"] != null || !meeting.ContainsKey("duration")) meeting["duration"] = int.Parse(form["duration"] ?? "60");
            if (form["date"] != null || !meeting.ContainsKey("date"))
            {
                DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(long.Parse(form["date"] ?? "0"));
                meeting["date"] = date.ToString("yyyy-MM-dd'T'HH:mm:ss'+0000'", System.Globalization.CultureInfo.InvariantCulture);
            }
            if (form["participants"] != null || !meeting.ContainsKey("participants"))
            {
                meeting["participants"] = (form["participants"] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(Person).ToList<object>();
            }
            meetings[(long)meeting["id"]] = meeting;
            return meeting;
        }

        static Dictionary<string, object> Person(string email)
        {
            string[] names = email.Split('@')[0].Split(new[] { '.' }, 2);
            return new Dictionary<string, object> { { "firstName", names[0] }, { "lastName", names.Length > 1 ? names[1] : "" }, { "email", email } };
        }

        static string Email(object person) { return (string)((Dictionary<string, object>)person)["email"]; }

        static string Owner(Dictionary<string, object> meeting) { return Email(meeting["owner"]); }
    }
}
