/*
 * Holds the login reply; the server's token lands in loginToken, which FenleZoAPI then saves to
 * the settings.
 */
namespace OutlookAddIn4
{
    using log4net;
    using System.Reflection;

    public class LoginResponse
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public string loginToken { get; set; }

        public LoginResponse()
        {
        }
    }
}
