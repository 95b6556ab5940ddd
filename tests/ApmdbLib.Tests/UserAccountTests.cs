using System;
using System.Net;
using System.Net.Http;
using System.Linq;
using System.Xml.Serialization;
using ApmdbLib.Communication;
using SafeLib;
using Xunit;

namespace ApmdbLib.Tests
{
    public class UserAccountTests : IClassFixture<StandInServerFixture>
    {
        private readonly StandInServerFixture _server;

        public UserAccountTests(StandInServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void CreatedAccountAwaitsTheMailedLinkAndTakesItsName()
        {
            // A fixed name, so within one fixture this test can pass only once, because the Create
            // with the same name further down must fail.
            UserAccount account = _server.Account("user-create", "secret");
            Assert.True(account.Create("create@example.org"));
            Assert.True(account.Exists);
            Assert.True(account.AuthentificationCorrect);
            Assert.True(account.EmailAuthentificationExpeced);
            Assert.Equal("create@example.org", account.Email);

            // The link is the second space-separated word of the mail; fetching it is what clears
            // EmailAuthentificationExpeced for a newly built account.
            string link = _server.Server.Mails.Last(m => m.To == "create@example.org").Text.Split(' ')[1];
            using (var client = new HttpClient())
            {
                client.GetStringAsync(link).Wait();
            }
            Assert.False(_server.Account("user-create", "secret").EmailAuthentificationExpeced);

            // Creating an existing name fails even with a different password and email.
            Assert.False(_server.Account("user-create", "other").Create("other@example.org"));
        }

        [Fact]
        public void WrongPasswordAndUnknownUserDoNotSignIn()
        {
            UserAccount wrongPassword = _server.Account(_server.CreatedAccount().UserName, "wrong");
            Assert.True(wrongPassword.Exists);
            Assert.False(wrongPassword.AuthentificationCorrect);

            UserAccount unknown = _server.Account("user-unknown", "secret");
            Assert.False(unknown.Exists);
            Assert.False(unknown.AuthentificationCorrect);
        }

        [Fact]
        public void UpdateSetsPasswordAndEmailAndFailsForARefusedEmail()
        {
            UserAccount account = _server.CreatedAccount();
            Assert.True(account.Update("new-secret", "changed@example.org"));

            UserAccount updated = _server.Account(account.UserName, "new-secret");
            Assert.True(updated.AuthentificationCorrect);
            Assert.Equal("changed@example.org", updated.Email);

            // An email without "@" is refused; Update returns false and the stored email stays
            // unchanged.
            Assert.False(updated.Update(null, "no-at-sign"));
            Assert.Equal("changed@example.org", updated.Email);
        }

        [Fact]
        public void DeleteSignsInWithTheHashOrThePlainPassword()
        {
            // The account's password is the hash string itself; Delete given a Password object
            // succeeds for the matching plain text and fails for another.
            UserAccount hashed = _server.CreatedAccount(new Password("hashed").GetHashValue());
            Assert.False(hashed.Delete(new Password("wrong")));
            Assert.True(hashed.Delete(new Password("hashed")));
            Assert.False(hashed.Exists);

            UserAccount plain = _server.CreatedAccount();
            Assert.True(plain.Delete("secret"));
            Assert.False(plain.Exists);
        }

        [Fact]
        public void MailedPinSetsANewPassword()
        {
            UserAccount account = _server.CreatedAccount();
            Assert.Contains(110, account.RequestPasswordChangeEmail());
            // The PIN is the first run of six digits in the latest mail to the account.
            string pin = _server.MailedText(account, @"\d{6}");

            // A wrong PIN is tried before the right one; the fresh sign-in afterwards proves the
            // new password was stored.
            Assert.Contains(112, account.SetNewPassword("new-secret", "wrong"));
            Assert.Contains(111, account.SetNewPassword("new-secret", pin));
            Assert.True(_server.Account(account.UserName, "new-secret").AuthentificationCorrect);
        }

        [Fact]
        public void SafesAreAddedUpdatedAndDeleted()
        {
            UserAccount account = _server.CreatedAccount();
            Assert.Empty(account.PasswordSafes);

            var safe = new ServerPasswordSafe("safe", "Private", "hash", 1, account, "1");
            // The same object is sent twice; Single below shows the second call updated the
            // existing safe instead of adding another.
            Assert.True(account.AddOrUpdateSafe(safe));
            safe.SafeName = "Renamed";
            Assert.True(account.AddOrUpdateSafe(safe));

            ServerPasswordSafe stored = _server.Account(account.UserName, "secret").PasswordSafes.Single();
            Assert.Equal("Renamed", stored.SafeName);
            Assert.Equal(safe.SyncId, stored.SyncId);

            Assert.True(account.DeleteSafe(safe));
            // Deleting an already removed safe returns false.
            Assert.False(account.DeleteSafe(safe));
            Assert.Empty(_server.Account(account.UserName, "secret").PasswordSafes);
        }

        [Fact]
        public void IsServerReachablePingsTheHostOfTheSetting()
        {
            UserAccount account = _server.Account("user-unknown", "secret");
            try
            {
                // Environment variables are process-wide, so the finally block clears this one for
                // other tests; ".invalid" is a reserved top-level domain that never resolves.
                Environment.SetEnvironmentVariable("APMDB_PING_HOST", "127.0.0.1");
                Assert.True(account.IsServerReachable);
                Environment.SetEnvironmentVariable("APMDB_PING_HOST", "no-such-host.invalid");
                Assert.False(account.IsServerReachable);
            }
            finally
            {
                Environment.SetEnvironmentVariable("APMDB_PING_HOST", null);
            }
        }

        [Fact]
        public void EmptyPostGetsTheServersAnswer()
        {
#pragma warning disable SYSLIB0014
            // Suppresses the obsolete warning SYSLIB0014 for WebRequest.Create.
            var request = (HttpWebRequest)WebRequest.Create(_server.Url);
#pragma warning restore SYSLIB0014
            request.Method = "POST";

            // A POST with no body is sent; the XML reply must hold exactly one status entry with
            // responseid 3.
            using (WebResponse response = Query.SendStream(request))
            {
                var answer = (ResponseType)new XmlSerializer(typeof(ResponseType)).Deserialize(response.GetResponseStream());
                Assert.Equal(3, answer.status.Single().responseid);
            }
        }
    }
}
