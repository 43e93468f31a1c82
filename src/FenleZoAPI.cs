/*
 * Wraps a RestSharp client for the meeting server's /api endpoints. A constructor logs in, either
 * with a password or with a token kept in the add-in settings, and writes the returned login token
 * back into those settings. Every typed call goes through Execute<T>, which turns transport errors
 * and any non-200 status into an ApplicationException wrapping a RestException. Meeting create,
 * update and follow-up requests come from two PrepareMeetingRequest overloads that differ only in
 * how the participant list is gathered, and both append the login and the Outlook user's address.
 * The client keeps one cookie container, so requests after login reuse whatever cookies the login
 * reply set.
 */
using RestSharp;
using Microsoft.Office.Interop.Outlook;
using System.Collections.Generic;
using OutlookAddIn4.Properties;
using System.Net;

using System;

using log4net;
using System.Reflection;

namespace OutlookAddIn4
{
    public class FenleZoAPI
    {

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reference point for the millisecond timestamps sent to the server. DateTime subtraction
        /// ignores Kind, so any date subtracted from this value is read as if it were already UTC.
        /// </summary>
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Server root without the /api suffix. It stays null when the parameterless constructor
        /// finds no saved token.
        /// </summary>
        private readonly string _BaseUrl;
        private readonly string _token;
        /// <summary>
        /// Created only by a login path, and every request method depends on it. Relative resources
        /// resolve against _BaseUrl + "/api". The parameterless constructor leaves it null when no
        /// token is saved.
        /// </summary>
        private RestClient _client;
        /// <summary>
        /// _login is the account name sent to the server, and _emailOutlookUser is the Outlook
        /// user's address. PrepareMeetingRequest adds both to every participant list it builds.
        /// </summary>
        public string _login { get; set; }
        public string _emailOutlookUser { get; set; }

