using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using ApmdbLib.Communication;
using SyncServer;

namespace ApmdbLib.Tests
{
    /// <summary>
    /// Starts the sync server stand-in in-process on a free loopback port.
    /// </summary>
    public class StandInServerFixture : IDisposable
    {
        public readonly StandInServer Server;
        public readonly System.Uri Url;

        public StandInServerFixture()
        {
            // Binding to port 0 makes the OS choose an unused port; the probe is stopped again so
            // the server can bind that same port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = new System.Uri("http://127.0.0.1:" + port + "/");
            Server = new StandInServer(Url.ToString());
            Server.Start();
        }

        public UserAccount Account(string userName, string password)
        {
            // Every account built here targets the fixture's Url, so all tests share one server.
            return new UserAccount(userName, password, new ServerSettings(Url, 2.0f, TimeSpan.FromSeconds(10)));
        }

        public UserAccount CreatedAccount(string password = "secret")
        {
            // The GUID in "N" form is 32 hex digits with no hyphens, so each call gets a distinct
            // user name and tests don't collide on the shared server.
            UserAccount account = Account("user-" + Guid.NewGuid().ToString("N"), password);
            account.Create(account.UserName + "@example.org");
            return account;
        }

        public string MailedText(UserAccount account, string pattern)
        {
            // Last throws if no mail went to that address; if the pattern doesn't match, Value is
            // an empty string.
            return Regex.Match(Server.Mails.Last(m => m.To == account.UserName + "@example.org").Text, pattern).Value;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
