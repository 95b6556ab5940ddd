/*
 * Contract for one password entry. It links the entry to its uri, category, user and safe, and
 * carries a read-only numeric sync id and a sync status that can be switched.
 */
using SafeLib.Database;

namespace SafeLib
{
    public interface IPasswordInformation
    {
        string Comment { get; set; }

        Password Password { get; set; }

        long SyncId { get; }

        IUriItem Uri { get; }

        ICategoryItem Category { get; }

        IUserItem User { get; }

        Data.Safe Safe { get; }

        SyncStatus SyncStatus { get; set; }

        void Merge(IPasswordInformation otherPassword);

        void SetStatusToSync();

        void SetStatusToNew();
    }
}
