/*
 * Settable record of a local safe, which ServerPasswordSafe.ParseWithoutPasswords turns into a
 * server safe.
 */
namespace SafeLib.Data
{
    public class Safe
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string PasswordHash { get; set; }

        public int ImageIndex { get; set; }

        public long SyncId { get; set; }
    }
}
