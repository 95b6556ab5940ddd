using System;
using System.Collections.Generic;
using System.Linq;
using Help;
using Xunit;

namespace ApmdbLib.Tests
{
    public class ServerPasswordSafeTests : IClassFixture<StandInServerFixture>
    {
        private readonly StandInServerFixture _server;

        public ServerPasswordSafeTests(StandInServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// User and category are filled in so that the test can check that they survive the trip to
        /// the server. The sync id comes from the current UTC ticks.
        /// </summary>
        private static ServerPassword NewPassword(string title)
        {
            return new ServerPassword(Guid.NewGuid().ToString(), new ServerUser("user", "a@example.org", "alice"), "secret", title, null,
                null, new ServerCategory("category", "Work"), null, NistDateTimeHelper.Now.Ticks.ToString());
        }

        [Fact]
        public void PasswordsAreAddedUpdatedListedAndDeleted()
        {
            UserAccount account = _server.CreatedAccount();
            var safe = new ServerPasswordSafe("safe", "Private", "hash", 1, account, "1");
            account.AddOrUpdateSafe(safe);

            ServerPassword mail = NewPassword("Mail");
            ServerPassword bank = NewPassword("Bank");
            Assert.True(safe.AddOrUpdatePassword(mail));
            Assert.True(safe.AddOrUpdatePassword(bank));
            mail.Title = "Mail account";
            // The sync id is raised by one along with the title. The assertion on the short
            // passwords later expects the server to hold exactly this value.
            mail.SyncId = (long.Parse(mail.SyncId) + 1).ToString();
            Assert.True(safe.AddOrUpdatePassword(mail));
            // The bank title changes but its sync id does not. The call still returns true, yet
            // the server copy is later read back as "Bank", so such an edit is not uploaded.
            bank.Title = "Not sent without a new sync id";
            Assert.True(safe.AddOrUpdatePassword(bank));

            IList<ServerShortPassword> shortPasswords = safe.ShortPasswords;
            // Two entries, not three, show that the second call for mail replaced its entry
            // instead of adding one.
            Assert.Equal(2, shortPasswords.Count);
            Assert.Equal(long.Parse(mail.SyncId), shortPasswords.Single(s => s.Uuid == mail.Uuid).SyncId);

            ServerPasswordSafe stored = _server.Account(account.UserName, "secret").PasswordSafes.Single();
            // The stored safe's sync id is expected to equal the sync id of the last uploaded
            // entry.
            Assert.Equal(mail.SyncId, stored.SyncId);
            ServerPassword fullBank = stored.GetFullPassword(shortPasswords.Single(s => s.Uuid == bank.Uuid));
            Assert.Equal("Bank", fullBank.Title);
            Assert.Equal("Work", fullBank.Category.Title);
            Assert.Equal("Bank", safe.GetFullPassword(shortPasswords.Single(s => s.Uuid == bank.Uuid)).Title);
            // The titles are sorted before comparing, so the assertion does not depend on the
            // order in which the server lists entries.
            Assert.Equal(new[] { "Bank", "Mail account" }, stored.Passwords.Select(p => p.Title).OrderBy(t => t));

            Assert.True(safe.DeletePassword(bank));
            Assert.Equal(mail.Uuid, safe.ShortPasswords.Single().Uuid);
        }

        [Fact]
        public void ASafeTheServerDoesNotHoldAnswersFalseAndNull()
        {
            // This safe is never passed to AddOrUpdateSafe, so the server does not know its uuid.
            var safe = new ServerPasswordSafe("unknown-safe", "Private", "hash", 1, _server.CreatedAccount(), "1");
            Assert.False(safe.AddOrUpdatePassword(NewPassword("Mail")));
            Assert.Null(safe.GetFullPassword(new ServerShortPassword("entry", "1")));
        }
    }
}
