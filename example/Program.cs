/*
 * Drives the client library against the sync server whose URL is given as the only argument. It
 * creates a fresh account, adds one safe to it and uploads two password entries to that safe. It
 * then reads the entries back through a second account object with the same credentials, renames
 * one entry, deletes the other and prints the remaining count. Each step prints the result of its
 * library call. The safe has to exist on the server before entries go into it. Sync ids are the
 * current UTC ticks written as text.
 */
using System;
using ApmdbLib;
using ApmdbLib.Communication;
using Help;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Anything other than exactly one argument prints the usage and ends with exit code 1.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example <url of the sync server>, such as http://127.0.0.1:8080/");
                return 1;
            }
            var settings = new ServerSettings(new System.Uri(args[0]), 2.0f, TimeSpan.FromSeconds(10));
            // The "N" format gives 32 hex digits without hyphens, and the first 8 make the name
            // differ per run, so running again against the same server does not reuse a taken
            // name.
            string userName = "example-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var account = new UserAccount(userName, "secret", settings);
            Console.WriteLine("Create account " + userName + ": " + account.Create(userName + "@example.org"));

            string syncId = NistDateTimeHelper.Now.Ticks.ToString();
            // The arguments are uuid, name, password hash, avatar id, owning account and sync id.
            // AddOrUpdateSafe must come before the password calls, because ServerPasswordSafeTests
            // shows that a safe the server does not hold gives false for AddOrUpdatePassword.
            var safe = new ServerPasswordSafe(Guid.NewGuid().ToString(), "Private", "hash", 1, account, syncId);
            Console.WriteLine("Add safe " + safe.SafeName + ": " + account.AddOrUpdateSafe(safe));

            ServerPassword mail = NewPassword("Mail", "mail-secret");
            ServerPassword bank = NewPassword("Bank", "bank-secret");
            Console.WriteLine("Add password " + mail.Title + ": " + safe.AddOrUpdatePassword(mail));
            Console.WriteLine("Add password " + bank.Title + ": " + safe.AddOrUpdatePassword(bank));

            Console.WriteLine("Passwords on the server:");
            // A new account object with the same credentials lists what the server stored, not the
            // local objects. Index 0 relies on the fresh account holding only the safe added
            // above.
            ServerPasswordSafe storedSafe = new UserAccount(userName, "secret", settings).PasswordSafes[0];
            foreach (ServerPassword password in storedSafe.Passwords)
            {
                Console.WriteLine("  " + password.Title + " (sync id " + password.SyncId + ")");
            }

            mail.Title = "Mail account";
            // The title change is paired with a new tick-based sync id, as the tests do when an
            // edit is to reach the server.
            mail.SyncId = NistDateTimeHelper.Now.Ticks.ToString();
            Console.WriteLine("Update password " + mail.Title + ": " + safe.AddOrUpdatePassword(mail));
            Console.WriteLine("Delete password " + bank.Title + ": " + safe.DeletePassword(bank));
            // If the update and the delete both succeeded, only the mail entry is left, so this
            // prints 1.
            Console.WriteLine("Passwords on the server now: " + safe.ShortPasswords.Count);
            return 0;
        }

        /// <summary>
        /// The arguments follow the order uuid, user, password, title, comment, uri, category,
        /// additional fields and sync id. Only the uuid, password, title and a sync id from the
        /// current UTC ticks are filled in.
        /// </summary>
        private static ServerPassword NewPassword(string title, string password)
        {
            return new ServerPassword(Guid.NewGuid().ToString(), null, password, title, null, null, null, null,
                NistDateTimeHelper.Now.Ticks.ToString());
        }
    }
}
