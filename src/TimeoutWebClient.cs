using System;
using System.Net;

namespace ImageEditor
{
    // A WebClient whose requests give up after TimeOut milliseconds. Its base address comes from the
    // UpdateAdresse setting (empty by default), so that the update check can be pointed at a server.
    public class TimeoutWebClient : WebClient
    {
        public int TimeOut = 100000;

        public TimeoutWebClient()
        {
            if (PassbildPro.Properties.Settings.Default.UpdateAdresse != "")
                BaseAddress = PassbildPro.Properties.Settings.Default.UpdateAdresse;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = TimeOut;
            return request;
        }
    }
}
