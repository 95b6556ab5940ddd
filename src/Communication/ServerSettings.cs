/*
 * Immutable bundle of the server URL, client version and timeout, matching the url, clientVersion
 * and timeout arguments of Query.Send.
 */
using System;

namespace ApmdbLib.Communication
{
    public class ServerSettings
    {
        public System.Uri Url { get; private set; }

        public float ClientVersion { get; private set; }

        public TimeSpan TimeOut { get; private set; }

        public ServerSettings(System.Uri url, float clientVersion, TimeSpan timeOut)
        {
            Url = url;
            ClientVersion = clientVersion;
            TimeOut = timeOut;
        }
    }
}
