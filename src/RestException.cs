/*
 * Exception that keeps the failed RestSharp response, so code catching the ApplicationException
 * from Execute can read status and body from its inner exception.
 */
using System;

using RestSharp;

using log4net;
using System.Reflection;

namespace OutlookAddIn4
{
    public class RestException : Exception
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public RestResponse Response { get; set; }

        public RestException(RestResponse _response)
        {
            log.Info("RestException");
            this.Response = _response;
        }

    }
}
