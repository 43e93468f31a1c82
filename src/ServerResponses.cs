/*
 * Data shapes for people in server replies. Participant holds the name and e-mail fields filled
 * from a Meeting's participants and owner, while Owner declares no properties.
 */
namespace OutlookAddIn4
{
    using log4net;
    using System.Reflection;

    public class Owner
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }

    public class Participant
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
    }
}
