/*
 * The two sync states an IPasswordInformation exposes and switches between.
 */
namespace SafeLib.Database
{
    public enum SyncStatus
    {
        New,
        Sync
    }
}