        public string getServerUrl()
        {
            log.Info("getServerUrl");
            log.Info("returns: " + _BaseUrl);
            return this._BaseUrl;
        }
        public static long GetCurrentUnixTimestampMillis()
        {
            log.Info("GetCurrentUnixTimestampMillis");
            // Example: one second after the epoch gives 1000.
            return (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;
        }

        /// <summary>
        /// Construct and login using saved credentials
        /// </summary>
        public FenleZoAPI()
        {
            log.Info("FenleZoAPI");

            // An empty saved user falls back to the SMTP address of the current Outlook session
            // user.
            if (Settings.Default.user == "")
            {
                _login = ThisAddIn.GetSmtpAddress(Globals.ThisAddIn.Application.Session.CurrentUser.AddressEntry);
            }
            else
            {
                _login = Settings.Default.user;
            }


            // A non-empty saved token lets the session be renewed without a password. Otherwise
            // nothing is sent, no client is built, and IsLoggedIn reports the stored token's
            // state.
            _token = Settings.Default.token;
            if (_token != null && _token != "")
            {

                // The address chosen above is kept as the Outlook user before _login is
                // overwritten with the saved user name.
                _emailOutlookUser = _login;
                _BaseUrl = Settings.Default.serverurl;
                _login = Settings.Default.user;



                RestClientOptions options = new RestClientOptions(_BaseUrl + "/api");
                // Each instance gets its own cookie container, so cookies from the login reply are
                // sent on later requests.
                options.CookieContainer = new System.Net.CookieContainer();
                _client = new RestClient(options);

                // Token login posts email and token as form fields with a 5-second timeout. Any
                // failure throws out of the constructor through Execute.
                RestRequest request = new RestRequest("login", Method.Post);
                request.AddParameter("keepLoggedIn", "on", ParameterType.GetOrPost);
                request.AddParameter("email", _login, ParameterType.GetOrPost);
                request.AddParameter("token", _token, ParameterType.GetOrPost);

                LoginResponse response = this.Execute<LoginResponse>(request, 5000);

                // The token returned by the server replaces the saved one, so the next start-up
                // presents the latest value.
                _token = response.loginToken;
                Settings.Default.token = _token;
                Settings.Default.Save();

            }
        }

        public string getLogin()
        {
            log.Info("getLogin");
            return _login;
        }
        public FenleZoAPI(string emailOutlookUser) : this()
        {
            log.Info("FenleZoAPI with emailOutlookUser");
        }

        public void Logout()
        {
            log.Info("Logout");
            // Clears only the persisted credentials. This instance keeps its token and client, so
            // its own IsLoggedIn result is unchanged.
            Settings.Default.user = "";
            Settings.Default.token = "";
            Settings.Default.Save();
        }

        public FenleZoAPI(string emailOutlookUser, string serverurl, string login, string password)
        {
            log.Info("emailOutlookUser:" + emailOutlookUser + ", serverurl: " + serverurl + ", " + login + ", password: xxx");


            _emailOutlookUser = emailOutlookUser;
            _login = login;


            _BaseUrl = serverurl;
            RestClientOptions options = new RestClientOptions(_BaseUrl + "/api");
            options.CookieContainer = new System.Net.CookieContainer();
            _client = new RestClient(options);



            // A null password skips the login and leaves _token null, so IsLoggedIn returns false.
            // The client is still built for later calls.
            if (password != null)
            {

                RestRequest request = new RestRequest("login", Method.Post);
                request.AddParameter("email", _login, ParameterType.GetOrPost);
                request.AddParameter("password", password, ParameterType.GetOrPost);
                request.AddParameter("keepLoggedIn", "on", ParameterType.GetOrPost);
                LoginResponse response = this.Execute<LoginResponse>(request, 5000);

                _token = response.loginToken;
                // Only user and token are persisted here; the server URL is not saved by this
                // constructor.
                Settings.Default.user = _login;
                Settings.Default.token = _token;
                Settings.Default.Save();
            }
        }

        public bool IsLoggedIn()
        {
            log.Info("IsLoggedIn");
            // Only checks that a token is held in memory. No request is made to confirm that the
            // server still accepts it.
            if (_token == null || _token == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// The default timeout is 100000 ms, and the login calls pass 5000. A transport failure
        /// (non-null ErrorMessage) is checked first, then any status other than 200 OK, so 201 or
        /// 204 also throws. Both paths throw ApplicationException with the localized message and a
        /// RestException holding the raw response. On success the deserialized body is returned.
        /// </summary>
        public T Execute<T>(RestRequest request, int timeout = 100000) where T : new()
        {
            log.Info("Execute<T>");
            log.Info(request);
            request.Timeout = timeout;

            var response = _client.Execute<T>(request);

            if (response.ErrorMessage != null)
            {
                log.Error(Resources.Resources.CommunicationError + "\n" + response.ErrorMessage);
                throw new ApplicationException(Resources.Resources.CommunicationError + "\n" + response.ErrorMessage, new RestException(response));
            }

            if (response.StatusCode != HttpStatusCode.OK)
            {
                log.Error("Execute<T>: response.StatusCode: >" + response.StatusCode.ToString() + "<");
                throw new ApplicationException(Resources.Resources.CommunicationErrorHttp + "\n" + response.StatusCode.ToString(), new RestException(response));
            }

            return response.Data;
        }


        public Meeting GetMeeting(long meetingId)
        {
            log.Info("GetMeeting");
            log.Info("meetingId:" + meetingId.ToString());
            RestRequest request = new RestRequest("/meeting/" + meetingId.ToString(), Method.Get);
            return Execute<Meeting>(request);
        }

        /// <summary>
        /// Any exception, including a timeout or a network error, yields false, so false does not
        /// prove that the meeting is missing on the server.
        /// </summary>
        public bool ExistsMeeting(long meetingId)
        {
            log.Info("ExistsMeeting");
            log.Info("meetingId:" + meetingId.ToString());

            try
            {
                RestRequest request = new RestRequest("/meeting/" + meetingId.ToString(), Method.Get);
                Execute<Meeting>(request);
                return true;
            }
            catch (System.Exception e)
            {
                log.Error(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the form POST for creating, updating or following up a meeting, taking
        /// participants as a ';'-separated string.
        /// </summary>
        private RestRequest PrepareMeetingRequest(long meetingId, string uid, string title, string invitationText, DateTime date, int duration, string location, string participants, bool isFollowup)
        {
            log.Info("PrepareMeetingRequest 1");
            log.Info("meetingId: " + meetingId.ToString() + ", uid:" + uid + ", title:" + title + ", invitationText:" + invitationText + ", date: " + date.ToString() + ", duration: " + duration.ToString() + ", location:" + location + ", participants:" + participants + ", isFollowup:" + isFollowup.ToString());

            RestRequest request;

            // An id of -1 selects creation. Any other id targets that meeting, and isFollowup
            // switches to its follow-up endpoint with followUpAllItems set.
            if (meetingId == -1)
            {
                request = new RestRequest("/meeting", Method.Post);
            }
            else
            {
                if (!isFollowup)
                {
                    request = new RestRequest("/meeting/" + meetingId.ToString(), Method.Post);
                }
                else
                {
                    request = new RestRequest("/meeting/" + meetingId.ToString() + "/follow-up", Method.Post);
                    request.AddParameter("followUpAllItems", "true", ParameterType.GetOrPost);
                }
            }
            // Null uid, title, invitationText and location are left out of the form, while date
            // and duration are always sent.
            if (uid != null)
            {
                request.AddParameter("globalAppointmentId", uid, ParameterType.GetOrPost);
            }
            if (title != null)
            {
                request.AddParameter("title", title, ParameterType.GetOrPost);
            }

            // Example: 1970-01-02 00:00 gives 86400000.
            long unixTimeStampMillis = (long)(date - UnixEpoch).TotalMilliseconds;
            request.AddParameter("date", unixTimeStampMillis, ParameterType.GetOrPost);

            if (invitationText != null)
            {
                request.AddParameter("invitationText", invitationText, ParameterType.GetOrPost);
            }
            request.AddParameter("duration", duration, ParameterType.GetOrPost);
            if (location != null)
            {
                request.AddParameter("location", location, ParameterType.GetOrPost);
            }

            // The membership test wraps the list in separators. For p = "a@x;b@y;", the string
            // ";a@x;b@y;" contains ";b@y;", so b@y is not added twice. The test matches only
            // entries followed by ';', so each address in the caller's string is expected to end
            // with ';'.
            string p = participants;
            if (!(";" + p).Contains(";" + _login + ";"))
            {
                p = p + _login + ";";
            }
            if (!(";" + p).Contains(";" + _emailOutlookUser + ";"))
            {
                p = p + _emailOutlookUser + ";";
            }
            request.AddParameter("participants", p, ParameterType.GetOrPost);

            return request;
        }

        /// <summary>
        /// Builds the same request as the string overload, but reads participants from an Outlook
        /// Recipients collection.
        /// </summary>
        private RestRequest PrepareMeetingRequest(long meetingId, string uid, string title, string invitationText, DateTime date, int duration, string location, Microsoft.Office.Interop.Outlook.Recipients participants, bool isFollowup)
        {
            log.Info("PrepareMeetingRequest 2");

            RestRequest request;

            if (meetingId == -1)
            {
                request = new RestRequest("/meeting", Method.Post);
            }
            else
            {
                if (!isFollowup)
                {
                    request = new RestRequest("/meeting/" + meetingId.ToString(), Method.Post);
                }
                else
                {
                    request = new RestRequest("/meeting/" + meetingId.ToString() + "/follow-up", Method.Post);
                    request.AddParameter("followUpAllItems", "true", ParameterType.GetOrPost);
                }
            }
            if (uid != null)
            {
                request.AddParameter("globalAppointmentId", uid, ParameterType.GetOrPost);
            }
            if (title != null)
            {
                request.AddParameter("title", title, ParameterType.GetOrPost);
            }

            long unixTimeStampMillis = (long)(date - UnixEpoch).TotalMilliseconds;
            request.AddParameter("date", unixTimeStampMillis, ParameterType.GetOrPost);

            if (invitationText != null)
            {
                request.AddParameter("invitationText", invitationText, ParameterType.GetOrPost);
            }
            request.AddParameter("duration", duration, ParameterType.GetOrPost);
            if (location != null)
            {
                request.AddParameter("location", location, ParameterType.GetOrPost);
            }

            string p = "";
            // The Recipients collection is indexed from 1 to Count inclusive.
            for (int k = 1; k <= participants.Count; k++)
            {
                try
                {
                    // A recipient is kept only if it resolves and its address is not "Unknown".
                    // Each kept recipient is converted to its SMTP address, duplicates are
                    // dropped, and one fixed address is excluded.
                    if (participants[k].Resolve() && !participants[k].Address.Equals("Unknown"))
                    {
                        string address = ThisAddIn.GetSmtpAddress(participants[k]);

                        if (!(";" + p).Contains(";" + address + ";"))
                        {
                            if (address != "assistant@meetings.example")
                            {
                                p = p + address + ";";
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // A failure on any single recipient aborts the whole request with the
                    // address-type message, so a partial participant list is never sent.
                    log.Warn("Addresstype not supported: " + e.Message);
                    throw new ApplicationException(Resources.Resources.AdressTypeNotSupported);
                }
            }

            if (!(";" + p).Contains(";" + _login + ";"))
            {
                p = p + _login + ";";
            }
            if (!(";" + p).Contains(";" + _emailOutlookUser + ";"))
            {
                p = p + _emailOutlookUser + ";";
            }
            request.AddParameter("participants", p, ParameterType.GetOrPost);

            return request;
        }

        /// <summary>
        /// Builds the request from Outlook recipients and sends it through Execute, so errors
        /// surface as ApplicationException.
        /// </summary>
        public Meeting PostMeeting(long meetingId, string uid, string title, string invitationText, DateTime date, int duration, string location, Microsoft.Office.Interop.Outlook.Recipients participants, bool isFollowup)
        {
            log.Info("PostMeeting 1");
            RestRequest request = PrepareMeetingRequest(meetingId, uid, title, invitationText, date, duration, location, participants, isFollowup);

            return Execute<Meeting>(request);
        }

        /// <summary>
        /// Same as the first overload, with isFollowup fixed to false.
        /// </summary>
        public Meeting PostMeeting(long meetingId, string uid, string title, string invitationText, DateTime date, int duration, string location, Microsoft.Office.Interop.Outlook.Recipients participants)
        {
            log.Info("PostMeeting 2");
            RestRequest request = PrepareMeetingRequest(meetingId, uid, title, invitationText, date, duration, location, participants, false);

            return Execute<Meeting>(request);
        }

        /// <summary>
        /// Takes participants as a ';'-terminated string and never sends a follow-up.
        /// </summary>
        public Meeting PostMeeting(long meetingId, string uid, string title, string invitationText, DateTime date, int duration, string location, string participants)
        {
            log.Info("PostMeeting 3");
            RestRequest request = PrepareMeetingRequest(meetingId, uid, title, invitationText, date, duration, location, participants, false);

            return Execute<Meeting>(request);
        }

        public List<Meeting> GetMeetings()
        {
            log.Info("GetMeetings");
            // Sets only Resource, so the request uses RestSharp's default GET method.
            var request = new RestRequest
            {
                Resource = "meetings"
            };

            return Execute<List<Meeting>>(request);
        }

        public bool DeleteMeeting(long id)
        {
            log.Info("DeleteMeeting");
            RestRequest request;

            // suppressNotification=true travels as a query string on the delete.
            string resource = "/meeting/" + id.ToString() + "?suppressNotification=true";

            request = new RestRequest(resource, Method.Delete);

            // Bypasses Execute, so failures come back as false instead of being thrown, and no
            // response body is read.
            var response = _client.Execute(request);
            return response.IsSuccessful;
        }
    }
}
