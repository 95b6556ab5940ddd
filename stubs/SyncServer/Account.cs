/*
 * Stand-in for the sync server: one user account as the stand-in keeps it in memory, with its
 * safes (without entries) and the entries of each safe, both by uuid.
 */
using System.Collections.Generic;

namespace SyncServer
{
    public class Account
    {
        public string UserName;
        public string Password;
        public string Email;
        public bool EmailConfirmed;
        public string ConfirmationToken;
        public string Pin;
        public readonly Dictionary<string, Safe> Safes = new Dictionary<string, Safe>();
        public readonly Dictionary<string, List<PasswordEntry>> Entries = new Dictionary<string, List<PasswordEntry>>();
    }
}
