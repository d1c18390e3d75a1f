using System;
using System.Net;

namespace TinyCommand
{
    /// <summary>
    /// The WebClient of the update check. The check runs while the main window is being built, so
    /// a server that does not answer must not hold the start up for long.
    /// </summary>
    public class WebClientEx : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = 5000;
            return request;
        }
    }
}
