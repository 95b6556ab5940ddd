/*
 * Unit tests of client-side model objects that need no server. One builds a ServerPassword with a
 * user, a uri carrying an icon, a category and one additional field, then reads it back through
 * its own properties and through IPasswordInformation. The other checks that
 * ServerPasswordSafe.ParseWithoutPasswords URL-escapes the text fields of a local safe.
 */
using System.Linq;
using ApmdbLib;
using SafeLib;
using Xunit;

namespace ApmdbLib.Tests
{
    public class ServerPasswordTests
    {
        [Fact]
        public void PasswordEntryReadsBackDirectlyAndThroughItsInterface()
        {
            var iconUri = new ServerUri("icon-uri", 2, "https://example.org/favicon.ico", null);
            var uri = new ServerUri("uri", 1, "https://example.org", new ServerIcon("icon", "Example", iconUri));
            var password = new ServerPassword("pw", new ServerUser("user", "alice@example.org", "alice"), "secret", "Mail", "",
                uri, new ServerCategory("category", "Work"), new[] { new ServerAdditionalField("field", "PIN", "1234", 0) }, "42");

            Assert.Equal("secret", password.Password);
            Assert.Equal("alice", password.UserName.ToString());
            Assert.Equal("https://example.org", password.Name.ToString());
            Assert.Equal("Work", password.CategoryName);
            Assert.Equal("1234", password.AdditionalFields.Single().Content);
            // The comment argument was "", which reads back as a null Comment while
            // EncryptedComment keeps the empty string.
            Assert.Null(password.Comment);
            Assert.Equal("", password.EncryptedComment);

            IPasswordInformation information = password;
            Assert.Equal("secret", information.Password.GetString());
            // The sync id given as the text "42" is read through the interface as the long 42.
            Assert.Equal(42L, information.SyncId);
            Assert.Equal("https://example.org", information.Uri.Address.ToString());
            Assert.Equal("https://example.org/favicon.ico", information.Uri.Icon.Uri.Address.ToString());
            Assert.Equal("Work", information.Category.Title);
            Assert.Equal("alice@example.org", information.User.Email);
            Assert.False(password.SyncIdUpdated);

            // Setting a new uuid marks the sync id as updated and raises it above 42.
            // GetServerObject then carries the new uuid.
            password.Uuid = "renamed";
            Assert.True(password.SyncIdUpdated);
            Assert.True(information.SyncId > 42L);
            Assert.Equal("renamed", password.GetServerObject().uuid);
        }

        [Fact]
        public void ParseWithoutPasswordsEscapesTheLocalSafe()
        {
            var safe = new SafeLib.Data.Safe { Id = "id 1", Name = "My safe", PasswordHash = "a/b", ImageIndex = 3, SyncId = 77 };

            ServerPasswordSafe serverSafe = ServerPasswordSafe.ParseWithoutPasswords(safe, null);

            // "id 1" becomes "id%201" and "a/b" becomes "a%2Fb". The image index is copied as the
            // avatar id, and the long sync id 77 turns into the text "77".
            Assert.Equal("id%201", serverSafe.Uuid);
            Assert.Equal("My%20safe", serverSafe.SafeName);
            Assert.Equal("a%2Fb", serverSafe.PasswordHash);
            Assert.Equal(3, serverSafe.AvatarId);
            Assert.Equal("77", serverSafe.SyncId);
        }
    }
}
